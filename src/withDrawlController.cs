/*
 * Runs the ATM withdrawal screen. The player types an amount, and Enter accepts it only if it is a
 * whole multiple of 50 from 50 to 50000; only then is the cash animated. The amount is split into
 * hundreds (prefix) and a remainder (postfix). generate100 drops one 100 note per hundred, then
 * either hands off to generate50 for a remaining fifty or finishes the sequence itself.
 * stopPressing blocks all keypad actions from the moment Enter starts until a rejection clears it,
 * so the coroutines run without interruption.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class withDrawlController : MonoBehaviour {
    public Text pinTxt;
    public GameObject padButton;
    public GameObject hint;
    public GameObject oneHundred;
    public GameObject fifty;
    public GameObject textLid;
    public GameObject slip;
    public GameObject nextbutton;
    public static withDrawlController obj;

    /// <summary>
    /// The number of 100 notes still to dispense; generate100 counts it down to zero.
    /// </summary>
    long prefix;
    /// <summary>
    /// The remainder after the hundreds, which is 0 or 50 for any accepted amount.
    /// </summary>
    long postfix;

    /// <summary>
    /// True while a withdrawal is being handled or has finished; while it is set, EnterPin, clear,
    /// Cancel and Enter have no effect.
    /// </summary>
    public bool stopPressing;
	// Use this for initialization
	void Start () {
        Camera.main.aspect = 2f / 3f;
        obj = this;
        pinTxt.text = string.Empty;

        TsAdsManager.hideBanner();

	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void EnterPin(int val)
    {
        AudioScript.instance.playMusic(-111);
        // No length limit is applied here; Enter checks the amount.
        if (!stopPressing)
            pinTxt.text = pinTxt.text + val;
    }
    public void clear()
    {
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
        {

            string str = pinTxt.text;
            string tempStr = string.Empty;

            // Drops the last character, and an empty entry stays empty.
            for (int i = 0; i < str.Length - 1; i++)
            {

                tempStr += str[i];

            }
            pinTxt.text = tempStr;
        }



    }
    public void Cancel()
    {
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
            Application.LoadLevel("AtmOptions");

    }
    public void Enter()
    {
        AudioScript.instance.playMusic(-111);

        if (!stopPressing)
        {
            stopPressing = true;

            string str = pinTxt.text;
            print("-" + str + "-");

            long val;
            // Empty or non-numeric input, and numbers too large for a long, show the hint and
            // accept input again.
            if (!long.TryParse(str, out val))
            {
                hint.SetActive(true);
                stopPressing = false;
                return;
            }

            // For example, 1250 passes all three checks and gives prefix 12 and postfix 50.
            if (val <= 50000)
            {
                if (val % 50 == 0)
                {
                    if (val > 0)
                    {
                        prefix = val / 100;
                        postfix = val - (prefix * 100);
                        print("value" + val);
                        print("prefix" + prefix);
                        print("postfix" + postfix);

                        textLid.SetActive(true);

                        StartCoroutine(generate100());
                    }
                    else
                    {
                        hint.SetActive(true);
                        stopPressing = false;
                        print("na jani wapis");
                    }
                }
                else
                {
                    hint.SetActive(true);
                    stopPressing = false;
                    print("na jani wapis");
                }
            }
            else
            {
                // Amounts over 50000 only accept input again; no hint is shown for them.
                stopPressing = false;
            }


        }
    }
    /// <summary>
    /// After two short pauses the pad is hidden. Then, every 2 seconds, a 100 note spawns at the
    /// slot and DOTween moves it down to y -4.65 over 2 seconds. This repeats once per remaining
    /// hundred.
    /// </summary>
    public IEnumerator generate100()
    {

        AudioScript.instance.playMusic(9);
        yield return new WaitForSeconds(0.2f);
        padButton.SetActive(false);
        yield return new WaitForSeconds(0.5f);

        while (prefix > 0)
        {
            GameObject tempObj = Instantiate(oneHundred, new Vector3(-0.76f, -2.63f, 0), Quaternion.identity);
            // Each note takes the next value of StaticVariables.noteSort as its sorting order, so
            // a newer note draws over the older ones.
            tempObj.GetComponent<SpriteRenderer>().sortingOrder =StaticVariables.noteSort;
            StaticVariables.noteSort++;
            tempObj.transform.DOMove(new Vector3(-0.76f, -4.65f, 0), 2);
            yield return new WaitForSeconds(2);
            prefix--;
        }
        // If a fifty remains, generate50 finishes the sequence; otherwise the slip and next button
        // appear here.
        if (postfix > 0)
        {
            StartCoroutine(generate50());
        }
        else
        {
            AudioScript.instance.playMusic(9);
            slip.SetActive(true);
            textLid.SetActive(false);
            nextbutton.SetActive(true);
            GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
            AudioScript.instance.playMusic(8);
        }
       
    }
    /// <summary>
    /// Drops the single 50 note the same way as a 100 note. After 2 seconds it closes the lid, and
    /// after another 2 seconds it shows the slip and next button.
    /// </summary>
    public IEnumerator generate50()
    {
      
        GameObject tempObj = Instantiate(fifty,new Vector3(-0.76f,-2.63f,0), Quaternion.identity);
        tempObj.GetComponent<SpriteRenderer>().sortingOrder =StaticVariables.noteSort;
        StaticVariables.noteSort++;
        tempObj.transform.DOMove(new Vector3(-0.76f, -4.65f, 0), 2);
        yield return new WaitForSeconds(2);
        textLid.SetActive(false);
       
        yield return new WaitForSeconds(2);
        AudioScript.instance.playMusic(9);
        slip.SetActive(true);
        nextbutton.SetActive(true);
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
        AudioScript.instance.playMusic(8);
    }

    /// <summary>
    /// Sets "lvl2" and goes back to the AtmLogin scene.
    /// </summary>
    public void nextScene()
    {
        AudioScript.instance.playMusic(0);
        PlayerPrefs.SetString("lvl2", "true");
        Application.LoadLevel("AtmLogin");
    }
}
