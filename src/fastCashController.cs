/*
 * Dispenses fast cash as animated notes. A key press appends its value to pinTxt and calls Enter
 * at once, which splits the number into hundreds (prefix) and the rest (postfix). generate100
 * spawns one hundred note every two seconds, then hands off to generate50 if postfix is above zero
 * or finishes directly. Both finishing paths show the slip and next button and clear stopPressing,
 * which blocks key, clear and cancel input for the whole sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class fastCashController : MonoBehaviour
{
	public Text pinTxt; 
	public GameObject padButton;
	public GameObject hint;
	public GameObject oneHundred;
	public GameObject fifty;
	public GameObject textLid;
	public GameObject slip;
	public GameObject nextButton;
	public static fastCashController obj;
	/// <summary>
	/// Number of hundred notes still to spawn; generate100 counts it down to 0.
	/// </summary>
	int prefix;
	int postfix;
	public bool stopPressing;

	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 0.6666667f;
		obj = this;
		pinTxt.text = string.Empty;
		TsAdsManager.hideBanner ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// The first press sets stopPressing, so only one key is taken per dispense until the sequence
	/// ends.
	/// </summary>
	public void EnterPin (string val)
	{
		AudioScript.instance.playMusic (-111);
		if (!stopPressing) {
			stopPressing = true;
			nextButton.SetActive (false);
			slip.SetActive (false);
			pinTxt.text = pinTxt.text + val;
			Enter ();
		}
	}

	public void clear ()
	{
		AudioScript.instance.playMusic (-111);
		if (!stopPressing) {
			string tempString = pinTxt.text;
			string tempString2 = string.Empty;
			for (int i = 0; i < tempString.Length - 1; i++) {
				tempString2 += tempString [i];
			}
			pinTxt.text = tempString2;
		}
	}

	public void Cancel ()
	{
		AudioScript.instance.playMusic (-111);
		if (!stopPressing) {
			Application.LoadLevel ("AtmOptions");
		}


	}

	public void Enter ()
	{
		AudioScript.instance.playMusic (-111);
		AudioScript.instance.playMusic (9);
		stopPressing = true;
		textLid.SetActive (true);
		// For "250": prefix = 2 and postfix = 250 - 200 = 50, so two hundred notes are spawned,
		// then one fifty note.
		int value = int.Parse (pinTxt.text);
		prefix = value / 100;
		postfix = value - (prefix * 100);
		print ("value" + value);
		print ("prefix" + prefix);
		print ("postfix" + postfix);
		StartCoroutine (generate100 ());
		print ("na jani wapis");
	}

	public IEnumerator generate100 ()
	{
		
		yield return new WaitForSeconds (0.2f);
		padButton.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		while (prefix > 0) {
			GameObject tempObj = Instantiate (oneHundred, new Vector3 (-0.76f, -2.63f, 0), Quaternion.identity);
			// noteSort is static and grows with every note, so each new note draws above all
			// earlier ones, even across scenes.
			tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
			StaticVariables.noteSort++;
			tempObj.transform.DOMove (new Vector3 (-0.76f, -4.65f, 0), 2);
			// The wait matches the two-second move, so notes come out one at a time.
			yield return new WaitForSeconds (2);

			prefix--;
		}
		if (postfix > 0) {
			StartCoroutine (generate50 ());
		} else {
			AudioScript.instance.playMusic (9);
			slip.SetActive (true);
			pinTxt.text = string.Empty;
			textLid.SetActive (false);
			nextButton.SetActive (true);
			stopPressing = false;
			GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
			AudioScript.instance.playMusic (8);
		}
	}

	public IEnumerator generate50 ()
	{

		GameObject tempObj = Instantiate (fifty, new Vector3 (-0.76f, -2.63f, 0), Quaternion.identity);
		tempObj.GetComponent<SpriteRenderer> ().sortingOrder = StaticVariables.noteSort;
		StaticVariables.noteSort++;
		tempObj.transform.DOMove (new Vector3 (-0.76f, -4.65f, 0), 2);
		yield return new WaitForSeconds (2);
		textLid.SetActive (false);
		yield return new WaitForSeconds (2);
		AudioScript.instance.playMusic (9);
		slip.SetActive (true);
		pinTxt.text = string.Empty;
		nextButton.SetActive (true);
		stopPressing = false;
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic (8);
	}

	public void nextScene ()
	{
		PlayerPrefs.SetString ("lvl4", "true");
		Application.LoadLevel ("AtmLogin");
	}

}
