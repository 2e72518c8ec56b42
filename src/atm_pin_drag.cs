/*
 * Makes a sprite draggable with the mouse and snaps it back to where it started on release. Start
 * records the rest position, the sorting order and the first child as the arrow anchor. Mouse down
 * lifts the sprite above others and moves the shared Arrow object, drag follows the pointer, and
 * mouse up fires its event and restores everything. Listeners can subscribe to the down, move and
 * up events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider2D))]
public class atm_pin_drag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 RestPosition;
    public Transform PositionForArrow;
    public int Sort;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    // Use this for initialization
    void Start()
    {
        PositionForArrow = transform.GetChild(0);
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
        // Captured once, so the sprite returns here on every release; when login.Cancel re-adds
        // this component after tweening the card, Start records the tween's end point.
        RestPosition = transform.position;
        downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + .5f);
    }

    private void OnMouseDown()
    {
        AudioScript.instance.playMusic(0);
        // The offset keeps the grab point under the pointer, so the sprite's centre does not jump
        // to the cursor when the drag starts.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 12;
        downArrow(2.1f, .07f);
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x , Input.mousePosition.y , screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is pinned to 0 whatever the screen-to-world conversion returns.
        gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0);
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
        gameObject.transform.position = RestPosition;
        downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + .5f);
    }

    /// <summary>
    /// Hides the arrow, stops any running iTween on it and removes either arrow effect component
    /// before adding a fresh DownArrowEffect at the given point, so only one effect drives the
    /// arrow at a time.
    /// </summary>
    public void downArrow( float pX ,float pY){
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow"));
        if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());

        }
        GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
        GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
    }
}
