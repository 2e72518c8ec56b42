/*
 * Handles menu navigation and the exit and privacy dialogs. Start shows an ad in every scene
 * except MainMenu, where it hides the exit dialog instead, and always shows the banner. In
 * MainMenu, Escape opens the exit dialog only while both ExitIsOk and exitbox are true. The
 * privacy handlers clear one of those flags while the privacy panel is open, and okBtn or NoQuit
 * set them back and re-enable the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalControoler : MonoBehaviour
{
	public GameObject canvas;
	public GameObject kids; 
	public GameObject loadingScreen;
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across scene loads until Start
	/// sets it again.
	/// </summary>
	public static bool ExitIsOk;
	public GameObject exitDialogPanel;
	public GameObject privacyBtnCheck;
	public GameObject okBtnCheck;
	bool exitbox;
	public int temp;
	public ParticleSystem celebrationParticles;
	public Slider loadingSilder;
	public bool playLoading;
	public GameObject PrivacyBox;

	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 0.6666667f;
		ExitIsOk = true;
		exitbox = true;
		if (Application.loadedLevelName != "MainMenu") {
			print ("morgan");
			TsAdsManager.showvungleAds ();
		} else {
			exitDialogPanel.SetActive (false);
		}
		TsAdsManager.showBanner ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Application.loadedLevelName == "MainMenu") {
			if (Input.GetKeyUp (KeyCode.Escape) && ExitIsOk && exitbox == true) {
				ShowExitBox ();
				// The privacy button is disabled while the exit dialog is open; NoQuit enables it
				// again.
				GameObject.Find ("PrivacyBtn").GetComponent<Button> ().enabled = false;
			}
		}

	}




	public void mainMenu ()
	{
		AudioScript.instance.playMusic (0);
		Application.LoadLevel ("MainMenu");
	}

	public void Restart ()
	{
		AudioScript.instance.playMusic (0);
		Application.LoadLevel ("Selection");
	}

	public void Rate ()
	{
		TsAdsManager.RateUs ();
	}

	public void ShowExitBox ()
	{
		AudioScript.instance.playMusic (0);
		exitDialogPanel.SetActive (true);
	}

	public void YesQuit ()
	{
		AudioScript.instance.playMusic (0);
		Application.Quit ();
	}

	public void NoQuit ()
	{
		AudioScript.instance.playMusic (0);
		GameObject.Find ("PrivacyBtn").GetComponent<Button> ().enabled = true;
	
		exitDialogPanel.SetActive (false);
		exitbox = true;
		ExitIsOk = true;
	
	
	
	}

	public void Play ()
	{
		AudioScript.instance.playMusic (0);
		Application.LoadLevel ("Selection");
	}

	public void playAfterLoading ()
	{
		TsAdsManager.showfb ();
		Application.LoadLevel ("Disassembling");
	}

	/// <summary>
	/// Clears only ExitIsOk, which is enough to block Escape until okBtn restores it.
	/// </summary>
	public void PrivacyBtn ()
	{
		ExitIsOk = false;
		privacyBtnCheck.SetActive (true);






	}

	public void okBtn ()
	{
		privacyBtnCheck.SetActive (false);
		GameObject.Find ("PrivacyBtn").GetComponent<Button> ().enabled = true;
		GameObject.Find ("Play").GetComponent<Button> ().enabled = true;
		exitbox = true;
		ExitIsOk = true;
	}

	/// <summary>
	/// Clears exitbox and disables the Play and privacy buttons; okBtn reverses all three.
	/// </summary>
	public void privacyBtn ()
	{
		privacyBtnCheck.SetActive (true);
		GameObject.Find ("PrivacyBtn").GetComponent<Button> ().enabled = false;
		GameObject.Find ("Play").GetComponent<Button> ().enabled = false;
		exitbox = false;






	}




}
