using UnityEngine;

/// <summary>
/// Bobs the hint arrow up and down where it stands with a looping iTween. Callers stop it with
/// iTween.Stop and remove this component.
/// </summary>
public class DownArrowEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.MoveBy (gameObject, iTween.Hash ("y", 0.3f, "time", 0.5f, "looptype", "pingPong"));
	}
}
