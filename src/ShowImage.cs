using UnityEngine;

/// <summary>
/// Sits on the canvas "Canvas (1)" of the balance-inquiry and mini-statement scenes and shows the
/// image that the canvas holds.
/// </summary>
public class ShowImage : MonoBehaviour
{
	public GameObject image;

	public void showimage ()
	{
		image.SetActive (true);
	}
}
