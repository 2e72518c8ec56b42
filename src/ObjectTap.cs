/*
 * Handles a tap on a dispensed item by running one tweened sequence on the shared
 * vendingController's tempObj and glow. Removing its own BoxCollider2D first makes the tap fire
 * only once. The item fades and scales in with the glow attached, moves to a rest point, waits,
 * then rises out of view. The final callback restores the fader, hider and glow, clears padStoper
 * and counts the order. From the third order on it shows the final or next buttons depending on
 * the loaded scene, then destroys tempObj.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ObjectTap : MonoBehaviour
{
	static TweenCallback mo;
	static TweenCallback mp;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnMouseDown ()
	{
		Destroy (GetComponent<BoxCollider2D> ());
		vendingController.obj.screenFader.SetActive (true);
		vendingController.obj.glow.transform.position = vendingController.obj.tempObj.transform.position;
		// Parenting the glow to tempObj makes it follow the item's moves. It is unparented and
		// parked at a fixed spot before tempObj is destroyed, so it survives for the next order.
		vendingController.obj.glow.transform.parent = vendingController.obj.tempObj.transform;
		vendingController.obj.tempObj.transform.localScale = new Vector3 (0, 0, 0);
		vendingController.obj.tempObj.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		vendingController.obj.glow.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

		vendingController.obj.glow.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 3);
		vendingController.obj.tempObj.transform.DOScale (0.8f, 2);
		vendingController.obj.tempObj.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 1);
		AudioScript.instance.playMusic (11);
		vendingController.obj.tempObj.transform.DOMove (new Vector3 (0.49f, -0.94f, 0), 1).OnComplete (
			() => {
				vendingController.obj.tempObj.transform.DOMove (new Vector3 (0.49f, 7.59f, 0), 1).SetDelay (3).OnComplete (
				() => {
						vendingController.obj.screenFader.SetActive (false);
						// The hider is only taken away while moenyCount is above zero.
						if (vendingController.obj.moenyCount > 0) {
							vendingController.obj.hider.SetActive (false);
						}
						vendingController.obj.glow.transform.parent = null;
						vendingController.obj.glow.transform.position = new Vector3 (7.53f, 0.4893466f, 0);
						vendingController.obj.padStoper = false;
						vendingController.obj.odrerNumber++;
						if (vendingController.obj.odrerNumber >= 3) {
							if (Application.loadedLevelName == "Food") {
								vendingController.obj.showFinalButtons ();
							} else {
								vendingController.obj.showNextButton ();
							}

						}
						Destroy (vendingController.obj.tempObj);
					});

			});
	}


}
