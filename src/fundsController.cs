/*
 * Runs a keypad scene in two stages, chosen by StaticVariables.passwordNumber: at 0 digits go into
 * pinTxt up to four, at 1 into pinTxt2 up to three. Enter moves from the first stage to the
 * second, and on the second it hides the entry fields and starts waitForTransaction. After two
 * seconds that coroutine shows the slip, resets both fields and the stage, and may show the rating
 * prompt. The static obj lets pinchangerCollider open this scene's padButton, and downArrow moves
 * the shared "Arrow" hint between the fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Funds-transfer scene. First a 4-digit account number is entered, then a 3-digit amount, then a
/// transaction slip is shown.
/// </summary>
public class fundsController : MonoBehaviour
{

	/// <summary>
	/// Each keypress writes the same string to pinTxt and pinSterics, so pinSterics shows the
	/// digits themselves; pinTxt2 and pinSterics2 do the same for the second stage.
	/// </summary>
	public Text pinTxt;
	public Text pinSterics;
	public Text pinTxt2;
	public Text pinSterics2;

	public GameObject padButton, slip, hint;
	public GameObject hidden1;
	public GameObject hidden2;

	public GameObject nextButton;
	public GameObject enterButton;
	public GameObject optionButttons;

	public GameObject amountField, amountTxt;
	public GameObject accountField, accountTxt;
	public GameObject rateUsBox;

	/// <summary>
	/// Set in Start; pinchangerCollider reads obj.padButton to open the keypad.
	/// </summary>
	public static fundsController obj;

	/// <summary>
	/// Counts keypad presses in the current stage; clear never lets it fall below zero, and Enter,
	/// Cancel and the coroutine set it back to 0.
	/// </summary>
	public int numberOfClicks;

	/// <summary>
	/// These buttons are disabled once a field is full and enabled again by clear, Cancel and the
	/// first-stage Enter.
	/// </summary>
	public GameObject[] ArrayOfPadButtons;

	void Start()
	{
		// StaticVariables is static, so its stage value carries over from earlier scenes and must
		// be reset to the first stage here.
		StaticVariables.passwordNumber = 0;		
		Camera.main.aspect = 2.0f / 3.0f;
		// Places the hint arrow at the first field.
		downArrow (-0.75f,-0.22f);

		obj = this;
		pinTxt.text = string.Empty;
		pinTxt2.text = string.Empty;
        TsAdsManager.hideBanner();

		// PlayerPrefs.GetInt gives 0 when the key has never been saved, so the count starts from
		// zero.
		GameManager.Instance.rateUsCount = PlayerPrefs.GetInt ("rateUsCheck");
	}

	void Update()
	{
		print (numberOfClicks);
	}

	/// <summary>
	/// Restores the entry view after a slip. Only the newPin collider is enabled, so the first
	/// field must be tapped first.
	/// </summary>
	public void MenueButton()
	{
		AudioScript.instance.playMusic(0);
		nextButton.SetActive (false);
		slip.SetActive (false);
		amountTxt.SetActive (true);
		amountField.SetActive (true);
		accountTxt.SetActive (true);
		accountField.SetActive (true);
		downArrow (-0.75f,-0.22f);
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// val is appended as a digit. For example, "123" plus 3 gives "1234", which reaches four
	/// digits, so every pad button is disabled and Enter becomes usable. Enter stays disabled while
	/// the field is shorter.
	/// </summary>
	public void EnterPin( int val )
	{
		AudioScript.instance.playMusic(-111);
		if (StaticVariables.passwordNumber == 0) {
			numberOfClicks++;
			if (pinTxt.text.Length < 4) {
				pinTxt.text = pinTxt.text + val;
				pinSterics.text = pinTxt.text;
				enterButton.GetComponent<Button> ().interactable = false;
			}

			if (pinTxt.text.Length == 4) {
				for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
					ArrayOfPadButtons [i].GetComponent<Button> ().interactable = false;
				}
				enterButton.GetComponent<Button> ().interactable = true;
			}
		} else {
			numberOfClicks++;
			if (pinTxt2.text.Length < 3) {
				pinTxt2.text = pinTxt2.text + val;
				pinSterics2.text = pinTxt2.text;
				enterButton.GetComponent<Button>().interactable = false;
			}
			if (pinTxt2.text.Length == 3) {
				for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
					ArrayOfPadButtons [i].GetComponent<Button> ().interactable = false;
				}
				enterButton.GetComponent<Button> ().interactable = true;
			}
		}
	}

	/// <summary>
	/// Drops the last character by rebuilding the string from all but the last digit, so "1234"
	/// becomes "123". On an empty field the loop runs zero times. The pad buttons are enabled again
	/// because the field is no longer full.
	/// </summary>
	public void clear()
	{
		AudioScript.instance.playMusic(-111);
		
		if (StaticVariables.passwordNumber == 0) {
			string textValue = pinTxt.text;
			string temp = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks=0;
			}
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons[i].GetComponent<Button> ().interactable = true;
			}
			pinSterics.text = string.Empty;
			for (int i = 0; i < textValue.Length - 1; i++) {
				temp += textValue [i];
				pinSterics.text += textValue [i];
			}
			pinTxt.text = temp;
			enterButton.GetComponent<Button> ().interactable = false;
		} else {
			string textValue2 = pinTxt2.text;
			string tempText = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks=0;
			}
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons[i].GetComponent<Button> ().interactable = true;
			}
			pinSterics2.text = string.Empty;
			for (int i = 0; i < textValue2.Length - 1; i++) {
				tempText += textValue2 [i];
				pinSterics2.text += textValue2 [i];
			}
			pinTxt2.text = tempText;
			enterButton.GetComponent<Button> ().interactable = false;
		}
	}

	/// <summary>
	/// Resets both stages and hides the keypad, so a collider tap is needed to open it again.
	/// </summary>
	public void Cancel()
	{
		AudioScript.instance.playMusic(-111);
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive(false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button> ().interactable = false;

		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;

		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons[i].GetComponent<Button> ().interactable = true;
		}
		downArrow (-0.75f,-0.22f);
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void Enter()
	{
		AudioScript.instance.playMusic(-111);
		
		// First stage done: the stage becomes 1, the RePin collider is enabled for the second
		// field, and the arrow moves down to it.
		if (StaticVariables.passwordNumber == 0) {
			padButton.SetActive (false);
			StaticVariables.passwordNumber = 1;
			numberOfClicks = 0;

			pinSterics.gameObject.SetActive (false);
			hidden1.SetActive (true);
			GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
			downArrow (-0.75f, -0.97f);
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
			}
			enterButton.GetComponent<Button> ().interactable = false;
		} else {
			print ("yes");
			numberOfClicks = 0;
			hidden2.SetActive (false);
			hidden1.SetActive (false);
			padButton.SetActive (false);
			hint.SetActive (true);
			amountTxt.SetActive (false);
			amountField.SetActive (false);
			accountTxt.SetActive (false);
			accountField.SetActive (false);
			enterButton.GetComponent<Button> ().interactable = false;
			StartCoroutine (waitForTransaction ());
		}
	}

	/// <summary>
	/// Waits two seconds, then shows the slip and clears every input. Both colliders are disabled
	/// so the keypad cannot be reopened over the slip.
	/// </summary>
	IEnumerator waitForTransaction()
	{
		AudioScript.instance.playMusic(4);
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		AudioScript.instance.playMusic(9);
		hint.SetActive (false);
		slip.SetActive (true);
		nextButton.SetActive (true);
		// A "rated" value of 0, which includes a missing key, lets showRateUs decide whether
		// nextButton is usable.
		if (PlayerPrefs.GetInt ("rated") == 0) {
			showRateUs ();
		} else {
			nextButton.GetComponent<Button> ().interactable = true;
		}
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive(false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button> ().interactable = false;

		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;

		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons[i].GetComponent<Button> ().interactable = true;
		}
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic(8);
	}

	public void nextScene()
	{
		AudioScript.instance.playMusic(0);
		PlayerPrefs.SetString ("lvl6", "true");
		Application.LoadLevel ("AtmLogin");
	}

	/// <summary>
	/// Stops any iTween on the arrow and removes old effect components before adding a fresh
	/// DownArrowEffect, so only one animation drives it. It then moves the arrow to (pX, pY) and
	/// makes it visible.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color(1.0f,1.0f,1.0f,1.0f);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color(1.0f,1.0f,1.0f,0.0f);
		iTween.Stop(GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX,pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color(1.0f,1.0f,1.0f,1.0f);

	}

	/// <summary>
	/// Increments and saves the count on every call. When offline, the prompt is hidden and Next is
	/// enabled. When online, an odd count shows the prompt and locks Next, and an even count does
	/// not. For example, counts 1, 2 and 3 give show, skip and show.
	/// </summary>
	private void showRateUs()
	{
		GameManager.Instance.rateUsCount++;
		PlayerPrefs.SetInt ("rateUsCheck", GameManager.Instance.rateUsCount);
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log ("Error. Check internet connection!");
			rateUsBox.SetActive (false);
			nextButton.SetActive (true);
			nextButton.GetComponent<Button> ().interactable = true;
		}
		else
		{
			if (PlayerPrefs.GetInt ("rateUsCheck") % 2 != 0) {

				print(GameManager.Instance.rateUsCount);
				nextButton.GetComponent<Button> ().interactable = false;
				rateUsBox.SetActive (true);
			} else {
				rateUsBox.SetActive (false);
				nextButton.GetComponent<Button> ().interactable = true;
			}

			Debug.Log ("Network is ok!");
		}
	}
}
