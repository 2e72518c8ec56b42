/*
 * Runs a vending-machine scene. Coin animates a coin into the slot and then adds one to
 * moenyCount. Press and PressInt each keep one letter or digit taken from a button name. Ok joins
 * them and, when an item has that name, spawns a copy and drops it into the tray. The count is
 * lowered only when that animation ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class vendingController : MonoBehaviour
{
	public static vendingController obj;
	public GameObject[] items;
	public GameObject[] charButtons, intButtons;

	/// <summary>
	/// Ok compares orderName + orderNumber with item object names; for example, "A" and "3" would
	/// match an item named "A3".
	/// </summary>
	public string orderName, orderNumber, arrangedName;

	/// <summary>
	/// Allows only one coin animation at a time: it is cleared when a coin starts and set again
	/// after the last tween.
	/// </summary>
	public bool generateCoin = true;

	public GameObject coin, hider, screenFader, glow, FinalButtons;
	public Text moneyTxt;
	public int moenyCount, odrerNumber;
	public GameObject tempObj;
	public GameObject nextButton;
	/// <summary>
	/// Set once an item is dispensed; while it is true, Coin leaves hider shown.
	/// </summary>
	public bool padStoper;

	void Start()
	{
		obj = this;
		Camera.main.aspect = 2.0f / 3.0f;
		TsAdsManager.hideBanner();
		TsAdsManager.showvungleAds();
	}

	void Update()
	{

	}

	/// <summary>
	/// Ignored when no money is inserted. The new letter replaces the old one, and only the pressed
	/// button is disabled to mark the choice.
	/// </summary>
	public void Press(Button val)
	{
		AudioScript.instance.playMusic(0);
		if (moenyCount > 0) {
			orderName = string.Empty;
			orderName += val.name;
			for (int i = 0; i < charButtons.Length; i++) {
				charButtons [i].GetComponent<Button> ().interactable = true;		
			}
			val.GetComponent<Button> ().interactable = false;
		}
	}

	public void PressInt(Button val)
	{
		AudioScript.instance.playMusic(0);
		if (moenyCount > 0) {
			orderNumber = string.Empty;
			orderNumber += val.name;
			for (int i = 0; i < intButtons.Length; i++) {
				intButtons [i].GetComponent<Button> ().interactable = true;		
			}
			val.GetComponent<Button> ().interactable = false;
		}
	}

	/// <summary>
	/// With no matching name nothing spawns, but the selection is still cleared and every button is
	/// enabled again.
	/// </summary>
	public void Ok()
	{
		AudioScript.instance.playMusic(0);
		arrangedName = orderName + orderNumber;
		for (int i = 0; i < intButtons.Length; i++) {
			intButtons [i].GetComponent<Button> ().interactable = true;		
		}
		for (int i = 0; i < charButtons.Length; i++) {
			charButtons [i].GetComponent<Button> ().interactable = true;		
		}
		for (int i = 0; i < items.Length; i++) {
			if (arrangedName == items [i].name) {
				padStoper = true;
				hider.SetActive (true);
				tempObj = Instantiate (items [i], items [i].transform.position, items [i].transform.rotation);
				tempObj.GetComponent<SpriteRenderer> ().sortingOrder = 7;
				// Drops for 1 s, then jumps to the tray, rises 1 unit and shrinks to half over 1
				// s. Only then is one coin taken and the item made tappable.
				tempObj.transform.DOMoveY (-1.15f, 1.0f, false).OnComplete (() => {
					tempObj.transform.position = new Vector3 (0.49f, -4.23f, 0.0f);
					tempObj.transform.DOMoveY (tempObj.transform.position.y + 1.0f, 1.0f, false);
					tempObj.transform.DOScale (0.5f, 1.0f).OnComplete (() => {
						moenyCount--;
						moneyTxt.text = string.Empty + moenyCount;
						tempObj.AddComponent<BoxCollider2D> ();
						tempObj.AddComponent<ObjectTap>();
					});
				});
			}
		}
		orderName = string.Empty;
		orderNumber = string.Empty;
		arrangedName = string.Empty;
	}

	/// <summary>
	/// The coin path takes 1 + 0.5 + 1 = 2.5 s before it is counted.
	/// </summary>
	public void Coin()
	{
		if (generateCoin) {
			generateCoin = false;
			GameObject insertedCoin = Instantiate (coin, new Vector3 (2.82f, 3.57f, 0.0f), coin.transform.rotation);
			insertedCoin.transform.DOMove (new Vector3 (-2.3f, -3.27f, 0.0f), 1.0f, false).OnComplete (() => {
				insertedCoin.transform.DOMove (new Vector3 (-2.41f, -2.4f, 0.0f), 0.5f, false).OnComplete (() => {
					insertedCoin.transform.DOScale (0.0f, 1.0f).OnComplete (() => {
						AudioScript.instance.playMusic(-111);
						moenyCount++;
						moneyTxt.text = string.Empty + moenyCount;
						Destroy (insertedCoin);
						generateCoin = true;
						if (!padStoper) {
							hider.SetActive (false);
						}
					});
				});
			});
		}
	}

	public void showNextButton()
	{
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic(8);
		screenFader.SetActive (true);
		nextButton.SetActive (true);
	}

	public void showFinalButtons()
	{
		TsAdsManager.showfb();
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		AudioScript.instance.playMusic(8);
		screenFader.SetActive (true);
		FinalButtons.SetActive (true);
	}

	/// <summary>
	/// Unlocks a level only for the Chocolate or IceCream scenes; every scene returns to
	/// VendingMenu.
	/// </summary>
	public void nextScene()
	{
		if (Application.loadedLevelName == "Chocolate")
			PlayerPrefs.SetString ("lvl9", "true");
		if (Application.loadedLevelName == "IceCream")
			PlayerPrefs.SetString ("lvl10", "true");
		Application.LoadLevel ("VendingMenu");
	}

	public void mainMenu()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void Restart()
	{
		Application.LoadLevel ("Selection");
	}

	public void Rate(){
		TsAdsManager.RateUs();
	}

}
