/*
 * Runs the vending level menu. The first button is always enabled, while the second and third are
 * enabled only when PlayerPrefs "lvl9" or "lvl10" holds the exact string "true". A selection then
 * loads a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class vendingMenuController : MonoBehaviour {
    public string lvl8;
    public string lvl9;
    public string lvl10;

	// Use this for initialization
    public GameObject[] vendingButtons;
	void Start () {
        Camera.main.aspect = 2f / 3f;

        lvl8 = PlayerPrefs.GetString("lvl8");
        lvl9 = PlayerPrefs.GetString("lvl9");
        lvl10 = PlayerPrefs.GetString("lvl10");

        // The first option has no prerequisite.
        vendingButtons[0].GetComponent<Button>().interactable = true;

        if (lvl9 == "true")
        {
            vendingButtons[1].GetComponent<Button>().interactable = true;
        }
        if (lvl10 == "true")
        {
            vendingButtons[2].GetComponent<Button>().interactable = true;
        }

        TsAdsManager.showBanner();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("Selection");
        }
	}
    public void SelectOptioin(int val)
    {
        // val is a build index, not a scene name, so each button's value depends on the scene
        // order in the build settings.
        SceneManager.LoadScene(val);
    }
}
