/*
 * Runs the level selection screen. If PlayerPrefs "unlock" is 1, it removes the lock and enables
 * the DinnerWare button. Choosing a level starts a loading bar; when the bar fills, an
 * interstitial is shown and the chosen scene loads. Escape returns to MainMenu, but only while no
 * loading is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectionController : MonoBehaviour {
    public GameObject lockButton;
    public GameObject DinnerWare;
    public GameObject loadingScreen;
    public bool playLoading;
    public Slider loadingSilder;
    public int val;

	// Use this for initialization
	void Start () {
        Camera.main.aspect = 2f / 3f;
        if (PlayerPrefs.GetInt("unlock") == 1)
        {
            lockButton.SetActive(false);
            DinnerWare.GetComponent<Button>().interactable = true;
        }
        TsAdsManager.showBanner();

	}

	// Update is called once per frame
	void Update () {
        if (playLoading)
        {
            // Adds 0.05 every frame; starting from 0, the bar reaches 10 after 200 frames.
            loadingSilder.value = loadingSilder.value + 0.05f;
            if (loadingSilder.value >= 10)
            {
                playAfterLoading();
            }

            
        }
        else if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}

    public void Play(int i)
    {
        AudioScript.instance.playMusic(0);
        // The index is kept so that playAfterLoading knows which scene to open.
        val = i;
        playLoading = true;
        loadingScreen.SetActive(true);
    }
    public void playAfterLoading()
    {
        TsAdsManager.showfb();
        // Index 0 opens AtmLogin; every other index opens VendingMenu.
        if (val == 0)
        {
            Application.LoadLevel("AtmLogin");
        }
        else
        {
            Application.LoadLevel("VendingMenu");
        }

    }
}
