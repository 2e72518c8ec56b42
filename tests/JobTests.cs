/*
 * Plays each job of the game from start to end through PlayTest's command helpers. It then checks
 * the scene names, shown objects, texts, saved prefs and console lines that follow. xUnit builds a
 * new instance for each test, so every test starts from the state the PlayTest constructor sets.
 * Wait commands let game time run so that delayed steps can finish before the asserts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played through the player.</summary>
public class JobTests : PlayTest
{
    [Fact]
    public void MainMenuPlaysOpensPrivacyAndExitBoxesAndQuits()
    {
        Do("click Play");
        Assert.Equal("Selection", Scene);
        Do("back");
        Assert.Equal("MainMenu", Scene);

        Do("click PrivacyBtn");
        Assert.True(Shown("privacyBtnCheck"));
        Assert.False(Pressable("Play"));
        // While the privacy box is up, back does not open the exit dialog. Once Ok closes the box,
        // back opens it.
        Do("back");
        Assert.False(Shown("exitDialogPanel"));
        Do("click Ok");
        Assert.False(Shown("privacyBtnCheck"));
        Assert.True(Pressable("Play"));

        Do("back");
        Assert.True(Shown("exitDialogPanel"));
        // No closes the dialog and leaves Engine.HasQuit false, and back followed by Yes is what
        // sets it.
        Do("click No");
        Assert.False(Shown("exitDialogPanel"));
        Assert.False(Engine.HasQuit);
        Do("back", "click Yes");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SelectionLoadsTheAtmAfterTheLoadingBarWithAnInterstitial()
    {
        Do("click Play");
        Assert.False(Pressable("DinnerWare"));
        Assert.True(Shown("lockButton"));
        // Two seconds in, the loading screen is still up and no interstitial has been printed. Two
        // more seconds reach AtmLogin and print it.
        Do("click Atm", "wait 2");
        Assert.Equal("Selection", Scene);
        Assert.True(Shown("loadingScreen"));
        Assert.DoesNotContain("show interstitial", Output.ToString());
        Do("wait 2");
        Assert.Equal("AtmLogin", Scene);
        Assert.Contains("show interstitial", Output.ToString());
    }

    [Fact]
    public void LoginTakesTheCardAndTheMaskedPin()
    {
        Do("click Play", "click Atm", "wait 4");
        Assert.True(Shown("hint"));
        Assert.False(Shown("padButton"));
        float arrowY = GameObject.Find("Arrow").transform.position.y;
        Do("wait 0.25");
        // A precision of 2 compares the two y values rounded to two decimals, so this passes only
        // if the arrow moved within the quarter second.
        Assert.NotEqual(arrowY, GameObject.Find("Arrow").transform.position.y, 2);
        Do("click 1");
        // Before the card is in, no pad key is on screen, so the click is refused with a message
        // in Output.
        Assert.Contains("no button 1 on screen", Output.ToString());
        InsertCard();
        Assert.True(Shown("padButton"));
        Type("1111");
        Assert.Equal("****", Text("pinSterics"));
        Do("click Enter");
        Assert.Equal("AtmOptions", Scene);
    }

    [Fact]
    public void WithdrawalPaysHundredsAndOneFiftyThenTheSlip()
    {
        Do("load AtmOptions", "click Withdrawal");
        Type("350");
        // 350 pays three hundreds and one fifty, and the fifty must land at (-0.76, -4.65) to two
        // decimals.
        Do("click Enter", "wait 11");
        Assert.Equal(3, Count("oneHundred(Clone)"));
        Assert.Equal(1, Count("fifty(Clone)"));
        AssertAt("fifty(Clone)", -0.76f, -4.65f);
        Assert.True(Shown("slip"));
        Do("click Next");
        Assert.Equal("AtmLogin", Scene);
        Assert.Equal("true", PlayerPrefs.GetString("lvl2"));

        Do("load AtmOptions", "click Withdrawal");
        Type("300");
        Do("click Enter", "wait 7");
        Assert.True(Shown("slip"));
        Assert.False(Shown("textLid"));
    }

    [Fact]
    public void FastCashPaysTheTappedAmount()
    {
        // Tapping 250 pays two hundreds and one fifty, and pinTxt stays empty since no digits were
        // typed.
        Do("load AtmOptions", "click FastCash", "click 250", "wait 9");
        Assert.Equal(2, Count("oneHundred(Clone)"));
        Assert.Equal(1, Count("fifty(Clone)"));
        Assert.True(Shown("slip"));
        Assert.Equal("", Text("pinTxt"));
        Do("click Next");
        Assert.Equal("AtmLogin", Scene);
        Assert.Equal("true", PlayerPrefs.GetString("lvl4"));
    }

    [Fact]
    public void BillPaymentChecksAccountAndAmountThenPrintsTheSlip()
    {
        Do("load AtmOptions", "click BillsMenu", "click Bill2");
        Assert.True(Shown("bill2"));
        // The first field takes account 2500 and the second the amount 200. The hint shows at once
        // and the slip after 4.1 seconds.
        FillFields("2500", "200");
        Assert.True(Shown("hint"));
        Do("wait 4.1");
        Assert.True(Shown("slip"));
        Assert.True(Shown("Bill0"));
        Do("click Next");
        Assert.Equal("AtmLogin", Scene);
        Assert.Equal("true", PlayerPrefs.GetString("lvl3"));
    }

    [Fact]
    public void FundsTransferTakesAccountAndAmountThenPrintsTheSlip()
    {
        Do("load AtmOptions", "click FundsTransfer");
        FillFields("1234", "555");
        Assert.Equal("555", Text("pinSterics2"));
        Do("wait 2.1");
        Assert.True(Shown("slip"));
        // PlayTest leaves internet reachability at NotReachable, so no rating box comes up here.
        Assert.False(Shown("rateUsBox"));
        Do("click Next");
        Assert.Equal("AtmLogin", Scene);
        Assert.Equal("true", PlayerPrefs.GetString("lvl6"));
    }

    [Fact]
    public void BalanceInquiryAndMiniStatementPrintTheirSlips()
    {
        Do("load AtmOptions", "click BalanceInquiry");
        Assert.True(Shown("info"));
        Assert.True(Shown("image"));
        Do("wait 7.1");
        Assert.True(Shown("slip"));
        // The slip text must end in "Your Balance is :" and digits, and the number must lie in
        // 5000..6999 inclusive.
        int balance = int.Parse(Regex.Match(Text("balanceTxt"), @"Your Balance is :(\d+)$").Groups[1].Value);
        Assert.InRange(balance, 5000, 6999);
        Do("click Next");
        // Unlike the other jobs, Next after a balance slip returns to AtmOptions, not AtmLogin.
        Assert.Equal("AtmOptions", Scene);
        Assert.Equal("true", PlayerPrefs.GetString("lvl7"));

        Do("click MiniStatement", "wait 7.1");
        // A mini statement leaves balanceTxt empty and stores lvl5 once Next is pressed.
        Assert.Equal("", Text("balanceTxt"));
        Do("click Next");
        Assert.Equal("true", PlayerPrefs.GetString("lvl5"));
    }

    [Fact]
    public void PinChangeSavesTheNewPinAndUnlocksTheVendingMachine()
    {
        Do("load AtmOptions", "click PinChange");
        FillFields("4321", "4321");
        Do("click Next");
        Assert.Equal("Selection", Scene);
        Assert.True(Pressable("DinnerWare"));

        Do("click Atm", "wait 4");
        // The login hint shows the new PIN, and typing it opens AtmOptions.
        Assert.Equal("Your PIN is 4321", Text("pinCodeTxtHint"));
        InsertCard();
        Type("4321");
        Do("click Enter");
        Assert.Equal("AtmOptions", Scene);
    }

    [Fact]
    public void VendingMenuUnlocksTheNextMachineAfterARound()
    {
        PlayerPrefs.SetInt("unlock", 1);
        Do("click Play", "click DinnerWare", "wait 4");
        Assert.Equal("VendingMenu", Scene);
        Assert.False(Pressable("Machine1"));
        Do("click Machine0");
        Assert.Equal("Chocolate", Scene);
        Order();
        Order();
        Order();
        // Three orders on machine 0 finish a round. Next then unlocks Machine1 but leaves Machine2
        // locked.
        Do("click Next");
        Assert.Equal("VendingMenu", Scene);
        Assert.False(Pressable("Machine2"));
        Do("click Machine1");
        Assert.Equal("IceCream", Scene);
    }

    [Fact]
    public void VendingMachineTakesACoinAndDispensesTheChosenSnack()
    {
        Do("load Chocolate", "click A", "click Ok", "wait 3");
        Assert.Equal(0, Count("A1(Clone)"));
        Do("click Coin", "wait 3");
        Assert.Equal("1", Text("moneyTxt"));
        Do("click A", "click 1", "click Ok", "wait 3");
        Assert.Equal(1, Count("A1(Clone)"));
        // A1 uses up the one coin: the snack appears and moneyTxt drops from 1 to 0.
        Assert.Equal("0", Text("moneyTxt"));
        Do("tap A1(Clone)", "wait 6");
        Assert.Equal(0, Count("A1(Clone)"));
        // Tapping the snack removes it within six seconds and counts one order.
        Assert.Equal(1, vendingController.obj.odrerNumber);
    }

    [Fact]
    public void SoundsPlayAndStopByCodeWithOneCelebrationPerTwoSeconds()
    {
        AudioSource[] sources = GameObject.Find("AudioScript").GetComponents<AudioSource>();
        AudioSource insert = sources.Single(s => s.clip.name == "atmInsert");
        AudioSource[] celebrations = sources.Where(s => s.clip.name.StartsWith("celebration")).ToArray();
        // A positive index plays a source, here atmInsert for 3, and the same index negated stops
        // it.
        AudioScript.instance.playMusic(3);
        Assert.True(insert.isPlaying);
        AudioScript.instance.playMusic(-3);
        Assert.False(insert.isPlaying);

        AudioScript.instance.playMusic(8);
        Assert.Single(celebrations, s => s.isPlaying);
        foreach (AudioSource s in celebrations) s.Stop();
        // A second playMusic(8) within two seconds plays no celebration even after all were
        // stopped. After two seconds of game time, one plays again.
        AudioScript.instance.playMusic(8);
        Assert.DoesNotContain(celebrations, s => s.isPlaying);
        Do("wait 2");
        AudioScript.instance.playMusic(8);
        Assert.Single(celebrations, s => s.isPlaying);
    }

    [Fact]
    public void AdsStartOnceShowBannersAndRateOpensTheStorePage()
    {
        Do("click Play", "load AtmLogin");
        string output = Output.ToString();
        // Analytics, Unity Ads and Vungle each print their init line exactly once across both
        // scene loads, and the banner being hidden is the last line.
        Assert.Single(Regex.Matches(output, @"\[Analytics\] init"));
        Assert.Single(Regex.Matches(output, @"\[Unity Ads\] initialise unity-game-id"));
        Assert.Single(Regex.Matches(output, @"\[Vungle\] init vungle-app-id"));
        Assert.EndsWith("[EasyMobile] hide banner AudienceNetwork", output.TrimEnd());
        Do("load MainMenu", "click Rate");
        // Rate on the main menu goes through Application.OpenURL, whose line ends Output.
        Assert.EndsWith("OpenURL market://details?id=com.example.atmgame", Output.ToString().TrimEnd());
    }
}
