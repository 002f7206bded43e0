/*
 * Shows the championship bracket before a match. Each show first bumps the tournament entry count.
 * It then either generates fresh opponent data (when the rival flag is unset) or reloads the saved
 * JSON file, and labels the current round. Next it clears all lines and seats, fills seat 1 with
 * the player's club and the remaining seats from the data, and records the club with the most wins
 * as the next enemy. Each TournamentPlayerInfo maps a seat to an ordered list of line ids and
 * lights one line per win through MatchInfoDialog.ShowLine. After a two-second delay MatchDialog
 * opens, and its AfterShow sets the rival flag, so later shows reload the file instead of
 * regenerating it.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System;

public class MatchInfoDialog : BaseDialog<MatchInfoDialog>
{
    /// <summary>
    /// JSON file under Application.persistentDataPath that holds every opponent's club id, win
    /// count and seat. CreateChampionShipClubInfo writes it, and ReadJsonInfo reads it back.
    /// </summary>
    public static string PATH_SAVE = Application.persistentDataPath + "/ChampionshipInfo.Json";
    private Text _txtChampionShipStage;
    private Animation _anim;
    private const string ANIM_NAME_IN = "UI_MatchInfo_In";//动画名字

    /// <summary>
    /// Current championship round, labelled for values 0 to 3. The same value is passed as the
    /// player's own win count when seat 1 is drawn.
    /// </summary>
    private int ChampionshipNum { get { return PlayerPrefsTools.ChampionshipNum; } }
    private bool ChampionshipRivalHadShow { get { return PlayerPrefsTools.ChampionshipRivalHadShow; } }

    /// <summary>
    /// Bracket line objects keyed 1 to 25. These ids are the ones listed in each
    /// TournamentPlayerInfo's line array.
    /// </summary>
    private Dictionary<int, Transform> _dicLine = new Dictionary<int, Transform>();
    private Dictionary<int, TournamentPlayerInfo> _dicTournamentPlayerInfo = new Dictionary<int, TournamentPlayerInfo>();

    public override void Init()
    {
        base.Init();
        _anim = PanelTran.GetComponent<Animation>();
        //文本
        _txtChampionShipStage = PanelTran.Find("TxtStage").GetComponent<Text>();
        //线的数组
        _dicLine.Add(1, PanelTran.Find("MatchInfo/one001"));
        // Both dictionaries are filled with Add, so Init must run only once per instance; a second
        // call throws on the first duplicate key.
        _dicLine.Add(2, PanelTran.Find("MatchInfo/two002"));
        _dicLine.Add(3, PanelTran.Find("MatchInfo/three003"));
        _dicLine.Add(4, PanelTran.Find("MatchInfo/four004"));
        _dicLine.Add(5, PanelTran.Find("MatchInfo/five005"));
        _dicLine.Add(6, PanelTran.Find("MatchInfo/six006"));
        _dicLine.Add(7, PanelTran.Find("MatchInfo/seven007"));
        _dicLine.Add(8, PanelTran.Find("MatchInfo/eight008"));
        _dicLine.Add(9, PanelTran.Find("MatchInfo/nine009"));
        _dicLine.Add(10, PanelTran.Find("MatchInfo/ten010"));
        _dicLine.Add(11, PanelTran.Find("MatchInfo/eleven011"));
        _dicLine.Add(12, PanelTran.Find("MatchInfo/oneR012"));
        _dicLine.Add(13, PanelTran.Find("MatchInfo/twoR013"));
        _dicLine.Add(14, PanelTran.Find("MatchInfo/threeR014"));
        _dicLine.Add(15, PanelTran.Find("MatchInfo/fourR015"));
        _dicLine.Add(16, PanelTran.Find("MatchInfo/fiveR016"));
        _dicLine.Add(17, PanelTran.Find("MatchInfo/sixR017"));
        _dicLine.Add(18, PanelTran.Find("MatchInfo/sevenR018"));
        _dicLine.Add(19, PanelTran.Find("MatchInfo/eightR019"));
        _dicLine.Add(20, PanelTran.Find("MatchInfo/nineR020"));
        _dicLine.Add(21, PanelTran.Find("MatchInfo/tenR021"));
        _dicLine.Add(22, PanelTran.Find("MatchInfo/elevenR022"));
        _dicLine.Add(23, PanelTran.Find("MatchInfo/twelveR023"));
        _dicLine.Add(24, PanelTran.Find("MatchInfo/thireenR024"));
        _dicLine.Add(25, PanelTran.Find("MatchInfo/fourteenR025"));
        //对手信息
        TournamentPlayerInfo info1 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo1").gameObject, new int[] { 1, 2, 3 });
        // Seat 2 passes no ids, so params gives it an empty line array.
        TournamentPlayerInfo info2 = new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo2").gameObject);
        TournamentPlayerInfo info3 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo3").gameObject, new int[] { 4 });
        TournamentPlayerInfo info4 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo4").gameObject, new int[] { 5 });
        TournamentPlayerInfo info5 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo5").gameObject, new int[] { 6, 7 });
        TournamentPlayerInfo info6 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo6").gameObject, new int[] { 8, 7 });
        TournamentPlayerInfo info7 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo7").gameObject, new int[] { 9, 10 });
        TournamentPlayerInfo info8 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo8").gameObject, new int[] { 11, 10 });
        TournamentPlayerInfo info9 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo9").gameObject, new int[] { 12, 13, 14 });
        TournamentPlayerInfo info10 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo10").gameObject, new int[] { 15, 13, 14 });
        TournamentPlayerInfo info11 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo11").gameObject, new int[] { 16, 17, 14 });
        TournamentPlayerInfo info12 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo12").gameObject, new int[] { 18, 17, 14 });
        TournamentPlayerInfo info13 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo13").gameObject, new int[] { 19, 20, 21 });
        TournamentPlayerInfo info14 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo14").gameObject, new int[] { 22, 20, 21 });
        TournamentPlayerInfo info15 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo15").gameObject, new int[] { 23, 24, 21 });
        TournamentPlayerInfo info16 =new TournamentPlayerInfo(PanelTran.Find("PlayerInfo/PlayerInfo16").gameObject, new int[] { 25, 24, 21 });
        // Keys are the seat codes stored in TournamentClubinfoData.SeatCode, which AfterShow uses
        // to find the seat to fill.
        _dicTournamentPlayerInfo.Add(1, info1);
        _dicTournamentPlayerInfo.Add(2, info2);
        _dicTournamentPlayerInfo.Add(3, info3);
        _dicTournamentPlayerInfo.Add(4, info4);
        _dicTournamentPlayerInfo.Add(5, info5);
        _dicTournamentPlayerInfo.Add(6, info6);
        _dicTournamentPlayerInfo.Add(7, info7);
        _dicTournamentPlayerInfo.Add(8, info8);
        _dicTournamentPlayerInfo.Add(9, info9);
        _dicTournamentPlayerInfo.Add(10, info10);
        _dicTournamentPlayerInfo.Add(11, info11);
        _dicTournamentPlayerInfo.Add(12, info12);
        _dicTournamentPlayerInfo.Add(13, info13);
        _dicTournamentPlayerInfo.Add(14, info14);
        _dicTournamentPlayerInfo.Add(15, info15);
        _dicTournamentPlayerInfo.Add(16, info16);
    }

    public override void AfterShow()
    {
        base.AfterShow();

        //记录进入冠军赛的场次（当前场次将是玩家进入冠军赛的第几场，已赛几场）
        PlayerPrefsTools.SetTournamentNum(PlayerPrefsTools.InTournamentNum + 1);

        _anim.Play(ANIM_NAME_IN);

        JsonTournamentClubinfosData playerClubJsonData;
        // The rival flag is set in MatchDialog.AfterShow, so only a show with the flag cleared
        // creates and saves new opponents. Shows after that replay the saved file unchanged.
        if (!ChampionshipRivalHadShow)
        {
            playerClubJsonData = CreateChampionShipClubInfo();
        }
        else
        {
            playerClubJsonData = ReadJsonInfo();
        }

        //冠军赛场次
        if (ChampionshipNum == 0)
        {
            // Rounds 0 to 3 each pick a label; any other value leaves the text from the previous
            // show.
            _txtChampionShipStage.text = LanguageManager.Instance.GetValue(1027002);
        }
        else if (ChampionshipNum == 1)
        {
            _txtChampionShipStage.text = LanguageManager.Instance.GetValue(1027003);
        }
        else if (ChampionshipNum == 2)
        {
            _txtChampionShipStage.text = LanguageManager.Instance.GetValue(1027004);
        }
        else if (ChampionshipNum == 3)
        {
            _txtChampionShipStage.text = LanguageManager.Instance.GetValue(1027005);
        }

        // Clearing must come before filling, because lines and seat visuals from an earlier show
        // would otherwise stay visible.
        HideAllLine();
        ResetTournamentClubinfoShow();

        //玩家俱乐部信息
        _dicTournamentPlayerInfo[1].ShowInfo(SaveDataManager.Instance.CurClubColorPath, SaveDataManager.Instance.CurClubLogoIconPath, SaveDataManager.Instance.CurClubName, ChampionshipNum);

        // The enemy is the club with the most wins in the data, and the first such club on ties.
        // It is handed to SaveDataManager before the seats are drawn.
        int enemyClubId = playerClubJsonData.GetEnemyClubId();//对手的俱乐部id
        //保存对手信息（随机对手信息）
        SaveDataManager.Instance.RandomNewEnemy(enemyClubId);

        // Each entry's SeatCode must be a key from 1 to 16, or the indexer throws
        // KeyNotFoundException. An entry with seat 1 would overwrite the player's club.
        for (int i = 0; i < playerClubJsonData.InfosData.Length; i++)
        {
            _dicTournamentPlayerInfo[playerClubJsonData.InfosData[i].SeatCode].ShowInfo(playerClubJsonData.InfosData[i]);
        }

        UITimerManager.Instance.AddDelayInvoke(2, Wait);//等2秒再显示匹配弹窗
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Update()
    {
        base.Update();

    }

    /// <summary>
    /// Runs from the two-second delay scheduled in AfterShow and puts MatchDialog on top of this
    /// dialog.
    /// </summary>
    private void Wait()
    {
        MatchDialog.Instance.Show();
        MatchDialog.Instance.SetHierarchy(true);
    }

    //显示某一条线
    public void ShowLine(int lineId)
    {
        Transform lineTrans;
        // Ids without a line are ignored through TryGetValue rather than throwing.
        if (_dicLine.TryGetValue(lineId, out lineTrans))
        {
            lineTrans.gameObject.SetActive(true);
        }
    }

    private JsonTournamentClubinfosData ReadJsonInfo()
    {
        return JsonManager.ReadFromJosn<JsonTournamentClubinfosData>(PATH_SAVE);
    }

    private void SaveJsonInfo(JsonTournamentClubinfosData infosData)
    {
        JsonManager.SaveToJson<JsonTournamentClubinfosData>(infosData, PATH_SAVE);
    }

    /// <summary>
    /// 随机胜利的俱乐部信息
    /// </summary>
    /// <param name="seatList"></param>
    /// <returns></returns>
    private int RandomWinSeatCode(List<int> seatList)
    {
        // Random.Range with int arguments excludes the maximum, so the index runs from 0 to
        // Count-1. An empty list is rejected first because no index would be valid.
        if (seatList.Count <= 0)
        {
            throw new Exception("座位列表为空！！请检查！");
        }

        int winIndex = UnityEngine.Random.Range(0, seatList.Count);
        return seatList[winIndex];
    }

    /// <summary>
    /// 隐藏所有线条
    /// </summary>
    private void HideAllLine()
    {
        foreach (KeyValuePair<int, Transform> pair in _dicLine)
        {
            pair.Value.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 重置冠军赛显示信息
    /// </summary>
    private void ResetTournamentClubinfoShow()
    {
        foreach (KeyValuePair<int, TournamentPlayerInfo> pair in _dicTournamentPlayerInfo)
        {
            pair.Value.ResetShow();
        }
    }

    /// <summary>
    /// Collects the club ids from a list of entries, matching what
    /// JsonTournamentClubinfosData.GetIgnoreClubList does for the saved array.
    /// </summary>
    private List<int> GetIgnoreClubList(List<TournamentClubinfoData> listData)
    {
        List<int> ignoreClubList = new List<int>();
        for (int i = 0; i < listData.Count; i++)
        {
            ignoreClubList.Add(listData[i].ClubId);
        }

        return ignoreClubList;
    }

    /// <summary>
    /// Builds the opponent list for the current round. From round 1 onward, it starts from the
    /// saved entries and excludes their clubs, then draws one new club per config row, so the file
    /// grows each round. For example, if round 0 had 3 config rows and round 1 had 2, the file
    /// would hold 3 entries after round 0 and 5 after round 1. The result is saved and returned.
    /// </summary>
    private JsonTournamentClubinfosData CreateChampionShipClubInfo()
    {
        JsonTournamentClubinfosData jsonData;
        List<TournamentClubinfoData> dataList = new List<TournamentClubinfoData>();
        TournamentClubinfoData clubinfo;
        List<int> ignoreClubList = new List<int>();
        List<int> randomClubIdList;
        int maxWinTimesClubId = -1;

        //目前使用存文件的方式保存对手的输赢状况
        //从冠军赛第二场开始，读文件，然后再在随机新的俱乐部
        //然后重新写入文件
        if (ChampionshipNum != 0)
        {
            jsonData = ReadJsonInfo();
            dataList = jsonData.GetInfoDataList();

            ignoreClubList = jsonData.GetIgnoreClubList();
        }

        List<RandomChampionShipClubConfig> configList = RandomChampionShipClubConfig.GetConfig(ChampionshipNum);
        // Requests as many clubs as there are config rows, skipping clubs already in the bracket.
        randomClubIdList = SaveDataManager.Instance.RandomEnemyClub(configList.Count, true, ignoreClubList);


        int winTimesCount = 0;
        for (int i = 0; i < configList.Count; i++)
        {
            // Each picked club is removed from the pool, so no club appears twice within one call.
            int randomClubId = UtilsTools.RandomObjectFormList(randomClubIdList);
            randomClubIdList.Remove(randomClubId);
            clubinfo = new TournamentClubinfoData(randomClubId, configList[i]);

            //记录赢的次数最多的俱乐部，将作为对手的信息
            if (winTimesCount < configList[i].WinTimes)
            {
                maxWinTimesClubId = randomClubId;
            }
            dataList.Add(clubinfo);
        }

        // The merged list replaces the whole file, so it holds the entries of every round so far.
        jsonData = new JsonTournamentClubinfosData(dataList);
        SaveJsonInfo(jsonData);
        return jsonData;
    }
}

/// <summary>
/// Binds one bracket seat's flag, logo and name widgets to an ordered list of line ids, one line
/// per win.
/// </summary>
public class TournamentPlayerInfo
{
    private const string ICON_DEFAULT_CLUB = "UISprites/Icon_Club_Flag_Logo";
    private const string ICON_DEFAULT_CLUB_BOTTOM = "UISprites/Icon_Club_Flag_Bottom_8";

    public GameObject Obj;
    public Image IconClubColor;
    public Image IconClubLogo;
    public Text ClubName;
    /// <summary>
    /// The constructor overwrites this with its params array, so the length is the seat's own line
    /// count, not 4.
    /// </summary>
    public int[] LineIdArray = new int[4];

    public TournamentPlayerInfo(GameObject root, params int[] linesID)
    {
        Obj = root;
        IconClubColor = root.transform.Find("IconClubFlag").GetComponent<Image>();
        IconClubLogo = root.transform.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
        ClubName = root.transform.Find("TxtName").GetComponent<Text>();
        LineIdArray = linesID;
    }
    /// <summary>
    /// Loads the club's sprites and localized name through UtilsTools.FindClubContent, then lights
    /// the first WinTimes lines. A WinTimes of 0 lights none.
    /// </summary>
    public void ShowInfo(TournamentClubinfoData data)
    {
        IconClubColor.gameObject.SetActive(true);
        ClubContent clubContent = UtilsTools.FindClubContent(data.ClubId);
        IconClubColor.sprite = UITools.LoadSprite(clubContent.BottomColorPath);
        IconClubLogo.sprite = UITools.LoadSprite(clubContent.LogoIconPath);
        ClubName.text = LanguageManager.Instance.GetValue(clubContent.NameId);

        for (int i = 0; i < data.WinTimes; i++)
        {
            MatchInfoDialog.Instance.ShowLine(LineIdArray[i]);
        }
    }

    /// <summary>
    /// Draws the player's own seat from values passed in directly, lighting the first winTimes
    /// lines.
    /// </summary>
    public void ShowInfo(string clubColor, string clubLogo, string clubName, int winTimes)
    {
        IconClubColor.gameObject.SetActive(true);
        IconClubColor.sprite = UITools.LoadSprite(clubColor);
        IconClubLogo.sprite = UITools.LoadSprite(clubLogo);
        ClubName.text = clubName;

        for (int i = 0; i < winTimes; i++)
        {
            MatchInfoDialog.Instance.ShowLine(LineIdArray[i]);
        }
    }

    /// <summary>
    /// Restores the default flag sprites and the placeholder name. It does not change whether the
    /// flag object is active; ShowInfo is what activates it.
    /// </summary>
    public void ResetShow()
    {
        IconClubColor.sprite = UITools.LoadSprite(ICON_DEFAULT_CLUB_BOTTOM);
        IconClubLogo.sprite = UITools.LoadSprite(ICON_DEFAULT_CLUB);
        ClubName.text = LanguageManager.Instance.GetValue(1027001);
    }
}

/// <summary>
/// One bracket entry as stored in the JSON file: club, win count and seat.
/// </summary>
[Serializable]
public class TournamentClubinfoData
{
    //俱乐部
    public int ClubId;
    //对战的胜场
    public int WinTimes;
    //座位号
    public int SeatCode;

    public TournamentClubinfoData() { }

    public TournamentClubinfoData(int clubId, int winTimes, int seatCode)
    {
        SetData(clubId, winTimes, seatCode);
    }

    public TournamentClubinfoData(int clubId, RandomChampionShipClubConfig config)
    {
        SetData(clubId, config.WinTimes, config.SeatCode);
    }
    public void SetData(int clubId, int winTimes, int seatCode)
    {
        ClubId = clubId;
        WinTimes = winTimes;
        SeatCode = seatCode;
    }
}

/// <summary>
/// Wraps the entries in an array for saving to and loading from the JSON file. Lists are copied
/// into the array on the way in and back out through GetInfoDataList.
/// </summary>
[Serializable]
public class JsonTournamentClubinfosData
{
    public TournamentClubinfoData[] InfosData;

    public JsonTournamentClubinfosData() { }

    public JsonTournamentClubinfosData(List<TournamentClubinfoData> dataList)
    {
        SetData(dataList);
    }

    public void SetData(List<TournamentClubinfoData> dataList)
    {
        // Copies the references one by one, so the array shares its entry objects with the list.
        InfosData = new TournamentClubinfoData[dataList.Count];
        for (int i = 0; i < dataList.Count; i++)
        {
            InfosData[i] = dataList[i];
        }
    }
    /// <summary>
    /// Returns the club ids of all saved entries, which CreateChampionShipClubInfo passes as the
    /// exclusion list for new draws.
    /// </summary>
    public List<int> GetIgnoreClubList()
    {
        List<int> ignoreClubList = new List<int>();
        for (int i = 0; i < InfosData.Length; i++)
        {
            ignoreClubList.Add(InfosData[i].ClubId);
        }

        return ignoreClubList;
    }

    public List<TournamentClubinfoData> GetInfoDataList()
    {
        List<TournamentClubinfoData> dataList = new List<TournamentClubinfoData>();
        dataList.AddRange(InfosData);
        return dataList;
    }

    /// <summary>
    /// Returns the club with the most wins, keeping the earliest on ties. For example, clubs
    /// {7,9,4} with wins {2,3,3} return 9. An empty array throws.
    /// </summary>
    public int GetEnemyClubId()
    {
        if (InfosData.Length <= 0)
        {
            throw new Exception("不存在对手信息！");
        }
        int maxWinClubId = InfosData[0].ClubId;
        int maxWinTimes = InfosData[0].WinTimes;
        for (int i = 0; i < InfosData.Length; i++)
        {
            if (maxWinTimes < InfosData[i].WinTimes)
            {
                maxWinClubId = InfosData[i].ClubId;
                maxWinTimes = InfosData[i].WinTimes;
            }
        }
        return maxWinClubId;
    }
}
