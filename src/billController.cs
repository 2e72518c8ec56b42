/*
 * Drives a two-step bill payment keypad. MenueButton picks a bill and shows its form, and EnterPin
 * fills a four-digit account field or a three-digit amount field, chosen by
 * StaticVariables.passwordNumber. Enter compares the entry with a fixed string for the current
 * billNumber. A correct account sets passwordNumber to 1 and accountAccepted to true; a correct
 * amount hides the form and starts waitForTransaction, which shows the slip, resets every field
 * and offers the next button. clear drops the last digit of the active field, Cancel returns to
 * the account step, and downArrow moves the shared Arrow hint between fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

public class billController : MonoBehaviour
{
	public Text pinTxt; 
	public Text pinSterics;
	public Text pinTxt2; 
	public Text pinSterics2;
	public GameObject padButton;
	public GameObject slip;
	public GameObject hint;
	public GameObject hidden1;
	public GameObject hidden2;
	public GameObject nextButton;
	public GameObject enterButton;
	public GameObject optionButttons;
	public GameObject amountField;
	public GameObject amountTxt;
	public GameObject accountField;
	public GameObject accountTxt;
	public GameObject invalidAmount;
	public GameObject invalidAccountNumber;
	/// <summary>
	/// Set in Start, so it refers to the most recently started instance.
	/// </summary>
	public static billController obj;
	/// <summary>
	/// Counts digit presses; it is reset to 0 at each step change, and clear keeps it from going
	/// below 0.
	/// </summary>
	public int numberOfClicks;
	/// <summary>
	/// Digit buttons, all disabled once the active field is full and re-enabled by clear, Cancel or
	/// a step change.
	/// </summary>
	public GameObject[] ArrayOfPadButtons;
	/// <summary>
	/// Indexed by billNumber; Enter only recognises indexes 0 to 3.
	/// </summary>
	public GameObject[] arrayOfBill;
	
	// Use this for initialization
	void Start ()
	{
		// passwordNumber is static and keeps its value across scene loads, so it is forced back to
		// the account step here.
		StaticVariables.passwordNumber = 0;
		Camera.main.aspect = 0.6666667f;
		obj = this;
		pinTxt.text = string.Empty;
		pinTxt2.text = string.Empty;
		TsAdsManager.hideBanner ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		print (numberOfClicks);

	}

	/// <summary>
	/// buttonNumber becomes both billNumber and the index into arrayOfBill, so it must be inside
	/// that array's range.
	/// </summary>
	public void MenueButton (int buttonNumber)
	{
		StaticVariables.billNumber = buttonNumber;
		arrayOfBill [buttonNumber].SetActive (true);
		AudioScript.instance.playMusic (0);
		nextButton.SetActive (false);
		slip.SetActive (false);
		amountTxt.SetActive (true);
		amountField.SetActive (true);
		accountTxt.SetActive (true);
		accountField.SetActive (true);
		optionButttons.SetActive (false);
		// The arrow starts at the account field, and only the newPin collider is enabled until the
		// account is accepted.
		downArrow (-0.75f, -0.22f);
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;





	}


	/// <summary>
	/// Appends one digit to the field for the current step and locks the pad when the field is
	/// full. For example, pressing 1, 2, 4 gives "124" with Enter still disabled; a fourth press
	/// gives "1243", which disables all digit buttons and enables Enter.
	/// </summary>
	public void EnterPin (int val)
	{
		AudioScript.instance.playMusic (-111);
		if (StaticVariables.passwordNumber == 0) {
			numberOfClicks++;
			if (pinTxt.text.Length < 4) {
				pinTxt.text = pinTxt.text + val;
				// The sterics text is a copy of the same text, so both fields always match.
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
				enterButton.GetComponent<Button> ().interactable = false;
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
	/// Rebuilds the active field without its last character, so "124" becomes "12". On an empty
	/// field the loop bound is -1, so the loop does not run and the field stays empty.
	/// </summary>
	public void clear ()
	{
		AudioScript.instance.playMusic (-111);
		invalidAmount.SetActive (false);
		invalidAccountNumber.SetActive (false);
		if (StaticVariables.passwordNumber == 0) {
			string tempString = pinTxt.text;
			string tempString2 = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks = 0;
			}
			// The field can no longer be full, so the pad is reopened and Enter is disabled until
			// the field fills again.
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
			}

			pinSterics.text = string.Empty;
			for (int i = 0; i < tempString.Length - 1; i++) {
				tempString2 += tempString [i];
				pinSterics.text += tempString [i];
			}
			pinTxt.text = tempString2;
			enterButton.GetComponent<Button> ().interactable = false;
		
		} else {
			string tempString = pinTxt2.text;
			string tempString2 = string.Empty;
			numberOfClicks--;
			if (numberOfClicks < 0) {
				numberOfClicks = 0;
			}
			for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
				ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
			}
			pinSterics2.text = string.Empty;
			for (int i = 0; i < tempString.Length - 1; i++) {
				tempString2 += tempString [i];
				pinSterics2.text += tempString [i];
			}
			pinTxt2.text = tempString2;
			enterButton.GetComponent<Button> ().interactable = false;
		}




	}

	/// <summary>
	/// Clears both fields and returns to the account step by resetting passwordNumber and
	/// accountAccepted and moving the arrow back to the account position.
	/// </summary>
	public void Cancel ()
	{
		AudioScript.instance.playMusic (-111);
		invalidAmount.SetActive (false);
		invalidAccountNumber.SetActive (false);
		StaticVariables.accountAccepted = false;
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive (false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button> ().interactable = false;
		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
		downArrow (-0.75f, -0.22f);
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = true;



	}

	/// <summary>
	/// At step 0, the account text must equal the string set for the current billNumber. A match
	/// moves to step 1: the pad is hidden, hidden1 and the RePin collider are shown, the arrow
	/// drops to the amount field and the digit buttons reopen. A mismatch only shows
	/// invalidAccountNumber and leaves the text in place for clear to edit. A billNumber outside 0
	/// to 3 does nothing.
	/// </summary>
	public void Enter ()
	{
		print (pinTxt2.text);
		AudioScript.instance.playMusic (-111);
		if (StaticVariables.passwordNumber == 0) {
			if (StaticVariables.billNumber == 0) {
				if (pinTxt.text == "1243") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.75f, -0.97f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button> ().interactable = false;
					StaticVariables.accountAccepted = true;
		
				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 1) {
				if (pinTxt.text == "2000") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.75f, -0.97f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button> ().interactable = false;
					StaticVariables.accountAccepted = true;

				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 2) {
				if (pinTxt.text == "2500") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.75f, -0.97f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button> ().interactable = false;
					StaticVariables.accountAccepted = true;

				} else {
					invalidAccountNumber.SetActive (true);
				}
			} else if (StaticVariables.billNumber == 3) {
				if (pinTxt.text == "3000") {
					padButton.SetActive (false);
					StaticVariables.passwordNumber = 1;
					numberOfClicks = 0;
					pinSterics.gameObject.SetActive (false);
					hidden1.SetActive (true);
					GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = true;
					downArrow (-0.75f, -0.97f);
					for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
						ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
					}
					enterButton.GetComponent<Button> ().interactable = false;
					StaticVariables.accountAccepted = true;

				} else {
					invalidAccountNumber.SetActive (true);
				}
			}
		} else {
			// The amount is checked only once a correct account number has set accountAccepted.
			if (StaticVariables.accountAccepted == true) {
				// Each bill has its own expected three-digit amount, compared as a string against
				// pinTxt2.
				if (StaticVariables.billNumber == 0) {
					if (pinTxt2.text == "100") {
						print (pinTxt.text);
						print (pinTxt2.text);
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
						optionButttons.SetActive (false);

						// On a correct amount the form is hidden and the slip and reset follow in
						// waitForTransaction.
						StartCoroutine (waitForTransaction ());
	
					} else {
						// A wrong amount leaves both fields as they are, so the user can clear and
						// retype it.
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 1) {
					if (pinTxt2.text == "150") {
						print (pinTxt.text);
						print (pinTxt2.text);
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
						optionButttons.SetActive (false);

						StartCoroutine (waitForTransaction ());
	
					} else {
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 2) {
					if (pinTxt2.text == "200") {
						print (pinTxt.text);
						print (pinTxt2.text);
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
						optionButttons.SetActive (false);

						StartCoroutine (waitForTransaction ());
	
					} else {
						invalidAmount.SetActive (true);
					}
				} else if (StaticVariables.billNumber == 3) {
					if (pinTxt2.text == "300") {
						print (pinTxt.text);
						print (pinTxt2.text);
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
						optionButttons.SetActive (false);

						StartCoroutine (waitForTransaction ());
	
					} else {
						invalidAmount.SetActive (true);
					}
				}


			}

		}
	}


	/// <summary>
	/// Runs on a fixed timeline: sound, two seconds, then the arrow and hint are hidden and the
	/// slip is shown; two more seconds, then all entry state is reset as Cancel does.
	/// </summary>
	IEnumerator waitForTransaction ()
	{
		AudioScript.instance.playMusic (4);

		yield return new WaitForSeconds (2f);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		hint.SetActive (false);
		slip.SetActive (true);
		AudioScript.instance.playMusic (9);
		yield return new WaitForSeconds (2f);
		pinTxt.text = string.Empty;
		numberOfClicks = 0;
		padButton.SetActive (false);
		pinSterics.text = string.Empty;
		pinSterics.gameObject.SetActive (true);
		enterButton.GetComponent<Button> ().interactable = false;
		pinTxt2.text = string.Empty;
		numberOfClicks = 0;
		pinSterics2.text = string.Empty;
		for (int i = 0; i < ArrayOfPadButtons.Length; i++) {
			ArrayOfPadButtons [i].GetComponent<Button> ().interactable = true;
		}
	
		hidden1.SetActive (false);
		StaticVariables.passwordNumber = 0;
		GameObject.Find ("RePin").GetComponent<BoxCollider2D> ().enabled = false;
		// Unlike Cancel, both field colliders are disabled here, so neither field reopens until
		// MenueButton enables newPin again.
		GameObject.Find ("newPin").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic (8);
		nextButton.SetActive (true);
		// Every bill panel is hidden and the option buttons return, so another bill can be chosen.
		for (int i = 0; i < arrayOfBill.Length; i++) {
			arrayOfBill [i].SetActive (false);
		}
		optionButttons.SetActive (true);


	}


	public void nextScene ()
	{
		// Stores the lvl3 flag as the string "true" before returning to AtmLogin.
		PlayerPrefs.SetString ("lvl3", "true");
		Application.LoadLevel ("AtmLogin");
	}

	/// <summary>
	/// Resets the Arrow hint before placing it at (pX, pY). Its iTween motion is stopped and any
	/// DownArrowEffect or LeftArrowEffect is destroyed, so only the freshly added DownArrowEffect
	/// drives it, and it ends fully opaque.
	/// </summary>
	public void downArrow (float pX, float pY)
	{

		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1f);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY); 

		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

	}



}
