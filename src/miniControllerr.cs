using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared by the balance-inquiry and mini-statement scenes. The scene name picks the text and the
/// level unlocked.
/// </summary>
public class miniControllerr : MonoBehaviour
{
	public GameObject nextButton, slip, info;
	public Text balanceTxt;
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 2.0f / 3.0f;
		info.SetActive (true);
		StartCoroutine (waitForSlip ());
		GameObject.Find ("Canvas (1)").GetComponent<ShowImage> ().showimage ();
		TsAdsManager.hideBanner();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Waits 5 s for the slip, then 2 s more before Next appears. The balance is random, between
	/// 5000 and 6999, because int Range excludes its upper bound.
	/// </summary>
	IEnumerator waitForSlip()
	{
		AudioScript.instance.playMusic(4);
		yield return new WaitForSeconds (5.0f);
		slip.SetActive (true);
		info.SetActive (false);
		AudioScript.instance.playMusic(9);
		yield return new WaitForSeconds (2.0f);
		nextButton.SetActive (true);
		if (Application.loadedLevelName == "BalanceInquiry")
			balanceTxt.text = balanceTxt.text + "Your Balance is :" + Random.Range (5000, 7000);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic(8);
	}

	public void nextScene()
	{
		if (Application.loadedLevelName == "BalanceInquiry") {
			PlayerPrefs.SetString ("lvl7", "true");
			Application.LoadLevel ("AtmOptions");
		} else {
			PlayerPrefs.SetString ("lvl5", "true");
			Application.LoadLevel ("AtmOptions");
		}
	}
}
