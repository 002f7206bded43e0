/*
 * Opens the main menu with extra coins, goes to one tab of the equipment shop, and drives each
 * item through the BtnChoose, BtnBuy and BtnSelect buttons under the path MenuSetup.Item returns.
 * Choose only previews the item on the info panel under Info. Buy takes coins and marks the item
 * owned. Select equips it. Each test therefore checks the panel, then money and ownership, then
 * the equipped id.
 */
using Xunit;

/// <summary>
/// The equipment shop of the main menu: boxers, gloves and shorts previewed, bought and chosen by
/// clicking, with the save read back.
/// </summary>
public class ShopTests
{
    private const string Info = "UIRoot/MainMenuDialog/InfoSubDialog/MainMenuBoxerInfo/";

    [Fact]
    public void BoxerShopPreviewsBuysSelectsAndRefusesWhatMoneyDoesNotCover()
    {
        // 300 extra on top of the club's 300 makes 600. Buying Max Ford leaves 100, so 500 is
        // spent, and the same 100 is then too little for Leo Hart.
        OpenShop(300, null);
        string max = MenuSetup.Item("Max Ford");
        // A preview changes the panel's name but not the saved boxer, which stays 1001.
        Play.Click(max + "/BtnChoose");
        Assert.Equal("Max Ford", MenuSetup.Text(Info + "TxtName"));
        Assert.Equal(1001, SaveDataManager.Instance.CurBoxerId);

        Play.Click(max + "/BtnBuy");
        SaveDataManager save = SaveDataManager.Instance;
        Assert.Equal(100, save.Money);
        Assert.True(save.FindJsonBoxerInfo(1003).IsOwn);
        Assert.Equal("Purchase successful!", MenuSetup.Text("UIRoot/TipsDialog/Window/Content/GetItemSuccess/TxtDes"));
        Play.Click(max + "/BtnSelect");
        Assert.Equal(1003, save.CurBoxerId);
        // Once the boxer is the current one, its own BtnSelect is hidden.
        Assert.False(MenuSetup.Shown(max + "/BtnSelect"));

        // 100 coins do not cover Leo Hart's 500.
        Play.Click(MenuSetup.Item("Leo Hart") + "/BtnBuy");
        Assert.Equal(100, save.Money);
        Assert.False(save.FindJsonBoxerInfo(1002).IsOwn);
        Assert.Equal("Not enough coins", MenuSetup.Text("UIRoot/TipsDialog/Window/Content/GetItemDefeat/TxtDes"));

        // The notice's video pays coins.
        Play.Click("UIRoot/TipsDialog/Window/Content/GetItemDefeat/Btn/BtnWatchVideos");
        // The reward is checked against the constant rather than a written number.
        Assert.Equal(100 + PlayerDataManager._ResurgenceForMoney, save.Money);
    }

    [Fact]
    public void GloveShopPreviewsBuysAndEquipsOnTheCurrentBoxer()
    {
        // 900 extra makes 1200, so buying the 800 gloves leaves 400.
        OpenShop(900, "BtnGloves");
        string leather = MenuSetup.Item("Leather Gloves");
        Assert.Equal("Price: 800", MenuSetup.Text(leather + "/ImgMask/ImgLock/TxtMoney"));
        // Read before the preview, so the assert can see that choosing the gloves changed the
        // shown strength.
        string strength = MenuSetup.Text(Info + "Strength/Txt_Value");
        Play.Click(leather + "/BtnChoose");
        Assert.Equal("Leather Gloves", MenuSetup.Text(Info + "TxtName"));
        Assert.NotEqual(strength, MenuSetup.Text(Info + "Strength/Txt_Value"));

        Play.Click(leather + "/BtnBuy");
        SaveDataManager save = SaveDataManager.Instance;
        Assert.Equal(400, save.Money);
        Assert.True(save.FindJsonGloveInfo(1002).IsOwn);
        // Buying does not equip: the boxer keeps glove 1001 until BtnSelect is pressed.
        Assert.Equal(1001, save.CurBoxerInfo.GloveId);
        Play.Click(leather + "/BtnSelect");
        Assert.Equal(1002, save.CurBoxerInfo.GloveId);
        // With the new gloves on, the basic pair offers its BtnSelect again.
        Assert.True(MenuSetup.Shown(MenuSetup.Item("Basic Gloves") + "/BtnSelect"));
    }

    [Fact]
    public void ShortsShopPreviewsBuysAndEquipsOnTheCurrentBoxer()
    {
        OpenShop(900, "BtnShort");
        string red = MenuSetup.Item("Red Shorts");
        string vitality = MenuSetup.Text(Info + "Vitality/Txt_Value");
        Play.Click(red + "/BtnChoose");
        Assert.Equal("Red Shorts", MenuSetup.Text(Info + "TxtName"));
        Assert.NotEqual(vitality, MenuSetup.Text(Info + "Vitality/Txt_Value"));

        Play.Click(red + "/BtnBuy");
        SaveDataManager save = SaveDataManager.Instance;
        // The cost comes from the shorts content table, taken from the 1200 total.
        Assert.Equal(1200 - ContentManager.Instance.DicShortsContents[1002].Cost, save.Money);
        Assert.True(save.FindJsonShortInfo(1002).IsOwn);
        Play.Click(red + "/BtnSelect");
        Assert.Equal(1002, save.CurBoxerInfo.ShortId);
        Assert.True(MenuSetup.Shown(MenuSetup.Item("Basic Shorts") + "/BtnSelect"));
    }

    /// <summary>The menu with extra coins added to the club's 300, then the shop on its boxer tab or on tab.</summary>
    private static void OpenShop(int extraMoney, string tab)
    {
        MenuSetup.Menu(extraMoney);
        Play.Click("UIRoot/MainMenuDialog/BattleSubDialog/BtnStore");
        // A null tab leaves the shop on the boxer tab it opens on.
        if (tab != null)
            Play.Click("UIRoot/MainMenuDialog/InfoSubDialog/" + tab);
    }
}
