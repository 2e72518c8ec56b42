/*
 * On mouse release, hides the hint arrow, toggles this object's collider, and sets the stage to 1
 * unless the object is named newPin. It then opens the keypad of the loaded scene's controller.
 */
using UnityEngine;

public class pinchangerCollider : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnMouseUp()
	{
		AudioScript.instance.playMusic(0);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		GetComponent<BoxCollider2D> ().enabled = !GetComponent<BoxCollider2D> ().enabled;
		if (gameObject.name == "newPin") {
		} else {
			StaticVariables.passwordNumber = 1;
		}
		// Any other scene name falls through to pinChangerController.obj.
		if (Application.loadedLevelName == "BillsMenu") {
			billController.obj.padButton.SetActive (true);
		} else if (Application.loadedLevelName == "FundsTransfer") {
			fundsController.obj.padButton.SetActive (true);
		} else {
			pinChangerController.obj.padButton.SetActive (true);
		}
	}
}
