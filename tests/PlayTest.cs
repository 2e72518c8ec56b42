using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the player, from a clean state, as a person types commands.</summary>
public abstract class PlayTest
{
    protected readonly StringWriter Output = new StringWriter();
    readonly Player player;

    protected PlayTest()
    {
        PlayerPrefs.DeleteAll();
        StaticVariables.ResetAll();
        StaticVariables.billNumber = 0;
        StaticVariables.accountAccepted = false;
        StaticVariables.noteSort = 3;
        TsAdsManager.FirstTimeFlag = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Console.SetOut(Output);
        Console.SetError(TextWriter.Null);
        player = new Player();
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) player.Run(command);
    }

    /// <summary>Types each character of the digits as a pad key.</summary>
    protected void Type(string digits) => Do(digits.Select(d => "click " + d).ToArray());

    protected static string Scene => Application.loadedLevelName;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static int Count(string name) => Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);

    protected static bool Pressable(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        return button != null && button.enabled && button.interactable;
    }

    protected static void AssertAt(string name, float x, float y)
    {
        Vector3 position = GameObject.Find(name).transform.position;
        Assert.Equal(x, position.x, 2);
        Assert.Equal(y, position.y, 2);
    }

    /// <summary>Types the first field, then the second, as the two-field forms take them.</summary>
    protected void FillFields(string first, string second)
    {
        Do("tap newPin");
        Type(first);
        Do("click Enter", "tap RePin");
        Type(second);
        Do("click Enter");
    }

    /// <summary>Drags the card into the slot and waits for the keypad.</summary>
    protected void InsertCard() => Do("drag atm_card 2.0 -0.3", "wait 2");

    /// <summary>One vending order: a coin, A1, and the snack taken.</summary>
    protected void Order() => Do("click Coin", "wait 3", "click A", "click 1", "click Ok", "wait 3", "tap A1(Clone)", "wait 6");
}
