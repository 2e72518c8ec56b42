/*
 * Runs a two-step PIN change screen: the player types a four-digit new PIN, presses Enter, then
 * types it again. If the two match, the PIN is saved to PlayerPrefs under "pinNumber".
 * StaticVariables.passwordNumber selects the step the keypad writes to: 0 means pinTxt/pinSterics
 * and 1 means pinTxt2/pinSterics2. EnterPin and clear edit the current step's text and toggle the
 * pad and Enter buttons. Enter advances the step or checks the match, and Cancel puts everything
 * back to step 0. downArrow moves the "Arrow" object to point at the field being filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class pinChangerController : MonoBehaviour
{
    public Text pinTxt;
    public Text pinSterics;
    public Text pinTxt2;
    public Text pinSterics2;

    public GameObject padButton;
    public GameObject hint;
    public GameObject hidden1;
    public GameObject hidden2;
    public GameObject nextButton;
    public GameObject enterButton;
    /// <summary>
    /// Set in Start to the most recent instance, so other scripts can reach this screen statically.
    /// </summary>
    public static pinChangerController obj;
    /// <summary>
    /// Counts the digits typed on the current step. clear lowers it but never below zero; Enter
    /// (when it advances or matches) and Cancel reset it to zero.
    /// </summary>
    public int numberOfClicks;

    /// <summary>
    /// The digit buttons lock once four digits are in. clear, Cancel and the move to step 1 unlock
    /// them.
    /// </summary>
    public GameObject[] ArrayOfPadButtons;

	// Use this for initialization
	void Start () {
        // Forces a 2:3 portrait aspect, as the other scenes in this document do.
        Camera.main.aspect = 2f / 3f;
        obj = this;
        pinTxt.text = string.Empty;
        pinTxt2.text = string.Empty;

        // Points the arrow at the first PIN field.
        downArrow(-0.75f, -0.22f);

        TsAdsManager.hideBanner();
	}
	
	// Update is called once per frame
    void Update () {
        print(numberOfClicks);
	}

    public void EnterPin(int val)
    {
        AudioScript.instance.playMusic(-111);

        if (StaticVariables.passwordNumber == 0)
        {
            numberOfClicks++;

            // Caps the entry at four characters. The asterisk text grows in step with it, so it
            // shows the length without the digits.
            if (pinTxt.text.Length < 4)
            {
                pinTxt.text = pinTxt.text + val;
                pinSterics.text = pinSterics.text + "*";

                // Enter stays disabled until the fourth digit.
                enterButton.GetComponent<Button>().interactable = false;
                
            }
            // On the fourth digit the pad locks, leaving only clear or Enter. For example, after
            // 1, 2, 3, 4 pinTxt holds "1234" and Enter becomes clickable.
            if (pinTxt.text.Length == 4)
            {

                for (int i = 0; i < ArrayOfPadButtons.Length; i++)
                {
                    ArrayOfPadButtons[i].GetComponent<Button>().interactable = false;
                }
                enterButton.GetComponent<Button>().interactable = true;
            }
        }
        else
        {

            // The confirmation step repeats the first branch, using pinTxt2 and pinSterics2.
            numberOfClicks++;
            if (pinTxt2.text.Length < 4)
            {
                pinTxt2.text = pinTxt2.text + val;
                pinSterics2.text = pinSterics2.text + "*";

                enterButton.GetComponent<Button>().interactable = false;

            }
            if (pinTxt2.text.Length == 4)
            {
                for (int i = 0; i < ArrayOfPadButtons.Length; i++)
                {
                    ArrayOfPadButtons[i].GetComponent<Button>().interactable = false;
                }
                enterButton.GetComponent<Button>().interactable = true;
            }
        }

      
    }
    /// <summary>
    /// Removes the last digit of the current step by rebuilding both the text and the asterisks
    /// from every character but the final one. On an empty entry the loop never runs, so both stay
    /// empty.
    /// </summary>
    public void clear()
    {
        AudioScript.instance.playMusic(-111);
        if (StaticVariables.passwordNumber == 0)
        {
            string str = pinTxt.text;
            string tempStr = string.Empty;

            numberOfClicks--;
            if (numberOfClicks < 0)
            {
                numberOfClicks = 0;
            }

            // After a removal fewer than four digits remain, so the whole pad is unlocked again.
            for (int i = 0; i < ArrayOfPadButtons.Length; i++)
            {
                ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
            }

            pinSterics.text = string.Empty;

            // For example, "123" is rebuilt as "12" with "**".
            for (int i = 0; i < str.Length - 1; i++)
            {
                tempStr += str[i];
                pinSterics.text += "*";

            }
            pinTxt.text = tempStr;
            // Enter needs four digits again before it can be used.
            enterButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            string str = pinTxt2.text;
            string tempStr = string.Empty;

            numberOfClicks--;
            if (numberOfClicks < 0)
            {
                numberOfClicks = 0;
            }

            for (int i = 0; i < ArrayOfPadButtons.Length; i++)
            {
                ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
            }
            pinSterics2.text = string.Empty;

            for (int i = 0; i < str.Length - 1; i++)
            {
                pinSterics2.text += "*";
                tempStr += str[i];
            }
            pinTxt2.text = tempStr;
            enterButton.GetComponent<Button>().interactable = false;
        }

    

    }

    /// <summary>
    /// Returns the screen to step 0 from either step: both entries are emptied, the pad is
    /// unlocked, the hint is hidden and the arrow goes back to the first field.
    /// </summary>
    public void Cancel()
    {
        AudioScript.instance.playMusic(-111);
        pinTxt.text = string.Empty;
        numberOfClicks = 0;
        padButton.SetActive(false);
        pinSterics.text = string.Empty;
        // Shows again the first field's asterisks, which Enter hid when it moved to step 1.
        pinSterics.gameObject.SetActive(true);
        enterButton.GetComponent<Button>().interactable = false;

        pinTxt2.text = string.Empty;
        numberOfClicks = 0;
        pinSterics2.text = string.Empty;

        hint.SetActive(false);

        for (int i = 0; i < ArrayOfPadButtons.Length; i++)
        {
            ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
        }

        downArrow(-0.75f, -0.22f);
        hidden1.SetActive(false);
        StaticVariables.passwordNumber = 0;
        // Swapping the colliders leaves only "newPin" clickable. GameObject.Find only finds active
        // objects, so both must be active here.
        GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("newPin").GetComponent<BoxCollider2D>().enabled = true;

    }
    /// <summary>
    /// In step 0 it saves nothing and only moves to step 1. In step 1 it compares the two entries
    /// as strings.
    /// </summary>
    public void Enter()
    {
        AudioScript.instance.playMusic(-111);
        if (StaticVariables.passwordNumber == 0)
        {
            padButton.SetActive(false);
            
            // From here on, EnterPin and clear write to the second field.
            StaticVariables.passwordNumber = 1;
            numberOfClicks = 0;

            pinSterics.gameObject.SetActive(false);


            hidden1.SetActive(true);
            // Turns on the confirmation field's collider so it can be clicked.
            GameObject.Find("RePin").GetComponent<BoxCollider2D>().enabled = true;
            
            // Moves the arrow down to the confirmation field.
            downArrow(-0.75f, -0.97f);

            for (int i = 0; i < ArrayOfPadButtons.Length; i++)
            {
                ArrayOfPadButtons[i].GetComponent<Button>().interactable = true;
            }

            enterButton.GetComponent<Button>().interactable = false;

            
        }
        else
        {
            print(pinTxt.text);
            print(pinTxt2.text);
            // This is an exact string comparison, so "0123" matches only "0123".
            if (pinTxt.text == pinTxt2.text)
            {
                AudioScript.instance.playMusic(3);
                print("yes");

                numberOfClicks = 0;
                hidden2.SetActive(true);
                // The pad is hidden after a match, so nextButton is the only way forward.
                padButton.SetActive(false);
                PlayerPrefs.SetString("pinNumber", pinTxt.text);
                nextButton.SetActive(true);
                GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
            }
            else
            {
                // On a mismatch only the hint appears. Both entries keep their digits, so the
                // player can clear the confirmation digits and try again.
                hint.SetActive(true);
            }
        }



    }
    /// <summary>
    /// Sets "lvl8" and also sets "unlock" to 1; selectionController reads that flag to remove its
    /// lock button. Then the Selection scene loads.
    /// </summary>
    public void nextScene()
    {
        AudioScript.instance.playMusic(0);
        PlayerPrefs.SetString("lvl8", "true");
        PlayerPrefs.SetInt("unlock", 1);
        Application.LoadLevel("Selection");
    }
 




    /// <summary>
    /// Resets the "Arrow" object and restarts its effect at (pX, pY). It hides the sprite with
    /// alpha 0, stops running iTween animations and removes any DownArrowEffect or LeftArrowEffect
    /// already attached. It then moves the arrow, adds a new DownArrowEffect and sets alpha back to
    /// 1.
    /// </summary>
    public void downArrow(float pX, float pY)
    {

        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0);
        iTween.Stop(GameObject.Find("Arrow"));
        // Both effect types are removed so that the arrow keeps only the effect added below.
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
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1);


    }
}
