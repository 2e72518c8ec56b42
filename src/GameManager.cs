/*
 * Holds game-wide state in one shared object that any script can reach through Instance. The
 * object is built on first access and, since it is a plain class held in a static field, it
 * outlives scene loads. Each field is a public value that scenes read and write directly. In the
 * scripts shown, only rateUsCount is used: the funds scene loads it from PlayerPrefs and
 * increments it when it may show the rating prompt.
 */
using UnityEngine;

public class GameManager
{
	/// <summary>
	/// Stays null until the first read of Instance and then points to the same object for the rest
	/// of the run.
	/// </summary>
	private static GameManager	instance;

    public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;
    public string s_DialogObjectName = string.Empty;

	public bool b_FirstTimeGame = false;
	public bool b_IsFirstTime = false;
	public bool b_ratingDialogShown = false;

	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted;

	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;

	public bool b_SoapFirstPos ;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;

	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;

    public bool b_TowelDone;
    public bool b_TowelCompleted;

    public bool b_ShinerDone;
    public bool b_ShinerCompleted;

    public bool b_CrackFirstDone ;
    public bool b_CrackSecondDone;
    public bool b_AllCrackDone;

	public bool b_ExitDialogEnable = false;
	public bool b_BtnEnabled = false;


	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	public int i_SelectedSticker;
	public int i_SelectedAddon;
	public int i_SelectedLight;
	public int i_SelectedSmiley;
	public int i_SelectedBg;
	public float f_StickerX;
	public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;

	public bool isCarrotEnabled=false;
	public Texture2D texture;
	public GameObject HandObject;

	public string link;
	public string boolyesno;
	/// <summary>
	/// Mirrors the PlayerPrefs key "rateUsCheck", so the count of rating checks survives restarts
	/// once fundsController writes it back.
	/// </summary>
	public int rateUsCount=0;

    /// <summary>
    /// A private constructor means Instance is the only way to get the object.
    /// </summary>
    private GameManager() { }

    public static GameManager Instance
    {
        get
        {
            // Lazy creation means nothing is built if no script ever asks for the object.
            if (instance == null)
                instance = new GameManager();
            return instance;
        }
    }

}
