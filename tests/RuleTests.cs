/*
 * Covers the checks and branches the job tests pass over: locked buttons, PIN length and clearing,
 * the card's return, refused withdrawal amounts and rejected bill input. It also covers the rating
 * prompt, PIN mismatch, an unknown vending choice and the last two vending machines. Each test
 * starts from PlayTest's clean state and mostly loads its scene directly.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : PlayTest
{
    [Fact]
    public void SelectionKeepsTheVendingMachineLockedUntilUnlockIsOne()
    {
        Do("load Selection", "click DinnerWare", "wait 4");
        // Without the unlock pref, the DinnerWare press is refused and the scene stays. Once the
        // pref is set, a reload hides lockButton.
        Assert.Contains("DinnerWare can't be pressed", Output.ToString());
        Assert.Equal("Selection", Scene);
        PlayerPrefs.SetInt("unlock", 1);
        Do("load Selection");
        Assert.False(Shown("lockButton"));
        Do("click DinnerWare", "wait 4");
        Assert.Equal("VendingMenu", Scene);
        Do("back");
        Assert.Equal("Selection", Scene);
    }

    [Fact]
    public void LoginIgnoresAFifthDigitAndClearsDownToEmpty()
    {
        Do("load AtmLogin");
        InsertCard();
        Type("12345");
        Assert.Equal("****", Text("pinSterics"));
        // A fifth digit is refused and each Clear removes one asterisk. The fifth Clear, on an
        // empty PIN, leaves it empty.
        Assert.Contains("5 can't be pressed", Output.ToString());
        Do("click Clear");
        Assert.Equal("***", Text("pinSterics"));
        Do("click Clear", "click Clear", "click Clear", "click Clear");
        Assert.Equal("", Text("pinSterics"));
        Type("1111");
        Do("click Enter");
        Assert.Equal("AtmOptions", Scene);
    }

    [Fact]
    public void LoginShowsTheErrorForAShortPin()
    {
        Do("load AtmLogin");
        InsertCard();
        Type("111");
        Do("click Enter");
        // Three digits are too few, so the error shows and login stays.
        Assert.True(Shown("error"));
        Assert.Equal("AtmLogin", Scene);
    }

    [Fact]
    public void LoginSendsTheCardBackOnCancelOrAMissedSlot()
    {
        Do("load AtmLogin", "drag atm_card 0 0");
        // Dropped at (0, 0), away from the slot near (2.0, -0.3), the card returns to (2.123,
        // -3.27). Cancel does the same and clears the typed digits.
        AssertAt("atm_card", 2.123f, -3.27f);
        Assert.False(Shown("padButton"));
        InsertCard();
        Type("11");
        Do("click Cancel", "wait 2");
        AssertAt("atm_card", 2.123f, -3.27f);
        Assert.False(Shown("padButton"));
        InsertCard();
        Assert.True(Shown("padButton"));
        Assert.Equal("", Text("pinSterics"));
    }

    [Fact]
    public void LoginHintShowsAChangedPin()
    {
        PlayerPrefs.SetString("pinNumber", "0007");
        Do("load AtmLogin");
        // With pinNumber already saved, hint stays hidden on load while pinCodeTxtHint shows the
        // saved PIN.
        Assert.False(Shown("hint"));
        Assert.Equal("Your PIN is 0007", Text("pinCodeTxtHint"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("0")]
    [InlineData("75")]
    public void WithdrawalShowsTheHintAndPaysNothingForABadAmount(string amount)
    {
        Do("load Withdrawal");
        Type(amount);
        Do("click Enter", "wait 3");
        Assert.True(Shown("hint"));
        Assert.Equal(0, Count("oneHundred(Clone)") + Count("fifty(Clone)"));
        Do("click Clear");
        // Clear drops the last character: 75 leaves 7, while 0 and the empty entry leave nothing.
        Assert.Equal(amount.Length > 1 ? amount.Substring(0, amount.Length - 1) : "", Text("pinTxt"));
    }

    [Fact]
    public void WithdrawalPaysNothingAbove50000AndNoFiftyForWholeHundreds()
    {
        Do("load Withdrawal");
        Type("50050");
        Do("click Enter", "wait 3");
        Assert.False(Shown("hint"));
        // 50050 is above 50000, so no notes are paid and no hint shows either. Five Clears empty
        // it, and 300 then pays three hundreds with no fifty.
        Assert.Equal(0, Count("oneHundred(Clone)") + Count("fifty(Clone)"));
        Do("click Clear", "click Clear", "click Clear", "click Clear", "click Clear");
        Type("300");
        Do("click Enter", "wait 7");
        Assert.Equal(3, Count("oneHundred(Clone)"));
        Assert.Equal(0, Count("fifty(Clone)"));
        Assert.True(Shown("slip"));
    }

    [Fact]
    public void BillsRejectAWrongAccountThenAWrongAmount()
    {
        Do("load BillsMenu", "tap newPin");
        // Before a bill is picked, the account field cannot be touched. While the account is
        // marked invalid, the amount field cannot be touched either.
        Assert.Contains("nothing to touch at newPin", Output.ToString());
        Do("click Bill0", "tap newPin");
        Type("1111");
        Do("click Enter");
        Assert.True(Shown("invalidAccountNumber"));
        Do("tap RePin");
        Assert.Contains("nothing to touch at RePin", Output.ToString());

        Do("click Clear");
        Assert.False(Shown("invalidAccountNumber"));
        // The first Clear already hides the error and three more empty the four digits. 1243 is
        // then accepted, but 150 is refused as an amount.
        Do("click Clear", "click Clear", "click Clear");
        Type("1243");
        Do("click Enter", "tap RePin");
        Type("150");
        Do("click Enter", "wait 3");
        Assert.True(Shown("invalidAmount"));
        Assert.False(Shown("slip"));
    }

    [Fact]
    public void FundsTransferAsksForARatingOnOddCountsWhenOnline()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        for (int count = 1; count <= 2; count++)
        {
            Do("load FundsTransfer");
            FillFields("1234", "100");
            Do("wait 2.1");
            // The count carries over between scene loads. The first online transfer shows
            // rateUsBox and blocks Next, and the second shows no box with Next pressable.
            Assert.Equal(count == 1, Shown("rateUsBox"));
            Assert.Equal(count != 1, Pressable("Next"));
        }
    }

    [Fact]
    public void PinChangeMismatchShowsTheHintAndSavesNothing()
    {
        Do("load PinChange");
        FillFields("1234", "1243");
        Assert.True(Shown("hint"));
        Assert.False(Shown("Next"));
        // A missing key reads as an empty string, so this shows no PIN was saved.
        Assert.Equal("", PlayerPrefs.GetString("pinNumber"));
    }

    [Fact]
    public void VendingDispensesNothingForAnUnknownChoice()
    {
        // Pressing Ok between A and 2 dispenses nothing, and the coin stays in moneyTxt.
        Do("load Chocolate", "click Coin", "wait 3", "click A", "click Ok", "click 2", "click Ok", "wait 3");
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("(Clone)"));
        Assert.Equal("1", Text("moneyTxt"));
    }

    [Fact]
    public void IceCreamUnlocksFoodAndFoodEndsWithTheFinalButtons()
    {
        Do("load IceCream");
        Order();
        Order();
        Order();
        Do("click Next", "load Food");
        // Three orders on IceCream followed by Next store lvl10. Three more on Food end with
        // FinalButtons in place of Next.
        Assert.Equal("true", PlayerPrefs.GetString("lvl10"));
        Order();
        Order();
        Order();
        Assert.False(Shown("Next"));
        Assert.True(Shown("FinalButtons"));
        Do("click Rate");
        Assert.EndsWith("OpenURL market://details?id=com.example.atmgame", Output.ToString().TrimEnd());
    }
}
