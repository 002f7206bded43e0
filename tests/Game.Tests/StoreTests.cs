/*
 * Drives the coin, recharge, VIP, package, no-ads, zombie, redeem and About-us dialogs by clicking
 * paths and by reading Play.Screen one line at a time. Offer finds a recharge offer by its shown
 * title rather than a fixed path, so lookups still work when offers move or leave the list. The
 * store answers unpaid by default. Paying switches it to pay only around the given clicks and
 * restores it, so later asserts and tests see the default again. Asserts cover the save's coins,
 * energy and flags, and PlayerPrefs counters read again after Play.Reset and Play.Launch.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Free gold, the recharge shop, VIP, the super package, no-ads, the zombie pack, redeem codes and
/// About us, on the store that answers unpaid unless a test sets it to pay.
/// </summary>
public class StoreTests
{
    private const string Top = MenuSetup.Top;
    /// <summary>
    /// Every recharge offer's screen line starts with this prefix. Offer and Offers filter the
    /// screen by it.
    /// </summary>
    private const string Lists = "UIRoot/RechargeDialog/Window/Content/RechargeScrollRect/Viewport/";
    private const string Sp = "UIRoot/SuperPackageOrAdvDialog/Window/Content/";
    private const string Vip = "UIRoot/VipDialog/Window/Content/";
    private const string Free = "/Free/BtnFreeGet";

    /// <summary>
    /// Reads Instance on every access, so a use after Play.Reset goes through whichever instance
    /// exists at that moment.
    /// </summary>
    private static SaveDataManager Save
    {
        get { return SaveDataManager.Instance; }
    }

    private static void OpenRecharge()
    {
        Play.Click(Top + "MoneyInfo/BtnAddMoney");
    }

    /// <summary>The path of the first shown recharge offer titled title, or null.</summary>
    private static string Offer(string title)
    {
        // A screen line reads as the path, two spaces, "Text" and the quoted title. Cutting this
        // tail off the line leaves the offer's root path. For example,
        // ".../Viewport/X/title/txttitle  Text \"Bag of Coins\"" becomes ".../Viewport/X".
        string tail = "/title/txttitle  Text \"" + title + "\"";
        // FirstOrDefault gives null when no shown offer has the title. Tests rely on that null to
        // see an offer leave the list.
        string line = Play.Screen.Split('\n').FirstOrDefault(l => l.StartsWith(Lists) && l.EndsWith(tail));
        return line == null ? null : line.Substring(0, line.Length - tail.Length);
    }

    /// <summary>The shown offers, list by list, as path and title.</summary>
    private static string Offers()
    {
        // Returns one line per title, in screen order. Comparing two results therefore checks both
        // which offers are shown and their order.
        return string.Join("\n", Play.Screen.Split('\n').Where(l => l.StartsWith(Lists) && l.Contains("/txttitle")));
    }

    /// <summary>Puts the last free gold's time stamp, as the game writes it, two minutes back.</summary>
    private static void CoolDown()
    {
        // Uses the same clock call the menu uses for the stamp. 121 s back is just past the
        // two-minute cool-down, and the frame run afterwards lets the menu refresh its button.
        PlayerPrefs.SetInt(PlayerDataManager.LastFreeGoldRecordStamp, MainMenuDialog.GetTimeNowTimeStamp() - 121);
        Play.Run(0.1f);
    }

    /// <summary>Runs the test's purchases on a store that pays, then sets it back to unpaid.</summary>
    private static void Paying(Action purchases)
    {
        // Turned on only for the given clicks.
        AlneNorSdk.SetStorePays(true);
        try
        {
            purchases();
        }
        finally
        {
            // Runs even when an assert inside throws, so the store is always set back to unpaid.
            AlneNorSdk.SetStorePays(false);
        }
    }

    [Fact]
    public void FreeGoldByVideoGivesTwoHundredCoins()
    {
        MenuSetup.Menu();
        Play.Click(Top + "BtnVideo");

        // 300 starting coins plus 200 gives 500.
        Assert.Equal("500", MenuSetup.Text(Top + "MoneyInfo/TxtMoney"));
        Assert.Equal("You got Coins x200", MenuSetup.Text("UIRoot/TipsDialog/Window/Content/GetItemSuccess/TxtDes"));
        Assert.Equal(500, Save.Money);
    }

    [Fact]
    public void FreeGoldCoolsDownTwoMinutesAndStopsAfterTwoADay()
    {
        MenuSetup.Menu();
        // Two grants counted while no coin video was got today belong to an earlier day.
        Save.AddFreeGoldTime();
        Save.AddFreeGoldTime();
        // One frame lets the menu reset the count: with no coin video recorded today, the two
        // grants count as an earlier day's, so the count reads 0.
        Play.Run(0.1f);
        Assert.Equal(0, Save.FreeGoldTime);

        Play.Click(Top + "BtnVideo");
        // Host.Click gives false when the press is not taken.
        Assert.False(Host.Click(Top + "BtnVideo"), "pressed while cooling down");
        CoolDown();
        Play.Click(Top + "BtnVideo");
        // 300 plus two grants of 200 gives 700.
        Assert.Equal(700, Save.Money);
        CoolDown();
        // Two grants today leave the button not interactable even after the cool-down has passed.
        Assert.Contains(Top + "BtnVideo  Button (not interactable)", Play.Screen);
        Assert.Equal(2, Save.FreeGoldTime);
    }

    [Fact]
    public void RechargeListsThePacksAndAnUnpaidPurchaseGivesNothing()
    {
        MenuSetup.Menu();
        OpenRecharge();
        Assert.Equal("Shop", MenuSetup.Text("UIRoot/RechargeDialog/Window/Content/TxtTitle"));
        string bag = Offer("Bag of Coins");
        Assert.Equal("5000", MenuSetup.Text(bag + "/TxtPrice/Txt/TxtNumber"));
        Assert.Equal("$0.99", MenuSetup.Text(bag + "/BtnBuy/TxtBtnprice"));
        Assert.Equal("$1.99", MenuSetup.Text(bag + "/TxtPrice/TxtOriginalPrice"));
        Assert.Equal("5", MenuSetup.Text(Offer("Energy Drink") + "/TxtPrice/Txt/TxtNumber"));

        Play.Click(bag + "/BtnBuy");

        // Unpaid, the coins stay at 300 and no payment notice appears.
        Assert.Equal("300", MenuSetup.Text(Top + "MoneyInfo/TxtMoney"));
        Assert.False(MenuSetup.Shown("UIRoot/PayMoneyTip"));
    }

    [Fact]
    public void FreeVideoOffersGiveTheirCountTwiceADayThenLeaveTheShop()
    {
        MenuSetup.Menu();
        OpenRecharge();
        Assert.Equal("200", MenuSetup.Text(Offer("Free Coins") + "/TxtPrice/Txt/TxtNumber"));
        Assert.Equal("Free", MenuSetup.Text(Offer("Free Energy") + Free + "/btntext"));
        for (int i = 0; i < 2; i++)
        {
            // Each offer is looked up again on every press, so each press uses the path as the
            // screen shows it at that moment.
            Play.Click(Offer("Free Coins") + Free);
            Play.Click(Offer("Free Energy") + Free);
        }
        Assert.Equal(700, Save.Money);
        // Energy starts at 5 and two free energy offers add 2. The label shows 7 against the cap
        // of 5, so these offers can go past the cap.
        Assert.Equal(7, Save.Energy);
        Assert.Equal("7/5", MenuSetup.Text(Top + "EnergyInfo/TxtEnergyCount"));
        Assert.Null(Offer("Free Coins"));
        Assert.Null(Offer("Free Energy"));
        Assert.NotNull(Offer("Bag of Coins"));

        // A later launch the same day keeps them used up.
        Play.Reset();
        Play.Launch();
        OpenRecharge();
        // Zero coin videos are left after the relaunch on the same day.
        Assert.Equal(0, PlayerPrefsTools.MoneyVideoNum);
        Assert.Null(Offer("Free Coins"));

        // The first launch of a new day gives both back.
        MenuSetup.Club();
        PlayerPrefsTools.SetMoneyVideo(0);
        PlayerPrefsTools.SetEngryVideo(0);
        Play.Launch();
        Assert.Equal(2, PlayerPrefsTools.MoneyVideoNum);
        Assert.Equal(2, PlayerPrefsTools.EngryVideoNum);
    }

    [Fact]
    public void RechargeShowsEachOfferOnceAgainWhenReopened()
    {
        MenuSetup.Menu();
        OpenRecharge();
        string offers = Offers();
        // Eight offer titles are shown.
        Assert.Equal(8, offers.Split('\n').Length);
        Play.Click("UIRoot/RechargeDialog/Window/BtnClose");
        Assert.False(MenuSetup.Shown("UIRoot/RechargeDialog"));
        OpenRecharge();
        Assert.Equal(offers, Offers());

        // A free offer shown again pays once a press.
        Play.Click("UIRoot/RechargeDialog/Window/BtnClose");
        OpenRecharge();
        Play.Click(Offer("Free Coins") + Free);
        // 300 plus one free grant of 200 is 500, and one video stays in the counter.
        Assert.Equal(500, Save.Money);
        Assert.Equal(1, PlayerPrefsTools.MoneyVideoNum);
    }

    [Fact]
    public void PaidPacksGiveTheirKind()
    {
        MenuSetup.Menu();
        OpenRecharge();
        Paying(() =>
        {
            Play.Click(Offer("Chest of Coins") + "/BtnBuy");
            // 30300 less the starting 300 means the chest gives 30000 coins.
            Assert.Equal(30300, Save.Money);
            Assert.Equal("Purchase successful!", MenuSetup.Text("UIRoot/PayMoneyTip/Window/Content/TxtTitle"));
            Play.Click(Offer("Energy Pack") + "/BtnBuy");
            // Energy goes from 5 to 35, so the pack gives 30.
            Assert.Equal(35, Save.Energy);
            Assert.Equal("Purchase successful!", MenuSetup.Text("UIRoot/PayEnergyTip/Window/Content/TxtTitle"));

            // No-ads removes ads only: its offers leave both lists, nothing else is given.
            Play.Click(Offer("Remove Ads") + "/BtnBuy");
        });
        // Checked after Paying ends, since the tip stays on screen.
        Assert.Equal("Purchase successful!", MenuSetup.Text("UIRoot/RemovedAdTip/Window/Content/TxtTitle"));
        Assert.Null(Offer("Remove Ads"));
        // The no-ads purchase sets this key, while VIP, the package flag and coins stay untouched.
        Assert.Equal(1, PlayerPrefs.GetInt("PauseLogo"));
        Assert.False(Save.HasSuperPackageOrNoAdv);
        Assert.False(Save.IsVip);
        Assert.Equal(30300, Save.Money);

        // The next launch shows no interstitial.
        int shown = PlayerPrefsTools.InsShowNum;
        Play.Reset();
        Play.Launch();
        Assert.True(Save.HasNoadv);
        Assert.Equal(30300, Save.Money);
        Assert.Equal(shown, PlayerPrefsTools.InsShowNum);
    }

    [Fact]
    public void SuperPackageIsGivenOnlyWhenPaidAndThenLeavesTheMenu()
    {
        MenuSetup.Menu();
        Play.Click(Top + "Supakage/BtnSup");
        Assert.Equal("Super Package", MenuSetup.Text(Sp + "TxtTitle"));
        Assert.Equal("10000 coins", MenuSetup.Text(Sp + "ItemMoney/TxtInfo"));
        Assert.Equal("$1.99", MenuSetup.Text(Sp + "TxtPrice"));
        Play.Click(Sp + "BtnJoin");
        // An unpaid join closes the dialog and gives no coins and no package flag.
        Assert.False(MenuSetup.Shown("UIRoot/SuperPackageOrAdvDialog"));
        Assert.Equal(300, Save.Money);
        Assert.False(Save.HasSuperPackageOrNoAdv);

        Play.Click(Top + "Supakage/BtnSup");
        Paying(() => Play.Click(Sp + "BtnJoin"));
        Assert.Equal(10300, Save.Money);
        // Energy goes from 5 to 15, so the package adds 10 energy along with 10000 coins.
        Assert.Equal(15, Save.Energy);
        Assert.True(Save.HasSuperPackageOrNoAdv);
        Assert.True(Save.HasNoadv);
        Assert.Equal(1, PlayerPrefs.GetInt("PauseLogo"));
        Assert.False(Save.IsVip);
        Assert.Equal("Purchase successful!", MenuSetup.Text("UIRoot/SuperPackageAffimDialog/Window/Content/TxtInfo1"));
        Assert.False(MenuSetup.Shown(Top + "Supakage"));

        // Bought once: offered again, the package cannot be bought.
        SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = true;
        SuperPackageOrAdvDialog.Instance.PlayAnimIn();
        Play.Run(2);
        Assert.Contains(Sp + "BtnJoin  Button (not interactable)", Play.Screen);
        Assert.Equal("Purchased", MenuSetup.Text(Sp + "BtnJoin/TxtBtn"));
    }

    [Fact]
    public void VipIsGivenOnlyWhenPaidEvenAfterTheSuperPackageWasOffered()
    {
        MenuSetup.Menu();
        // The super package offer leaves its mode set when it closes.
        Play.Click(Top + "Supakage/BtnSup");
        Play.Click(Sp + "BtnClose");

        // As the menu's VIP button opens it.
        BaseDialog<VipDialog>.Instance.PlayAnimIn();
        BaseDialog<VipDialog>.Instance.SetHierarchy(true);
        BaseDialog<VipDialog>.Instance.RefreshVipBtnState();
        Play.Run(2);
        Assert.Equal("Join VIP", MenuSetup.Text(Vip + "BtnJoin/TxtBtn"));
        Assert.Equal("$7.99", MenuSetup.Text(Vip + "TxtPrice"));
        Play.Click(Vip + "BtnJoin");
        Assert.False(Save.IsVip);
        Assert.False(Save.FindJsonBoxerInfo(1002).IsOwn);

        Paying(() => Play.Click(Vip + "BtnJoin"));
        Assert.True(Save.IsVip);
        Assert.False(Save.HasSuperPackageOrNoAdv);
        Assert.Equal(300, Save.Money);
        // Every id in the VIP boxer list must be owned, while coins stay at 300.
        Assert.All(GameConfig.VIP_BOXER_ACTIVATE_ID, id => Assert.True(Save.FindJsonBoxerInfo(id).IsOwn));
        Assert.Equal("Activated", MenuSetup.Text(Vip + "BtnJoin/TxtBtn"));
        Assert.Contains(Vip + "BtnJoin  Button (not interactable)", Play.Screen);
    }

    [Fact]
    public void NoAdsOfferComesAfterTheFifthInterstitialAndUnpaidGivesNothing()
    {
        // Every launch shows an interstitial; the fifth brings the offer.
        MenuSetup.Menu();
        for (int i = 0; i < 4; i++)
        {
            Assert.False(MenuSetup.Shown("UIRoot/RemoveAdDialog"));
            Play.Reset();
            Play.Launch();
        }
        const string d = "UIRoot/RemoveAdDialog/Window/Content/";
        Assert.Equal("Remove Ads", MenuSetup.Text(d + "TxtTitle"));
        Assert.Equal("$0.99", MenuSetup.Text(d + "TxtPrice"));
        // After the offer appears, the interstitial count is back at 0 and the other counter reads
        // 2.
        Assert.Equal(0, PlayerPrefsTools.InsShowNum);
        Assert.Equal(2, PlayerPrefsTools.RmovedNum);

        Play.Click(d + "BtnJoin");
        Assert.False(MenuSetup.Shown("UIRoot/RemoveAdDialog"));
        Assert.False(Save.HasNoadv);
        Assert.Equal(0, PlayerPrefs.GetInt("PauseLogo"));
    }

    [Fact]
    public void ZombiePackBuyGivesNothing()
    {
        MenuSetup.Menu();
        // As the menu's zombie button opens it.
        BaseDialog<ZombieDialog>.Instance.Show();
        BaseDialog<ZombieDialog>.Instance.SetHierarchy(true);
        Play.Run(1);
        const string d = "UIRoot/ZombieDialog/Window/Content/";
        Assert.Equal("Zombie Pack", MenuSetup.Text(d + "TxtTitle"));
        Assert.Equal("Buy", MenuSetup.Text(d + "BtnJoin/TxtBtn"));

        Play.Click(d + "BtnJoin");
        // The purchase flag is an int and stays 0 when unpaid.
        Assert.Equal(0, Save.IsHasBuyZombieBag);
        Assert.False(Save.FindJsonBoxerInfo(1006).IsOwn);
        Assert.Equal(300, Save.Money);
        Play.Click(d + "BtnClose");
        Assert.False(MenuSetup.Shown("UIRoot/ZombieDialog"));
    }

    [Fact]
    public void RedeemRefusesAnUnknownCodeAndAcceptsARegisteredOneOnce()
    {
        MenuSetup.Menu();
        const string d = "UIRoot/RedeemDialog/Window/Content/";
        // As the settings' redeem button opens it.
        BaseDialog<RedeemDialog>.Instance.Show();
        Play.Run(1);
        Assert.Equal("Redeem Code", MenuSetup.Text(d + "TxtTitle"));
        // Host.Type gives true when the text could be typed into the field.
        Assert.True(Host.Type(d + "InputField", "GIFT-1"));
        Play.Click(d + "BtnRedeem");
        Assert.Equal("兑换码无效 / Invalid code", MenuSetup.Text(d + "TxtTips"));

        // Registering the code makes the same press succeed. The press after that is refused, so a
        // code is accepted only once.
        LorroFenSdk.RegisterCode("GIFT-1");
        Play.Click(d + "BtnRedeem");
        Assert.Equal("Code redeemed!", MenuSetup.Text(d + "TxtTips"));
        Play.Click(d + "BtnRedeem");
        Assert.Equal("兑换码无效 / Invalid code", MenuSetup.Text(d + "TxtTips"));

        // Shown again, the dialog starts empty.
        Play.Click("UIRoot/RedeemDialog/BtnClose");
        BaseDialog<RedeemDialog>.Instance.Show();
        Play.Run(1);
        // The tip text is cleared when the dialog is shown again.
        Assert.Equal("", MenuSetup.Text(d + "TxtTips"));
    }

    [Fact]
    public void AboutUsShowsTheContactsAndCloses()
    {
        MenuSetup.Menu();
        const string d = "UIRoot/AboutUsDialog/Window/Content/";
        Play.Click(MenuSetup.Top + "BtnSetting");
        Play.Click("UIRoot/MainMenuOptionSubDialog/Window/Content/ContentList/AboutUs/BtnAboutUs");
        Assert.Equal("About Us", MenuSetup.Text(d + "TxtTitle"));
        Assert.Equal("QQ group:", MenuSetup.Text(d + "QQ/TxtTitle"));
        string screen = Play.Screen;
        Assert.Contains(d + "QQ/BtnQQ  Button  Text \"123456789\"", screen);
        Assert.Contains(d + "Email/BtnEmail  Button  Text \"support@contact.example\"", screen);
        // The shown version must match the running application's version.
        Assert.Equal(Application.version, MenuSetup.Text(d + "Version/TxtVerison"));
        Play.Click(d + "BtnExit");
        Assert.False(MenuSetup.Shown("UIRoot/AboutUsDialog"));
        Assert.True(MenuSetup.Shown("UIRoot/MainMenuDialog"));
    }
}
