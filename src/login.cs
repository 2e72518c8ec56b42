/*
 * Drives a four-digit PIN pad: digits collect in a hidden text while a masked copy is shown, and
 * Enter compares them with the PIN kept in PlayerPrefs, loading the AtmOptions scene on a match.
 * Cancel clears the entry, hides the pad and tweens the card back out, re-adding the drag
 * components that pinCollision removed on insertion. The static obj lets pinCollision show the
 * pad.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class login : MonoBehaviour
{
    // Login Panels variables
	public Text pinTxt;
    public Text pinSterics;
	public GameObject padButton;
	public GameObject hint;
	public GameObject hintChanged;
	public GameObject nextButton;
	public GameObject error;
	public static login obj;
	public int numberOfClicks = 0;
	public GameObject[] ArrayOfPadButtons;
	public Text pinCodeTxtHint;

	void Start ()
	{
		Camera.main.aspect = 2f / 3f;

		obj = this;
		pinTxt.text = string.Empty;
        
		// An empty or default stored PIN is saved as 1111 and the default hint is shown; any other
		// stored PIN is appended to the changed-PIN hint text.
		if (PlayerPrefs.GetString ("pinNumber") == string.Empty || PlayerPrefs.GetString ("pinNumber") == "1111") {
			PlayerPrefs.SetString ("pinNumber", "1111");
			hint.SetActive (true);
		} else {
			hintChanged.SetActive (true);
			pinCodeTxtHint.text = pinCodeTxtHint.text + PlayerPrefs.GetString("pinNumber");
		}
		TsAdsManager.hideBanner ();
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Selection");
        }
    }

	public void EnterPin (int val)
	{
		AudioScript.instance.playMusic (-111);
		numberOfClicks++;
		// Digits beyond four are ignored, but numberOfClicks still counts every press.
		if (pinTxt.text.Length < 4) {
            pinSterics.text = pinSterics.text + "*";
            pinTxt.text = pinTxt.text + val;
		}
		if (pinTxt.text.Length == 4) {
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button> ().interactable = false;
			}
		}
	}
	public void clear ()
	{
		AudioScript.instance.playMusic (-111);
		string tempPinCode = pinTxt.text;
		string currentPinCode = string.Empty;
		numberOfClicks--;
		if (numberOfClicks < 0) {
			numberOfClicks = 0;
		}
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
		pinSterics.text = string.Empty;
		// Rebuilds the entry without its last character, so 123 becomes 12 shown as **; with an
		// empty entry the loop runs zero times.
		for (int j = 0; j < tempPinCode.Length - 1; j++) {
			pinSterics.text = pinSterics.text + "*";
			currentPinCode = currentPinCode + tempPinCode [j];
		}
		pinTxt.text = currentPinCode;
	}
	public void Cancel ()
	{
		AudioScript.instance.playMusic (-111);
		pinTxt.text = string.Empty;
        pinSterics.text = string.Empty;
        numberOfClicks = 0;
		padButton.SetActive (false);
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
		error.SetActive (false);
		GameObject.Find ("atm_card").transform.DOScale (new Vector3 (1f, 1f, 1f), 1.5f);
		// When the tween finishes the drag component is re-added, and its Start records this spot
		// as the new rest position.
		GameObject.Find ("atm_card").transform.DOMove (new Vector3 (2.123f, -3.27f, 0), 1.5f).OnComplete (() => {
			GameObject.Find ("atm_card").AddComponent<atm_pin_drag> ();
			GameObject.Find ("atm_card").AddComponent<BoxCollider2D> ();
		});

	}

	public void Enter ()
	{
		// Exact string match, so a partial entry such as 111 against 1111 fails and shows the
		// error, which stays visible until Cancel.
		if (pinTxt.text == PlayerPrefs.GetString ("pinNumber")) {
			GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
			AudioScript.instance.playMusic (8);
			Application.LoadLevel ("AtmOptions");
		} else {
			error.SetActive (true);
		}
	}
	public void nextScene ()
	{
        AudioScript.instance.playMusic(0);
		Application.LoadLevel ("Selection");
	}
}
