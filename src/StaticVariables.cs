/*
 * Holds static values shared across scenes: the PIN entry step, pad visibility, and the sorting
 * order for dispensed notes.
 */
using UnityEngine;

public class StaticVariables{

	public static int passwordNumber;
	public static bool showPad;
	public static int billNumber;
    public static bool accountAccepted;
    public static void ResetAll()
    {
        passwordNumber = 0;
        showPad = false;
    }
    public static int noteSort = 3;
}
