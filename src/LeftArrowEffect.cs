using UnityEngine;

/// <summary>
/// Bobs the hint arrow sideways where it stands with a looping iTween. Callers stop it with
/// iTween.Stop and remove this component.
/// </summary>
public class LeftArrowEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.MoveBy (gameObject, iTween.Hash ("x", -0.3f, "time", 0.5f, "looptype", "pingPong"));
	}
}
