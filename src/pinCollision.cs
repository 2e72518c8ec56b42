/*
 * When the card sprite touches the slot trigger, it removes the card's drag and collider, slides
 * and shrinks the card into the slot, and then shows the PIN pad through login.obj.
 */
using UnityEngine;
using DG.Tweening;

public class pinCollision : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (gameObject.name == "atm_card" && other.name == "card_slot")
        {
			GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			AudioScript.instance.playMusic (3);
			// With these removed the card can no longer be dragged or retrigger this collision.
			Destroy(GetComponent<atm_pin_drag> ());
			Destroy(GetComponent<BoxCollider2D> ());
			transform.position = new Vector3 (2.123f, -0.775f, 0);
			transform.DOScale (new Vector3 (.78f, .56f, 1), 1.5f);
			transform.DOMove (new Vector3 (2.011f, -0.275f, 0f), 1.5f).OnComplete (() => {
				GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
				AudioScript.instance.playMusic (8);
				login.obj.padButton.SetActive (true);
			});

        }
    }
}
