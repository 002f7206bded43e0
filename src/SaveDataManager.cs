/*
 * Keeps the whole persistent game state of a boxing-club game in one JsonSaveData object, loaded
 * from or created as a JSON file under the persistent data path. That object is exposed through a
 * lazily created singleton component that survives scene loads. Properties and linear Find lookups
 * return the stored objects themselves, so callers that change them change the save data, and many
 * mutating methods then call Save to rewrite the file. Changes to club level and to the highest
 * rank score are broadcast through events whose handlers, wired in Init, recompute unlock and
 * award flags. Enemy generation draws random opponents from config tables held by ContentManager,
 * and match settlement updates scores, experience, counters and analytics before saving. A few
 * counters and flags live in PlayerPrefs rather than in the JSON file.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.SocialPlatforms;
using UnityEngine;

public class SaveDataManager : MonoBehaviour {

    /// <summary>
    /// Full path of the JSON save file, built once when the static fields are initialised; Init,
    /// Read, Save and DeleteData all use it.
    /// </summary>
    public static string PATH_SAVE = Application.persistentDataPath + "/Save.Json";

    /// <summary>
    /// Parameterless callback type shared by the five events below; handlers read any new state
    /// from this manager because nothing is passed to them.
    /// </summary>
    public delegate void EventHandle();
    /// <summary>
    /// Raised through InvokeOnRefreshHighestRankEvent, which UpdateHighestRankScore calls only when
    /// the stored highest rank score rises; EventSubion attaches RefreshRankScoreAwardState to it.
    /// </summary>
    public event EventHandle OnRefreshHighestRankEvent;
    /// <summary>
    /// Raised through InvokeOnCulbLvChangeEvent; EventSubion attaches the boxer, glove and short
    /// unlock refreshes to it, and they run in that order.
    /// </summary>
    public event EventHandle OnCulbLvChangeEvent;
    /// <summary>
    /// Raised by Additem and CutItem after the count of item 1002 (Energy) has changed, before the
    /// save is written.
    /// </summary>
    public event EventHandle OnEneryRefreshEvent;
    /// <summary>
    /// Raised by Additem and CutItem after the count of item 1001 (Money) has changed.
    /// </summary>
    public event EventHandle OnMoneyRefreshEvent;
    /// <summary>
    /// Raised by ActivateVip after the VIP flag is set and the VIP boxers are owned, and before the
    /// main menu shows the VIP state.
    /// </summary>
    public event EventHandle OnVipActivateEvent;

    /// <summary>
    /// Created on the first access to Instance; DestroyInstacne sets it back to null, so the next
    /// access builds a new manager and loads the save again.
    /// </summary>
    private static SaveDataManager _instance = null;
    /// <summary>
    /// Guard object for the double-checked creation in Instance.
    /// </summary>
    private static readonly object _lock = new object();
    //存档类
    private JsonSaveData _jsonSaveData;

    public List<int> _listClub = new List<int>();

    /// <summary>
    /// 单例
    /// </summary>
    public static SaveDataManager Instance
    {
        // Creates the manager on first use: a new GameObject kept across scene loads by
        // DontDestroyOnLoad, the component added to it, and Init run to load or create the save.
        // The field is assigned before Init runs, so Init works on the instance that callers will
        // receive.
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    // Checked a second time inside the lock so that two callers who both saw null
                    // do not each build a manager.
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("(Singleton)SaveDataManager");
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<SaveDataManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// 获取昨天的日期
    /// </summary>
    public DateTime Yesterday{
        get{
            // Local time exactly one day back. FirstCreateSaveData and CreateClub store its date
            // as the last daily award day, so IsSameDayAwardDay reports false right after either
            // of them runs.
            return DateTime.Now.AddDays(-1); 
        }
    }

    /// <summary>
    /// Josn保存数据
    /// </summary>
    public JsonSaveData Data
    {
        // Returns the save object held by this manager; changes made through it reach the file
        // only when some method later calls Save.
        get { return _jsonSaveData; }
    }

    #region 基本信息 
    //俱乐部是否已经创建
    public bool IsCreatedClub
    {
        // False on a newly created save; within this class only CreateClub sets it to true.
        get { return _jsonSaveData.IsCreateClub; }
    }

    //当前俱乐部的名字
    public string CurClubName
    {
        get { return _jsonSaveData.ClubName;}
    }

    //当前俱乐部LOGO Icon 的加载路径   这里只返回了Icon的加载路径
    public string CurClubLogoIconPath 
    {
        get { return _jsonSaveData.ClubLogoIconPath; }
    }

    //当前俱乐部Color Icon 的 加载路径
    public string CurClubColorPath
    {
        get { return _jsonSaveData.ClubColorPath; }
    }

    //当前俱乐部等级
    public int CurClubLv
    {
        // The setter changes memory only and raises no event, so unlock states are refreshed only
        // when InvokeOnCulbLvChangeEvent is called, and the file changes only on a later Save.
        get { return _jsonSaveData.ClubLv; }
        set { _jsonSaveData.ClubLv = value; }
    }

    //当前俱乐部经验
    public int CurClubExp
    {
        get { return _jsonSaveData.ClubExp;}
        set { _jsonSaveData.ClubExp = value; }
    }

    //当前俱乐部积分
    public int CurClubScore
    {
        // Setting the score does not touch HighestRankScore; the record moves only through
        // UpdateHighestRankScore.
        get { return _jsonSaveData.ClubScore; } 
        set { _jsonSaveData.ClubScore = value; }
    }

    //最大的俱乐部等级
    public int MaxClubLv
    {
        // Largest Level found in the club experience table when the save was first created; later
        // loads read the stored value and do not recompute it.
        get { return _jsonSaveData.MaxClubLv; }
    }

    //是否为最大的俱乐部等级
    public bool IsMaxClubLv
    {
        // True once ClubLv equals the stored maximum. For a table with levels 1 to 20, MaxClubLv
        // is 20 and this is true only at level 20.
        get { return _jsonSaveData.MaxClubLv == _jsonSaveData.ClubLv; }
    }

    //当前升级经验
    public int CurUpClubExp
    {
        // Experience needed to leave the current level, taken from the club experience table
        // through GetClubUpLvExp; it throws when the table has no row for the current level.
        get { return GetClubUpLvExp(_jsonSaveData.ClubLv); }
    }

    //当前拳手Id
    public int CurBoxerId
    {
        get
        {
            return _jsonSaveData.CurBoxerId;
        }
    }

    //当前解锁拳手的名字
    public string CurBoxerName
    {
        // Resolved on every read through CurBoxerInfo, which scans the boxer array and throws when
        // CurBoxerId is not in it.
        get { return CurBoxerInfo.Name; }
    }

    //当前解锁拳手的中文名
    public string CurBoxerCnName
    {
        get { return CurBoxerInfo.CnName; }
    }

    //当前敌人的名字
    public string CurEnemyName
    {
        get
        {
            return _jsonSaveData.EnemyName;
        }
    }

    //当前敌人的拳手Id
    public int CurEnemyBoxerId
    {
        get
        {
            return _jsonSaveData.CurEnemyBoxerId;
        }
    }

    //当前敌人的拳套Id
    public int CurEnemyGloveId
    {
        get
        {
            return _jsonSaveData.EnemyGloveId;
        }
    }

    //当前敌人的短裤Id
    public int CurEnemyShortId
    {
        get
        {
            return _jsonSaveData.EnemyShortId;
        }
    }

    //当前电脑人的俱乐部信息
    public JsonEnemyClubInfo CurEnemyClubInfo
    {
        get
        {
            // Looks up the stored entry whose id matches EnemyClubId, which RandomEnemyClub or
            // RandomNewEnemy(int) sets; it throws when no stored enemy club has that id.
            return FindJsonEnemyClubInfo(_jsonSaveData.EnemyClubId);
        }
    }

    //当前敌人Ai配置表Id
    public int CurEnemyAiConfigId
    {
        // Id of the EnemyAi config row chosen by CreateNormalEnemyAI or CreateGuideEnemyAI while a
        // new enemy is generated.
        get { return _jsonSaveData.EnemyAiConfigId; }
    }

    //敌人生命
    public int EnemyVit
    {
        // This and the three stats below are rolled by RandomSetEnemyProperty when a new enemy is
        // generated and are only read here.
        get { return _jsonSaveData.EnemyVit; }
    }

    //敌人力量
    public int EnemyStr
    {
        get { return _jsonSaveData.EnemyStr; }
    }

    //敌人耐力
    public int EnemySta
    {
        get { return _jsonSaveData.EnemySta; }
    }

    //敌人速度
    public int EnemySpe
    {
        get { return _jsonSaveData.EnemySpe; }
    }

    #endregion

    #region 玩家货币
    //金币
    public int Money
    {
        // Money is the Count of the stored item whose id is 1001; the read throws if the item list
        // lacks that id.
        get { return FindJsonItemInfo(1001).Count; }
    }

    //体力
    public int Energy
    {
        // Energy is the Count of item 1002, the same id that AddEnergy, CutEnery and
        // RecoveryEnergy change.
        get { return FindJsonItemInfo(1002).Count; }
    }
    #endregion

    #region Boxer

    //当前拳手基本信息
    public JsonBoxerInfo CurBoxerInfo
    {
        // Found by a linear search on every access. The result is the element stored in the save
        // array, so writes through it, such as TotalCount++ during settlement, change the save
        // data and are written on the next Save.
        get { return FindJsonBoxerInfo(CurBoxerId); }
    }

    //拳手基本信息列表
    public JsonBoxerInfo[] BoxersInfo
    {
        get { return _jsonSaveData.BoxerInfo; }
    }

    #endregion

    #region Glove
    public JsonGloveInfo[] GloveInfos
    {
        get { return _jsonSaveData.GlovesInfo; }
    }
    #endregion

    #region Shorts
    public JsonShortInfo[] ShortInfos
    {
        get { return _jsonSaveData.ShortsInfo; }
    }
    #endregion

    #region EnemyClubsInfo
    public JsonEnemyClubInfo[] EnemyClubInfos
    {
        get { return _jsonSaveData.EnemyClubInfo; }
    }
    #endregion

    
    #region 俱乐部基本数据

    //总俱乐部战胜次数
    public int TotalWinCount
    {
        get
        {
            int winTotal = 0;
            // Adds WinCount over every stored boxer, and an empty array gives 0.
            // GetClubWinAndTotalCount produces this total and TotalCompetitionCount in a single
            // pass.
            for (int i = 0; i < BoxersInfo.Length; i++)
            {
                winTotal += BoxersInfo[i].WinCount;
            }
            return winTotal;
        }
    }

    public int TotalCompetitionCount
    {
        get
        {
            // Adds TotalCount over every stored boxer, and an empty array gives 0.
            int total = 0;
            for (int i = 0; i < BoxersInfo.Length; i++)
            {
                total += BoxersInfo[i].TotalCount;
            }
            return total;
        }
    }
    //当前俱乐部明星选手
    public JsonBoxerInfo StarBoxerInfo
    {
        get {
            // Copies the boxers into a new list so that sorting does not reorder the saved array,
            // sorts the copy with JsonBoxerInfo.WinRateCompare and returns the first element; with
            // no boxers it throws instead.
            List<JsonBoxerInfo> tempBoxerInfo=new List<JsonBoxerInfo>();
            tempBoxerInfo.AddRange(_jsonSaveData.BoxerInfo);
            tempBoxerInfo.Sort(new JsonBoxerInfo.WinRateCompare());
            if (tempBoxerInfo.Count>0)
            {
                return tempBoxerInfo[0];
            }
            else
            {
                throw new Exception("拳手为空！");
            }
        }
    }
    #endregion

    #region Rank
    //得到Json存档数据 
    public JsonSaveData JsonSaveData
    {
        // Returns the same object as Data.
        get { return _jsonSaveData; }
    }

    //游戏开始之前会初始化最高记录的排位分数
    public int HighestRankScore
    {
        get
        {
            // Set equal to the initial club score on a new save; within this class it changes
            // afterwards only by rising in UpdateHighestRankScore.
            return _jsonSaveData.HighestRankScore;
        }
    }

    //排位奖励获得配置
    public JsonRankScoreAwardInfo[] RankScoreAwardInfos
    {
        get { return _jsonSaveData.RankScoreAwardInfos; }
    }

    #endregion

    #region Buy
    //体力是否已满
    public bool IsFullEnergy
    {
        get
        {
            // Compares against GameConfig.MAX_ENERGY, the same bound RecoveryEnergy uses to stop
            // topping up.
            return Energy >= GameConfig.MAX_ENERGY;
        }
    }

    //等于Vip独有
    public bool IsVip
    {
        get { return _jsonSaveData.IsVip; }
    }

    //是否购买了西域幽魂包
    public int IsHasBuyZombieBag
    {
        get
        {   
            // Kept in PlayerPrefs under IsHasZombie rather than in the JSON file, so DeleteData
            // leaves it alone. It reads 1 after SetHasBuyZombiie and 0 while the key is absent.
            return PlayerPrefs.GetInt("IsHasZombie",0);
        }
    }

    public void SetHasBuyZombiie()
    {
        // Sets the flag and flushes PlayerPrefs at once, independent of the JSON Save.
        PlayerPrefs.SetInt("IsHasZombie", 1);
        PlayerPrefs.Save();
    }
    
    //超级礼包或者超值礼包
    public bool HasSuperPackageOrNoAdv
    {
        get { return _jsonSaveData.HasSuperPackageOrNoAdv; }
    }

    /// <summary>
    /// 去除广告
    /// </summary>
    public bool HasNoadv
    {
        get { return _jsonSaveData.HasNoadv; }
    }

    public void AddRewardDoubleTime() 
    {
        // Changes memory only; the new count reaches the file when something later calls Save.
        _jsonSaveData.RewardDoubleTime++;
    }

    public void ResetRewardDoubleTime() 
    {
        _jsonSaveData.RewardDoubleTime = 0;
    }

    public int RewardDoubleTime
    {
        get { return _jsonSaveData.RewardDoubleTime; }
    }
    #endregion

    #region 离线奖励次数
    public void AddAlieveTime() 
    {
        // Reads the PlayerPrefs counter (0 when the key is absent), adds one, writes it back and
        // flushes at once; ReseAlieveTime puts it back to 0.
        int alieveTime = PlayerPrefs.GetInt("AlieveTime",0);
        alieveTime++;
        PlayerPrefs.SetInt("AlieveTime",alieveTime);
        PlayerPrefs.Save();
    }

    public int AlieveTime 
    {
        get 
        {
            return PlayerPrefs.GetInt("AlieveTime",0);
        }
    }

    public void ReseAlieveTime() 
    {
        PlayerPrefs.SetInt("AlieveTime",0);
        PlayerPrefs.Save();
    }
    #endregion

    #region 免费送金币
    public void AddFreeGoldTime() 
    {
        // Same counter pattern as AddAlieveTime, kept under its own PlayerPrefs key and reset by
        // ReseFreeGoldTime.
        int freeGoldTime = PlayerPrefs.GetInt("FreeGoldTime",0);
        freeGoldTime++;
        PlayerPrefs.SetInt("FreeGoldTime",freeGoldTime);
        PlayerPrefs.Save();
    }

    public int FreeGoldTime 
    {
        get 
        {
            return PlayerPrefs.GetInt("FreeGoldTime",0);
        }
    }

    public void ReseFreeGoldTime() 
    {
        PlayerPrefs.SetInt("FreeGoldTime",0);
        PlayerPrefs.Save();
    }
    #endregion

    public DateTime LastDayVipShowRecordDate
    {
        get
        {
            // Builds a date from the three stored parts, and the DateTime constructor throws if
            // they do not form a valid date. New saves and CreateClub fill these parts with
            // today's date.
            return new DateTime(_jsonSaveData.DayVipShowRecordYear, _jsonSaveData.DayVipShowRecordMonth, _jsonSaveData.DayVipShowRecordDay);
        }
    }

    /// <summary>
    /// 上次每日奖励领取的日子
    /// </summary>
    public DateTime LastDayAwardRecordDate
    {
        get
        {
            // Seeded with yesterday on a new save and in CreateClub; RefreshDayAwardRecordTime
            // sets it to today.
            return new DateTime(_jsonSaveData.DayAwardRecordYear, _jsonSaveData.DayAwardRecordMonth, _jsonSaveData.DayAwardRecordDay);
        }
    }

    public DateTime LastVideoAdAwardMoneyRecordDate
    {
        get
        {
            // Seeded with the parts of DateTime.MinValue (year 1, January 1), so before the first
            // refresh it never matches today's date.
            return new DateTime(_jsonSaveData.VideoAdAwardMoneyRecordYear, _jsonSaveData.VideoAdAwardMoneyRecordMonth, _jsonSaveData.VideoAdAwardMoneyRecordDay);
        }
    }

    public DateTime LastVideoAdAwardEnergyRecordDate
    {
        get
        {
            return new DateTime(_jsonSaveData.VideoAdAwardEnergyRecordYear, _jsonSaveData.VideoAdAwardEnergyRecordMonth, _jsonSaveData.VideoAdAwardEnergyRecordDay);
        }
    }

    public DateTime LastRewardDoubleDate 
    {
          get
        {
            // Paired with RefreshRewardDoubleRecordTime, which stamps it, and
            // IsSameDayRewardDouble, which tests it.
            return new DateTime(_jsonSaveData.RewardDoubleRecordYear, _jsonSaveData.RewardDoubleRecordMonth, _jsonSaveData.RewardDoubleRecordDay);
        }
    }

    public DateTime LastAlieveDayDate 
    {
          get
        {
            // Paired with RefreshAlieveRecordTime, which stamps it, and IsSameDayTime, which tests
            // it.
            return new DateTime(_jsonSaveData.RewardAlieveDayYear, _jsonSaveData.RewardAlieveDayMonth, _jsonSaveData.RewardAlieveDayDay);
        }
    }

    public DateTime LastShowIntCloseClub
    {
          get
        {
            // Paired with RefreshCloseClubShowInt, which stamps it, and IsSameDayCloseClubInfo,
            // which tests it; it is seeded with DateTime.MinValue like the others.
            return new DateTime(_jsonSaveData.CloseClubInfoRecordYear, _jsonSaveData.CloseClubInfoRecordMonth, _jsonSaveData.CloseClubInfoRecordDay);
        }
    }
    /// <summary>
    /// 当前的记录时间是否为今天
    /// </summary>
    public bool IsSameDayVipShowDay
    {
        // Compares the calendar day in local time and ignores the time of day. A record made late
        // one evening and a check just after midnight give false, while any two moments of the
        // same day give true. Each IsSameDay property below applies the same test to its own
        // stored date.
        get
        {
            if (LastDayVipShowRecordDate.Year == DateTime.Now.Year)
            {
                if (LastDayVipShowRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastDayVipShowRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// True once RefreshDayAwardRecordTime has run today; false right after a new save or
    /// CreateClub because the stored day is yesterday.
    /// </summary>
    public bool IsSameDayAwardDay
    {
        get
        {
            if (LastDayAwardRecordDate.Year == DateTime.Now.Year)
            {
                if (LastDayAwardRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastDayAwardRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// False until RefreshVideoAdAwardMoneyRecordTime runs, because the stored date starts at
    /// DateTime.MinValue.
    /// </summary>
    public bool IsSameDayVideoAdAwardMoney
    {
        get
        {
            if (LastVideoAdAwardMoneyRecordDate.Year == DateTime.Now.Year)
            {
                if (LastVideoAdAwardMoneyRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastVideoAdAwardMoneyRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// False until RefreshVideoAdAwardEnergyRecordTime runs, because the stored date starts at
    /// DateTime.MinValue.
    /// </summary>
    public bool IsSameDayVideoAdAwardEnergy
    {
        get
        {
            if (LastVideoAdAwardEnergyRecordDate.Year == DateTime.Now.Year)
            {
                if (LastVideoAdAwardEnergyRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastVideoAdAwardEnergyRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// False until RefreshRewardDoubleRecordTime runs on the current day.
    /// </summary>
    public bool IsSameDayRewardDouble
    {
        get
        {
            if (LastRewardDoubleDate.Year == DateTime.Now.Year)
            {
                if (LastRewardDoubleDate.Month == DateTime.Now.Month)
                {
                    if (LastRewardDoubleDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    
    /// <summary>
    /// Tests the date stamped by RefreshAlieveRecordTime.
    /// </summary>
    public bool IsSameDayTime
    {
        get
        {
            if (LastAlieveDayDate.Year == DateTime.Now.Year)
            {
                if (LastAlieveDayDate.Month == DateTime.Now.Month)
                {
                    if (LastAlieveDayDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Tests the date stamped by RefreshCloseClubShowInt.
    /// </summary>
    public bool IsSameDayCloseClubInfo
    {
        get
        {
            if (LastShowIntCloseClub.Year == DateTime.Now.Year)
            {
                if (LastShowIntCloseClub.Month == DateTime.Now.Month)
                {
                    if (LastShowIntCloseClub.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 构建
    /// </summary>
    public void Build()
    { 
         
    }

    /// <summary>
    /// 存档初始化
    /// </summary>
    public void Init()
    { 
        //事件订阅
        EventSubion();

        //判断存档是否存在
        if (File.Exists(PATH_SAVE))
        {
            //从文件中读取
            Read();
        }
        else
        {
            //第一次创建存档数据
            FirstCreateSaveData(); 
        }
    }

    /// <summary>
    /// 事件订阅
    /// </summary>
    private void EventSubion() 
    {
        
        //队伍等级事件订阅
        OnRefreshHighestRankEvent += RefreshRankScoreAwardState;
        //俱乐部等级事件订阅
        OnCulbLvChangeEvent       += RefreshAllBoxerUnlockState;
        // Multicast handlers run in subscription order, so boxer unlocks are updated before gloves
        // and shorts, and each handler calls Save on its own.
        OnCulbLvChangeEvent += RefreshAllGloveUnlockState;
        OnCulbLvChangeEvent += RefreshAllShortUnlockState; 
    }

    //调用排位分更新的事件
    public void InvokeOnRefreshHighestRankEvent()
    {
        // Null when nothing is subscribed. The subscribed RefreshRankScoreAwardState updates award
        // flags in memory and does not save them.
        if (OnRefreshHighestRankEvent != null)
        {
            OnRefreshHighestRankEvent();
        }
    }

    public void InvokeOnCulbLvChangeEvent()
    {
        // Runs the three unlock refreshes; each walks its whole array and calls Save, so one
        // invocation writes the file three times.
        if (OnCulbLvChangeEvent != null)
        {
            OnCulbLvChangeEvent();
        }
    }

    /// <summary>
    /// 第一次建立存档
    /// </summary>
    private void FirstCreateSaveData()
    {
        // Builds a complete default save from the config tables. Init calls it only when no save
        // file exists, and it ends by writing the file, so later launches take the Read path.
        _jsonSaveData = new JsonSaveData();
        //存档初始值设定

        //是否创建俱乐部为 false
        _jsonSaveData.IsCreateClub = false;

        //空的字符串
        _jsonSaveData.ClubName = string.Empty;
        _jsonSaveData.ClubColorPath = string.Empty;
        _jsonSaveData.ClubLogoIconPath = string.Empty;

        //初始俱乐部等级为1
        _jsonSaveData.ClubLv = ClubConfig.INITIAL_CLUB_LV;
        //初始俱乐部经验为0
        _jsonSaveData.ClubExp = ClubConfig.INITIAL_CLUB_EXP;
        //最大俱乐部等级为 0
        _jsonSaveData.MaxClubLv = 0;
        //初始俱乐部积分为 600
        _jsonSaveData.ClubScore = ClubConfig.INITIAL_CLUB_SCORE;
        //将最高分数初始化为600
        _jsonSaveData.HighestRankScore = _jsonSaveData.ClubScore;
        //默认创建拳手为1001
        _jsonSaveData.CurBoxerId = GameConfig.DEFAULT_BOXER;
        //当前敌人默认创建拳手为1001
        _jsonSaveData.CurEnemyBoxerId = 1001;
        // Purchase and popup flags start false; CreateClub later resets the first three of them
        // again.
        _jsonSaveData.IsVip = false;
        _jsonSaveData.IsBuyMobieBag = false;
        _jsonSaveData.HasSuperPackageOrNoAdv = false;
        _jsonSaveData.ShowOnePopUpDialog = false;
        _jsonSaveData.ShowInterstitialOneTimePerDay = false;

        // The VIP popup date starts at today, so IsSameDayVipShowDay is true on the first day.
        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;

        //初始化为昨天领取的时间
        _jsonSaveData.DayAwardRecordYear = Yesterday.Year;
        _jsonSaveData.DayAwardRecordMonth = Yesterday.Month;
        _jsonSaveData.DayAwardRecordDay = Yesterday.Day;

        // Each remaining daily record starts at the date of DateTime.MinValue, so its IsSameDay
        // check stays false until the matching Refresh method stamps today.
        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.MinValue.Day;

        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.MinValue.Day;

        _jsonSaveData.RewardDoubleRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.MinValue.Day;

        _jsonSaveData.RewardAlieveDayYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardAlieveDayMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardAlieveDayDay = DateTime.MinValue.Day;

        _jsonSaveData.CloseClubInfoRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.MinValue.Day;

        //创建物品信息
        ContentManager cm = ContentManager.Instance;

        //创建拳手基本数据信息
        #region 基本数据
        //创建拳手基本数据信息
        List<BoxerContent> boxerContents = cm.DataToList(cm.DicBoxerContents);
        //实例化长度为表格的长度
        _jsonSaveData.BoxerInfo = new JsonBoxerInfo[boxerContents.Count];
        //初始化拳手数据信息
        for (int i = 0; i < boxerContents.Count; ++i)
        {
            // One JsonBoxerInfo per row of the boxer table, in the order DataToList returns. The
            // id and both names are copied from the row, and every other field comes from the
            // constructor.
            _jsonSaveData.BoxerInfo[i] = new JsonBoxerInfo(boxerContents[i].Id,boxerContents[i].Name, boxerContents[i].CnName);
        }
        #endregion 

        //创建拳套基本数据信息
        #region 拳套
        List<GloveContent> gloveContents = cm.DataToList(cm.DicGlovesContents);
        //实例化长度为表格的长度
        _jsonSaveData.GlovesInfo = new JsonGloveInfo[gloveContents.Count];
        //初始化拳套数据信息
        for (int i = 0; i < gloveContents.Count; ++i)
        {
            // Glove entries are built from the id alone; OwnGlove and the unlock refresh change
            // their flags later.
            _jsonSaveData.GlovesInfo[i] = new JsonGloveInfo(gloveContents[i].Id);
        }
        #endregion  

        //创建短裤基本数据信息
        #region 短裤
        List<ShortContent> shortContents = cm.DataToList(cm.DicShortsContents);
        //实例化长度为表格的长度
        _jsonSaveData.ShortsInfo = new JsonShortInfo[shortContents.Count];
        //初始化短裤数据信息
        for (int i = 0; i < shortContents.Count; ++i)
        {
            // Short entries are built from the id alone, in the same way as gloves.
            _jsonSaveData.ShortsInfo[i] = new JsonShortInfo(shortContents[i].Id);
        }
        #endregion

        //创建俱乐部经验基本数据信息
        #region 创建俱乐部经验基本数据信息
        List<ClubExpContent> clubExpContents = cm.DataToList(cm.DicClubExpContents);
        // Finds the largest Level in the experience table. MaxClubLv was set to 0 above, so an
        // empty table leaves it at 0.
        for (int i = 0; i < clubExpContents.Count;++i ) {
            if (clubExpContents[i].Level > _jsonSaveData.MaxClubLv) 
            {
                _jsonSaveData.MaxClubLv = clubExpContents[i].Level;
            }
        }
        #endregion

        #region 创建敌人俱乐部基本数据
        //获取俱乐部配置列表    //(用于创建对手俱乐部的基本数据)
        List<ClubContent> clubContents  = cm.DataToList(cm.DicClubContents);
        //获取敌人俱乐部生成配置
        List<EnemyClubCreateContent> enemyClubCreateContents = cm.DataToList(cm.DicEnemyClubCreateContents);
        //这里的数据是用来待会儿随机赋值的
        List<JsonEnemyClubInfo> tempClubInfos = new List<JsonEnemyClubInfo>();
        //随机创建敌人的俱乐部信息
        for (int i = 0; i < enemyClubCreateContents.Count;++i ) {
            //按配置的俱乐部数量生成
            for (int j = 0; j < enemyClubCreateContents[i].ClubNum; j++)
            {
                // Unity's integer Random.Range excludes its maximum, so a row with MinScore 500
                // and MaxScore 800 yields scores from 500 to 799; levels are drawn the same way
                // from MinLv and MaxLv.
                int score = UnityEngine.Random.Range(enemyClubCreateContents[i].MinScore, enemyClubCreateContents[i].MaxScore);
                int lv = UnityEngine.Random.Range(enemyClubCreateContents[i].MinLv, enemyClubCreateContents[i].MaxLv);
                // These temporary entries hold only a level and a score, and their values are
                // copied onto the real club entries below.
                JsonEnemyClubInfo tempClubInfo = new JsonEnemyClubInfo(lv, score);
                //随机插入
                ShareMethodTools.RandInsertToList<JsonEnemyClubInfo>(tempClubInfos,tempClubInfo);
            }
        }
        // One enemy club per row of the club table, each paired by index with a generated level
        // and score. If the generation rows produce fewer entries than the club table has rows, it
        // throws: rows with ClubNum 10 and 15 give 25 entries, so a 30-row club table fails at
        // index 25.
        _jsonSaveData.EnemyClubInfo = new JsonEnemyClubInfo[clubContents.Count];
        //统一初始化
        for (int i = 0; i < clubContents.Count; i++)
        {
            _jsonSaveData.EnemyClubInfo[i] = new JsonEnemyClubInfo(clubContents[i].Id);
            //将随机分数和等级赋值给敌人俱乐部
            if (tempClubInfos.Count > i)
            {
                // Only the level and score are taken from the temporary entry; the club id comes
                // from the club table row.
                _jsonSaveData.EnemyClubInfo[i].ClubLv = tempClubInfos[i].ClubLv;
                _jsonSaveData.EnemyClubInfo[i].Score = tempClubInfos[i].Score;
            }
            else {
                throw new Exception("敌人俱乐部生成表的配置数量小于俱乐部表的数量");
            }
        }
        #endregion

        #region 创建排位得分奖励信息
        List<RankScoreAwardContent> rankScoreAwardContents = cm.DataToList(cm.DicRankScoreAwardContents);
        // One award entry per config row, starting in the constructor's state;
        // RefreshRankScoreAwardState marks them claimable later.
        _jsonSaveData.RankScoreAwardInfos = new JsonRankScoreAwardInfo[rankScoreAwardContents.Count];
        for (int i = 0; i < rankScoreAwardContents.Count; i++)
        {
            _jsonSaveData.RankScoreAwardInfos[i] = new JsonRankScoreAwardInfo(rankScoreAwardContents[i].Id);
        }
        #endregion


        #region 创建物品数据信息
        // Money and Energy look up ids 1001 and 1002 in this array, so the item table has to
        // contain both for those reads to succeed.
        List<ItemContent> itemContents = cm.DataToList(cm.DicItemContents);
        _jsonSaveData.ItemInfos = new JsonItemInfo[itemContents.Count];
        for (int i = 0; i < itemContents.Count; ++i)
        {
            _jsonSaveData.ItemInfos[i] = new JsonItemInfo(itemContents[i].Id);
        }
        #endregion
        //增加订阅物品
        AddPurchasingItem();
        //存档保存
        Save();
    }

    /// <summary>
    /// 从json中读取数据
    /// </summary>
    private void Read()
    {
        // Replaces the in-memory save with whatever JsonManager reads from the file; no defaults
        // are merged in, so every field and array comes from the file.
        _jsonSaveData = JsonManager.ReadFromJosn<JsonSaveData>(PATH_SAVE);
    }

    /// <summary>
    /// 保存Json
    /// </summary>
    public void Save()
    {
        //如果不为空则保存
        if (_jsonSaveData != null)
        {
            // Rewrites the whole file on every call and does nothing when no data is loaded.
            JsonManager.SaveToJson<JsonSaveData>(_jsonSaveData, PATH_SAVE);
        }
    }

    /// <summary>
    /// 物品的订阅
    /// </summary>
    private void AddPurchasingItem()
    { 
    }

    /// <summary>
    /// 添加货币
    /// </summary>
    /// <param name="value"></param>
    public void AddMoney(int value)
    {
        // Money is item 1001, so this goes through Additem, which raises OnMoneyRefreshEvent and
        // saves.
        Additem(1001, value);
    }

    /// <summary>
    /// 添加体力
    /// </summary>
    /// <param name="value"></param>
    public void AddEnergy(int value)
    {      
        // Energy is item 1002, so this goes through Additem, which raises OnEneryRefreshEvent and
        // saves.
        Additem(1002, value);
    }

    public void CutMoney(int value)
    {
        // Goes through CutItem, which subtracts without checking the balance; BuyBoxer, BuyShort
        // and BuyGlove check Money before they call this.
        CutItem(1001, value);
    }

    public void CutEnery(int value)
    {
        CutItem(1002, value);
    }

    /// <summary>
    /// 增加物品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void Additem(int id,int count)
    { 
        // Throws when the id is missing. The count changes before the event fires, so listeners
        // that read Money or Energy see the new value. Only ids 1001 and 1002 raise events, and
        // any other item is just saved.
        FindJsonItemInfo(id).Count += count;
        if (id == 1001)
        {
            //事件触发
            if (OnMoneyRefreshEvent != null)
                OnMoneyRefreshEvent();
        }
        else if (id == 1002)
        {
            if (OnEneryRefreshEvent != null)
                OnEneryRefreshEvent();
        }
        Save();
    }

    /// <summary>
    /// 减少物品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void CutItem(int id, int count)
    { 
        // Mirrors Additem with subtraction and the same event and save order; removing more than
        // the current count leaves a negative Count.
        FindJsonItemInfo(id).Count -= count;
        if (id == 1001)
        {
            //事件触发
            if (OnMoneyRefreshEvent != null)
                OnMoneyRefreshEvent();
        }
        else if (id == 1002)
        {
            if (OnEneryRefreshEvent != null)
                OnEneryRefreshEvent();
        }
        Save();
    }
 

    /// <summary>
    /// 激活Vip
    /// </summary>
    public void ActivateVip()
    {
        // The flag is set first, so the Save inside each OwnBoxer call writes it together with the
        // ownership.
        _jsonSaveData.IsVip = true;
        //激活Vip独占的拳手
        for (int i = 0; i < GameConfig.VIP_BOXER_ACTIVATE_ID.Length;i++ ) 
        {
            // Each OwnBoxer call throws if its id is missing from the boxer array, and saves the
            // file when the id is found.
            OwnBoxer(GameConfig.VIP_BOXER_ACTIVATE_ID[i]);
        }
        if (OnVipActivateEvent!= null) {
            OnVipActivateEvent();
        }
        // Shows the VIP state through the main menu dialog after the event listeners have run.
        BaseDialog<MainMenuDialog>.Instance.ShowVip();
    } 
    
    /// <summary>
    /// 激活僵尸
    /// </summary>
    public void ActiivateZombie() 
    {
        //激活僵尸拳手及其装备
        Instance.SetHasBuyZombiie();
        // Marks the boxer, glove and short with id 1006 as owned, and each call saves. The
        // purchase flag itself was stored in PlayerPrefs by SetHasBuyZombiie, not in the JSON
        // file.
        OwnBoxer(1006);
        OwnGlove(1006);
        OwnShort(1006); 
        // The two dialogs are refreshed after the ownership changes are already in the save data.
        BaseDialog<MainMenuDialog>.Instance.ShowZombie();
        BaseDialog<ZombieDialog>.Instance.RefreshZombieBtnState();
    }

    /// <summary>
    /// 购买超级大礼包
    /// </summary>
    public void BuySuperPackage()
    {
        // NoAdv changes memory only; the file is written by the AddEnergy and AddMoney calls that
        // follow, since each of them saves.
        NoAdv(true);
        Instance.AddEnergy(10);
        Instance.AddMoney(10000);
    }

    public void NoAdv(bool isSur)
    {
        // true sets both the package flag and the ad-free flag, false sets only the ad-free flag;
        // neither branch clears a flag or saves.
        if (isSur)
        {
            _jsonSaveData.HasSuperPackageOrNoAdv = true;
            _jsonSaveData.HasNoadv = true;
        }
        else
        {
            _jsonSaveData.HasNoadv = true;
        }
    }
    public bool ShowOnePopUpDialog
    {
        get { return _jsonSaveData.ShowOnePopUpDialog; }
        set { _jsonSaveData.ShowOnePopUpDialog = value; }
    }

    /// <summary>
    /// 每天仅触发一次横屏插屏
    /// </summary>
    public void SetShowInterstitialOneTimePerDay()
    {
        // Changes memory only and is written on the next Save.
        _jsonSaveData.ShowInterstitialOneTimePerDay = true;
    }
    public bool GetShowInterstitialOneTimePerDay
    {
        get
        {
            return _jsonSaveData.ShowInterstitialOneTimePerDay;
        }
    }

    /// <summary>
    /// 恢复体力
    /// </summary>
    /// <param name="value"></param>
    public void RecoveryEnergy(int value) {
        // Tops Energy up to GameConfig.MAX_ENERGY without going past it. With a maximum of 30 and
        // 27 energy, a value of 5 adds only 3; at 30 or more nothing is added and no event fires.
        if (Energy >= GameConfig.MAX_ENERGY)
            return;
        if (value + Energy > GameConfig.MAX_ENERGY)
        {
            Additem(1002, GameConfig.MAX_ENERGY - Energy);
            return;
        }
        Additem(1002, value);
    }

    /// <summary>
    /// 查找拳手信息
    /// </summary>
    /// <param name="boxerId"></param>
    /// <returns></returns>
    public JsonBoxerInfo  FindJsonBoxerInfo(int boxerId) 
    {
        // Linear scan that returns the stored element itself, so setting IsOwn or counters on the
        // result changes the save data. It throws with the id when nothing matches, and the other
        // Find methods below follow the same pattern.
        for (int i = 0; i < _jsonSaveData.BoxerInfo.Length; i++)
        {
            if (_jsonSaveData.BoxerInfo[i].BoxerId == boxerId)
                return _jsonSaveData.BoxerInfo[i];
        }
        throw new Exception("存档没有找到拳手信息！Id:" + boxerId);
    }

    /// <summary>
    /// 查找拳套信息
    /// </summary>
    /// <param name="gloveId"></param>
    /// <returns></returns>
    public JsonGloveInfo FindJsonGloveInfo(int gloveId)
    {
        for (int i = 0; i < _jsonSaveData.GlovesInfo.Length; i++)
        {
            if (_jsonSaveData.GlovesInfo[i].GloveId == gloveId)
                return _jsonSaveData.GlovesInfo[i];
        }
        throw new Exception("存档没有找到拳套信息！Id:" + gloveId);
    }

    /// <summary>
    /// 查找短裤信息
    /// </summary>
    /// <param name="shortId"></param>
    /// <returns></returns>
    public JsonShortInfo FindJsonShortInfo(int shortId)
    {
        for (int i = 0; i < _jsonSaveData.ShortsInfo.Length; i++)
        {
            if (_jsonSaveData.ShortsInfo[i].ShortId == shortId)
                return _jsonSaveData.ShortsInfo[i];
        }
        throw new Exception("存档没有找到短裤信息！Id:" + shortId); 
    }

    /// <summary>
    /// 查找AI俱乐部信息
    /// </summary>
    /// <param name="enemyClubId"></param>
    /// <returns></returns>
    public JsonEnemyClubInfo FindJsonEnemyClubInfo(int enemyClubId) 
    {
        for (int i = 0; i < _jsonSaveData.EnemyClubInfo.Length; i++)
        {
            if (_jsonSaveData.EnemyClubInfo[i].ClubId == enemyClubId)
                return _jsonSaveData.EnemyClubInfo[i];
        }
        throw new Exception("存档没有找到AI俱乐部信息！Id:" + enemyClubId);
    }

    /// <summary>
    /// 找到俱乐部等级数据信息
    /// </summary>
    /// <param name="clubLv"></param>
    /// <returns></returns>
    public ClubExpContent FindClubExpContent(int clubLv)
    {
        // Rebuilds the list from ContentManager on every call and returns the first row whose
        // Level matches.
        List<ClubExpContent> clubContents = ContentManager.Instance.DataToList<ClubExpContent>(ContentManager.Instance.DicClubExpContents);
        for (int i = 0; i < clubContents.Count; i++)
        {
            if (clubContents[i].Level == clubLv)
                return clubContents[i];
        }
        throw new Exception("查无等级为：" + clubLv + "的俱乐部经验数据ClubExpContent");
    }

    /// <summary>
    /// 获取该俱乐部等级升级下一个俱乐部等级所需经验
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetClubUpLvExp(int lv)
    {
        return FindClubExpContent(lv).UpLvExp;
    }

    /// <summary>
    /// 得到俱乐部战胜总次数
    /// </summary>
    /// <param name="winCount"></param>
    /// <param name="totalCount"></param>
    public void GetClubWinAndTotalCount(out int winCount, out int totalCount)
    {
        // Both totals come from one pass over every boxer; an empty array gives 0 and 0.
        int wc = 0;
        int tc = 0;
        for (int i = 0; i < _jsonSaveData.BoxerInfo.Length; i++)
        {
            wc += _jsonSaveData.BoxerInfo[i].WinCount;
            tc += _jsonSaveData.BoxerInfo[i].TotalCount;
        }
        winCount = wc;
        totalCount = tc;
    }

    /// <summary>
    /// 查找物品信息
    /// </summary>
    /// <param name="ItemId"></param>
    /// <returns></returns>
    public JsonItemInfo FindJsonItemInfo(int ItemId)
    {
        // Money and Energy run this scan on every read.
        for (int i = 0; i < _jsonSaveData.ItemInfos.Length; ++i)
        {
            if (_jsonSaveData.ItemInfos[i].ItemId == ItemId)
                return _jsonSaveData.ItemInfos[i];
        }
        throw new Exception("存档没有找到物品信息！Id:" + ItemId);
    }
   
    /// <summary>
    /// 找到排位分奖励信息
    /// </summary>
    /// <param name="rankAwardId"></param>
    /// <returns></returns>
    public JsonRankScoreAwardInfo FindJsonRankScoreAwardInfo(int rankAwardId) 
    {
        // Also used by GetRankScoreAward, so an unknown award id throws there before anything is
        // granted.
        for (int i = 0; i < _jsonSaveData.RankScoreAwardInfos.Length; ++i)
        {
            if (_jsonSaveData.RankScoreAwardInfos[i].RankScoreAwardId == rankAwardId)
                return _jsonSaveData.RankScoreAwardInfos[i];
        }
        throw new Exception("存档没有找到排位奖励信息！Id:" + rankAwardId);
    }

    /// <summary>
    /// 购买拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void BuyBoxer(int boxerId, int costMoney)
    {
        //扣钱
        if(Money>=costMoney)
        {
            // Nothing happens when the balance is short: no money is taken and the boxer stays
            // unowned. A successful purchase saves twice, once in CutItem and once in OwnBoxer.
            CutMoney(costMoney);
            //获得拳手
            OwnBoxer(boxerId);
        }
    }

    /// <summary>
    /// 购买短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void BuyShort(int shortId, int costMoney)
    {
        // Same balance rule as BuyBoxer; a balance exactly equal to the cost is enough and leaves
        // Money at 0.
        if (Money >= costMoney)
        {
            //扣钱
            CutMoney(costMoney);
            //获得短裤
            OwnShort(shortId);
        }
    }

    /// <summary>
    /// 购买拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void BuyGlove(int gloveId, int costMoney)
    {
        //扣钱
        if(Money>=costMoney)
        {
            // Same order as BuyBoxer: the money is deducted and saved, then the glove is owned and
            // saved again.
            CutMoney(costMoney);
            //获得拳套
            OwnGlove(gloveId);
        }
    }

    /// <summary>
    /// 拥有拳手
    /// </summary>
    public void OwnBoxer(int boxerId)
    {
        // Sets ownership without checking the unlock state, then saves.
        FindJsonBoxerInfo(boxerId).IsOwn = true;
        Save();
    }

    /// <summary>
    /// 拥有拳套
    /// </summary>
    public void OwnGlove(int gloveId)
    {
        FindJsonGloveInfo(gloveId).IsOwn = true;
        Save();
    }

    /// <summary>
    /// 拥有短裤
    /// </summary>
    public void OwnShort(int shortId)
    {
        FindJsonShortInfo(shortId).IsOwn = true;
        Save();
    }

    /// <summary>
    /// 刷新拳手的解锁状态
    /// </summary>
    public void RefreshAllBoxerUnlockState()
    {
        // Only entries that are neither owned nor already unlocked are examined, so this method
        // never undoes an unlock. An UnLock condition unlocks at once. A ClubLv condition unlocks
        // when CurClubLv reaches UnlockParam: with UnlockParam 5 the entry stays locked at level 4
        // and unlocks on the first refresh at level 5 or above. Other conditions leave the entry
        // unchanged.
        for (int i = 0; i < BoxersInfo.Length; ++i)
        {
            if (!BoxersInfo[i].IsOwn && !BoxersInfo[i].IsUnlock)
            {
                // The config row for this boxer's id supplies the unlock condition and its
                // parameter.
                BoxerContent boxerContent = ContentManager.Instance.FindContent<BoxerContent>(BoxersInfo[i].BoxerId, ContentManager.Instance.DicBoxerContents);
                switch (boxerContent.UnlockCondition)
                {
                    //初始解锁
                    case UnlockCondition.UnLock:
                        BoxersInfo[i].IsUnlock = true;
                        break;
                    //俱乐部等级解锁
                    case UnlockCondition.ClubLv:
                        BoxersInfo[i].IsUnlock = CurClubLv >= boxerContent.UnlockParam;
                        break;
                   
                }
            }
        }
        // Saves once after the whole array has been walked, even when no flag changed.
        Save();
    }

    

    /// <summary>
    /// 刷新拳套的解锁状态
    /// </summary>
    public void RefreshAllGloveUnlockState()
    {
        // Applies the same rules as RefreshAllBoxerUnlockState to the stored gloves, using the
        // glove config table.
        for (int i = 0; i < GloveInfos.Length; ++i)
        {
            if (!GloveInfos[i].IsOwn && !GloveInfos[i].IsUnlock)
            {
                GloveContent gloveContent = ContentManager.Instance.FindContent<GloveContent>(GloveInfos[i].GloveId, ContentManager.Instance.DicGlovesContents);

                switch (gloveContent.UnlockCondition)
                {
                    //初始解锁
                    case UnlockCondition.UnLock:
                        GloveInfos[i].IsUnlock = true;
                        break;
                    //俱乐部等级解锁
                    case UnlockCondition.ClubLv:
                        GloveInfos[i].IsUnlock = CurClubLv >= gloveContent.UnlockParam;
                        break;
                }
            }
        }
        Save();
    }

    /// <summary>
    /// 刷新短裤的解锁状态
    /// </summary>
    public void RefreshAllShortUnlockState()
    {
        // Applies the same rules as RefreshAllBoxerUnlockState to the stored shorts, using the
        // short config table.
        for (int i = 0; i < ShortInfos.Length; ++i)
        {
            if (!ShortInfos[i].IsOwn && !ShortInfos[i].IsUnlock)
            {
                ShortContent shortContent = ContentManager.Instance.FindContent<ShortContent>(ShortInfos[i].ShortId, ContentManager.Instance.DicShortsContents);
                switch (shortContent.UnlockCondition)
                {
                    //初始解锁
                    case UnlockCondition.UnLock:
                        ShortInfos[i].IsUnlock = true;
                        break;
                    //俱乐部等级解锁
                    case UnlockCondition.ClubLv:
                        ShortInfos[i].IsUnlock = CurClubLv >= shortContent.UnlockParam;
                        break;
                }
            }
        }
        Save();
    }

    /// <summary>
    /// 解锁拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void UnlockBoxer(int boxerId)
    {
        // Sets the flag directly without consulting the config condition, then saves.
        FindJsonBoxerInfo(boxerId).IsUnlock = true;
        Save();
    }

    /// <summary>
    /// 解锁拳套
    /// </summary>
    public void UnlockGlove(int gloveId)
    {
        FindJsonGloveInfo(gloveId).IsUnlock = true;
        Save();
    }

    /// <summary>
    /// 解锁短裤
    /// </summary>
    public void UnlockShort(int shortId)
    {
        FindJsonShortInfo(shortId).IsUnlock = true;
        Save();
    }

    /// <summary>
    /// 设置当前拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void SetCurBoxer(int boxerId)
    {
        // Stores the id without checking that the boxer is owned or present; CurBoxerInfo and the
        // properties built on it throw later if the id is absent.
        _jsonSaveData.CurBoxerId = boxerId;
        Save();  
    }

    /// <summary>
    /// 设置拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void SetGlove(int boxerId,int gloveId)
    {
        // Throws if the boxer id is missing; the glove id is stored as given without being looked
        // up.
        FindJsonBoxerInfo(boxerId).GloveId = gloveId;
        Save();
    }

    /// <summary>
    /// 设置当前拳手的拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void SetGloveForCurBoxer(int gloveId) {
        // Uses whatever CurBoxerId holds at the moment of the call.
        SetGlove(CurBoxerId,gloveId);
    }

    /// <summary>
    /// 设置短裤
    /// </summary>
    /// <param name="boxerId"></param>
    /// <param name="shortId"></param>
    public void SetShort(int boxerId, int shortId)
    {
        // Throws if the boxer id is missing; the short id is stored as given.
        FindJsonBoxerInfo(boxerId).ShortId = shortId;
        Save();
    }

    /// <summary>
    /// 设置当前拳手的短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void SetShortForCurBoxer(int shortId)
    {
        SetShort(CurBoxerId, shortId);
    }

    /// <summary>
    /// 刷新排位得分奖励状态
    /// </summary>
    public void RefreshRankScoreAwardState() {
        // Marks each award claimable once HighestRankScore reaches its config RankScore and skips
        // awards already claimed or claimable. With HighestRankScore 800, awards needing 700 and
        // 800 become claimable and one needing 900 does not. It does not save; CreateClub and
        // CompetitionSettleClubInfo, which reach it through UpdateHighestRankScore, save
        // afterwards.
        for (int i = 0; i < _jsonSaveData.RankScoreAwardInfos.Length; ++i)
        {
            if (!_jsonSaveData.RankScoreAwardInfos[i].HaveGet && !_jsonSaveData.RankScoreAwardInfos[i].IsCanGet)
            {
                RankScoreAwardContent rankScoreAwardContent = ContentManager.Instance.FindContent<RankScoreAwardContent>(_jsonSaveData.RankScoreAwardInfos[i].RankScoreAwardId, ContentManager.Instance.DicRankScoreAwardContents);
                if (HighestRankScore >= rankScoreAwardContent.RankScore) {
                    _jsonSaveData.RankScoreAwardInfos[i].IsCanGet = true;
                }
            }
        }
    }

    public void GetRankScoreAward(int rankAwardId) {
        // Throws for an unknown award id. Rewards are granted only when the award is claimable and
        // not yet claimed, so a second call after a success does nothing. Every award id in the
        // config row goes to UtilsTools.GetAwrad before HaveGet is set and saved.
        JsonRankScoreAwardInfo rankAwardInfo = FindJsonRankScoreAwardInfo(rankAwardId);
        if (rankAwardInfo.IsCanGet && !rankAwardInfo.HaveGet)
        {
            RankScoreAwardContent rankScoreAwardContent = ContentManager.Instance.FindContent<RankScoreAwardContent>(rankAwardId,ContentManager.Instance.DicRankScoreAwardContents);
            for (int i = 0; i < rankScoreAwardContent.ListAwardId.Count;i++ ) {
                UtilsTools.GetAwrad(rankScoreAwardContent.ListAwardId[i]);
            }
            rankAwardInfo.HaveGet = true;
            Save();
        }
    }

    /// <summary>
    /// 创建俱乐部
    /// </summary>
    /// <param name="clubName"></param>
    /// <param name="logoIcon"></param>
    /// <param name="colorIcon"></param>
    public void CreateClub(string clubName, string logoIcon,string colorIcon, int boxerId) {
        // The level is reset first and the unlock event fires at once, so unlock states are
        // recomputed for the initial level; each handler saves the data as it stands at that
        // point.
        _jsonSaveData.ClubLv = ClubConfig.INITIAL_CLUB_LV;
        //调用俱乐部等级改变事件
        InvokeOnCulbLvChangeEvent();
        _jsonSaveData.ClubExp = ClubConfig.INITIAL_CLUB_EXP;
        _jsonSaveData.ClubScore = ClubConfig.INITIAL_CLUB_SCORE;
        _jsonSaveData.ClubName = clubName;
        _jsonSaveData.ClubLogoIconPath = logoIcon;
        _jsonSaveData.ClubColorPath = colorIcon;
        //给玩家300金币奖励
        AddMoney(GameConfig.DEFAULT_MONEY);
        // Starting money and energy are added on top of any existing counts; each call fires its
        // refresh event and saves.
        AddEnergy(GameConfig.DEFAULT_ENERGY);
        //拥有拳手
        OwnBoxer(boxerId);
        // The default glove and short are owned whichever boxer was chosen.
        OwnGlove(GameConfig.DEFAULT_GLOVE);
        OwnShort(GameConfig.DEFAULT_SHORT);
        _jsonSaveData.CurBoxerId = boxerId;
        _jsonSaveData.IsCreateClub = true;
        // Runs after ClubScore has been reset to the initial score. The record and the award
        // refresh change only if the stored highest is below that score, so a higher earlier
        // record is kept.
        UpdateHighestRankScore();
        // VIP and package flags and every daily record are reset as on a new save; HasNoadv,
        // ShowOnePopUpDialog and ShowInterstitialOneTimePerDay are not touched here.
        _jsonSaveData.IsVip = false;
        _jsonSaveData.IsBuyMobieBag = false;
        _jsonSaveData.HasSuperPackageOrNoAdv = false;
        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;

        _jsonSaveData.DayAwardRecordYear = Yesterday.Year;
        _jsonSaveData.DayAwardRecordMonth = Yesterday.Month;
        _jsonSaveData.DayAwardRecordDay = Yesterday.Day;

        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.MinValue.Day;

        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.MinValue.Day;

        _jsonSaveData.RewardDoubleRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.MinValue.Day;

        
        _jsonSaveData.RewardAlieveDayYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardAlieveDayMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardAlieveDayDay = DateTime.MinValue.Day;

        _jsonSaveData.CloseClubInfoRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.MinValue.Day;
        // A final save captures the name, icon paths, flags and dates set after the earlier
        // intermediate saves.
        Save();
    }

    /// <summary>
    /// 更新玩家历史记录排位分（俱乐部升到最高分的时候更新）
    /// </summary>
    public void UpdateHighestRankScore()
    {
        // The record rises only when the current score is strictly higher; an equal score leaves
        // it unchanged and fires no event.
        if (_jsonSaveData.HighestRankScore < CurClubScore)
        {
            _jsonSaveData.HighestRankScore = CurClubScore;
            InvokeOnRefreshHighestRankEvent();
        }
    }

    /// <summary>
    /// 随机创建敌人名字
    /// </summary>
    private void RandomBoxerName()
    {
        ContentManager cm = ContentManager.Instance;
        List<EnemyNameContent> enemyNameContents = cm.DataToList<EnemyNameContent>(cm.DicEnemyNameContents);
        if (enemyNameContents.Count == 0)
        {
            throw new Exception("敌人名称表“EnemyName”中数据为空！");
        }
        // Integer Random.Range(0, Count) gives an index from 0 to Count-1, so every name can be
        // picked; an empty table has already been rejected above.
        int index = UnityEngine.Random.Range(0,enemyNameContents.Count);
        _jsonSaveData.EnemyName = enemyNameContents[index].Name;
    }

    /// <summary>
    /// 随机创建敌人拳手
    /// </summary>
    private void RandomEnemyBoxerId() 
    {
        ContentManager cm = ContentManager.Instance;
        List<BoxerContent> boxerContents = cm.DataToList<BoxerContent>(cm.DicBoxerContents);
        if (boxerContents.Count == 0)
        {
            throw new Exception("拳手表“Boxer”中数据为空！");
        }
        // The pick runs over the whole boxer table, so the enemy can use the same boxer as the
        // player.
        int index = UnityEngine.Random.Range(0, boxerContents.Count);
        _jsonSaveData.CurEnemyBoxerId = boxerContents[index].Id;
    }

    /// <summary>
    /// 随机创建敌人拳套
    /// </summary>
    private void RandomEnemyGlove() 
    {
        ContentManager cm = ContentManager.Instance;
        List<GloveContent> gloveContents = cm.DataToList<GloveContent>(cm.DicGlovesContents);
        if (gloveContents.Count == 0)
        {
            throw new Exception("拳套表“Glove”中数据为空！");
        }
        // Any glove in the table can be chosen, whether or not the player owns it.
        int index = UnityEngine.Random.Range(0, gloveContents.Count);
        _jsonSaveData.EnemyGloveId = gloveContents[index].Id;
    }

    /// <summary>
    /// 随机创建敌人短裤
    /// </summary>
    private void RandomEnemyShort() 
    {
        ContentManager cm = ContentManager.Instance;
        List<ShortContent> shortContents = cm.DataToList<ShortContent>(cm.DicShortsContents);
        if (shortContents.Count == 0)
        {
            throw new Exception("短裤表“Short”中数据为空！");
        }
        // Any short in the table can be chosen, in the same way as gloves.
        int index = UnityEngine.Random.Range(0, shortContents.Count);
        _jsonSaveData.EnemyShortId = shortContents[index].Id;
    }

    /// <summary>
    /// 随机创建敌人
    /// </summary>
    private void RandomEnemyClub() 
    {
        if (_jsonSaveData.EnemyClubInfo.Length <= 0)
        {
            throw new Exception("敌人俱乐部列表为空！请检查电脑人的俱乐部是否未进行生成");
        }
        List<JsonEnemyClubInfo> optionInfo = new List<JsonEnemyClubInfo>();
        optionInfo.AddRange(_jsonSaveData.EnemyClubInfo);
        // Uniform pick among all stored enemy clubs; its id becomes EnemyClubId, which
        // CurEnemyClubInfo resolves.
        int index = UnityEngine.Random.Range(0, optionInfo.Count);
        _jsonSaveData.EnemyClubId = optionInfo[index].ClubId;
    }

    /// <summary>
    /// 在所有俱乐部中随机多个不重复的idlist
    /// </summary>
    /// <returns></returns>
    public List<int> RandomEnemyClub(int count,bool haveIgnore=false,List<int> ignoreList=null) 
    {
        // Returns exactly count distinct club ids by picking at random from a working copy and
        // removing each pick, so no id repeats. count must not exceed the number of clubs left
        // after exclusions; once the copy is empty the next pick indexes an empty list and throws.
        if (_jsonSaveData.EnemyClubInfo.Length <= 0)
        {
            throw new Exception("敌人俱乐部列表为空！请检查电脑人的俱乐部是否未进行生成");
        }
        List<int> resultIdList = new List<int>();
        if (!haveIgnore)
        {
            List<JsonEnemyClubInfo> optionInfo = new List<JsonEnemyClubInfo>();
            optionInfo.AddRange(_jsonSaveData.EnemyClubInfo);
            //生成"count"个不重复的随机数
            for (int i=0;i< count;i++)
            {
                // With clubs A, B and C and a count of 2, the first pick removes one of them, say
                // B, and the second picks between A and C.
                int randomIndex = UnityEngine.Random.Range(0, optionInfo.Count);
                resultIdList.Add(optionInfo[randomIndex].ClubId);
                optionInfo.RemoveAt(randomIndex);
            }
            return resultIdList;
        }
        else {
            List<JsonEnemyClubInfo> optionInfo = new List<JsonEnemyClubInfo>();
            optionInfo.AddRange(_jsonSaveData.EnemyClubInfo);
            //排除被忽略项
            for (int j = 0; j < ignoreList.Count;j++ ) {
                // Walks backwards so that RemoveAt does not shift entries that are still
                // unchecked; ignoreList must not be null when haveIgnore is true, and ignored ids
                // that match no club are simply passed over.
                for (int i = optionInfo.Count-1;i>=0;i--) {
                    if (optionInfo[i].ClubId == ignoreList[j])
                    {
                        optionInfo.RemoveAt(i);
                    }
                }
            }
            //生成"count"个不重复的随机数
            for (int i = 0; i < count; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, optionInfo.Count);
                resultIdList.Add(optionInfo[randomIndex].ClubId);
                optionInfo.RemoveAt(randomIndex);
            }
            return resultIdList;
        }
    }

    /// <summary>
    /// 随机创建一个新的敌人
    /// </summary>
    public void RandomNewEnemy(bool useForGuide=false)
    {
        // Does nothing when no save is loaded. Name, boxer, glove, short and club are picked
        // first. The AI and stat rows are then chosen by the player's ClubScore rather than by the
        // enemy just picked, and guide mode uses fixed config ids instead. One Save at the end
        // stores the whole enemy.
        if (_jsonSaveData != null)
        {
            //随机生成基本信息
            RandomBoxerName();
            RandomEnemyBoxerId();
            RandomEnemyGlove();
            RandomEnemyShort();
            RandomEnemyClub();
            //随机生成AI
            if (useForGuide)
            {
                CreateGuideEnemyAI();
            }
            else
            {
                CreateNormalEnemyAI();
            }

            //随机生成属性
            if (useForGuide)
            {
                CreateGuideEnemyProperty();
            }
            else
            {
                CreateNormalEnemyProperty();
            }
            Save();
        }
    }

    /// <summary>
    /// 随机创建一个新的敌人:根据随机人的俱乐部配置表ID,
    /// </summary>
    /// <param name="clubid"></param>
    public void RandomNewEnemy(int clubid)
    {
        // Works like RandomNewEnemy except that the club id is given and stored unchecked;
        // CurEnemyClubInfo throws later if it matches no stored club. This overload always uses
        // the normal AI and stat rules.
        if (_jsonSaveData != null)
        {
            //随机生成基本信息
            RandomBoxerName();
            RandomEnemyBoxerId();
            RandomEnemyGlove();
            RandomEnemyShort();
            _jsonSaveData.EnemyClubId = clubid;
            //随机生成AI
            CreateNormalEnemyAI();
            //随机生成属性
            CreateNormalEnemyProperty();
            Save();
        }
    }

    /// <summary>
    /// 生成一个新的普通AI
    /// </summary>
    private void CreateNormalEnemyAI()
    {
        //得到敌人AI表的一个配置ID
        ContentManager cm = ContentManager.Instance;
        List<EnemyAiContent> enemyAiContents = cm.DataToList(cm.DicEnemyAiContents);
        //根据段位积分范围，剔除范围之外的无用数据
        for (int i = enemyAiContents.Count-1; i >=0; i--)
        {
            // Keeps only rows whose inclusive range from RankRangeMin to RankRangeMax contains
            // ClubScore, removing from the end so indices stay valid. With ClubScore 600, a 500 to
            // 700 row stays and a 650 to 900 row is removed.
            if (enemyAiContents[i].RankRangeMin > _jsonSaveData.ClubScore || _jsonSaveData.ClubScore > enemyAiContents[i].RankRangeMax)
            {
                enemyAiContents.Remove(enemyAiContents[i]);
            }
        }
        //随机生成一个敌人AI的Id

        if(enemyAiContents.Count>0)
        {
            // Uniform pick among the rows that remain; when none fit, the exception reports the
            // score that found no match.
            int index = UnityEngine.Random.Range(0, enemyAiContents.Count);
            _jsonSaveData.EnemyAiConfigId = enemyAiContents[index].Id;
        }
        else 
        {
            throw new Exception("排位分："+CurClubScore+"无适用的敌人AI配置！！");
        }
    }
    /// <summary>
    /// 生成新手引导专用AI
    /// </summary>
    private void CreateGuideEnemyAI()
    {
        // Looks up the fixed guide row through UtilsTools and stores its Id, ignoring the club
        // score.
        _jsonSaveData.EnemyAiConfigId = UtilsTools.FindEnemyAiContent(GameConfig.GUIDE_ENEMY_AI_ID).Id;
    }



    /// <summary>
    ///  生成一个新的普通敌人的属性
    /// </summary>
    private void CreateNormalEnemyProperty()
    {
        ContentManager cm = ContentManager.Instance;
        List<EnemyPropertyContenet> enemyPropertyContenets = cm.DataToList(cm.DicEnemyPropertyContenets);
        //根据段位积分范围，剔除范围之外的无用数据
        for (int i = enemyPropertyContenets.Count-1; i >=0; i--)
        {
            // Same inclusive score filter as CreateNormalEnemyAI, applied to the stat rows.
            if (_jsonSaveData.ClubScore < enemyPropertyContenets[i].RankRangeMin || _jsonSaveData.ClubScore > enemyPropertyContenets[i].RankRangeMax)
            {
                enemyPropertyContenets.Remove(enemyPropertyContenets[i]);
            }
        }

        //随机生成属性
        if (enemyPropertyContenets.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, enemyPropertyContenets.Count);
            RandomSetEnemyProperty(enemyPropertyContenets[index]);
        }
        else
        {
            throw new Exception("排位分：" + CurClubScore + "无适用的敌人属性配置！");
        }
    }
    /// <summary>
    /// 随机生成敌人属性
    /// </summary>
    /// <param name="content"></param>
    private void RandomSetEnemyProperty(EnemyPropertyContenet content)
    {
        //随机生成属性
        _jsonSaveData.EnemyVit = UnityEngine.Random.Range(content.VitRangeMin, content.VitRangeMax);
        // Each stat is drawn on its own with the integer Random.Range, whose maximum is exclusive,
        // so a row with VitRangeMin 10 and VitRangeMax 20 gives a value from 10 to 19.
        _jsonSaveData.EnemyStr = UnityEngine.Random.Range(content.StrRanageMin, content.StrRangeMax);
        _jsonSaveData.EnemySta = UnityEngine.Random.Range(content.StaRangeMin, content.StaRangeMax);
        _jsonSaveData.EnemySpe = UnityEngine.Random.Range(content.SpeRangeMin, content.SpeRangeMax);
    }
    /// <summary>
    /// 生成新手引导专用属性
    /// </summary>
    private void CreateGuideEnemyProperty()
    {
        // The guide row is fixed, but the stats are still rolled within its ranges, so guide
        // enemies can differ from one run to the next.
        RandomSetEnemyProperty(UtilsTools.FindEnemyPropertyContent(GameConfig.GUIDE_ENEMY_PROPERTY_ID));
    }

    /// <summary>
    /// 比赛结束之后俱乐部的结算
    /// </summary>
    public void CompetitionSettleClubInfo(bool isWin)
    {
        int winnerExp;
        int loserExp;
        // CalculScore takes the winner's score first and the loser's second. In this branch the
        // player won, so the player's score goes first, and the first exp output (winnerExp)
        // goes to the player's club. The loss branch reverses both, so the first output always
        // goes to the winner and the second to the loser.
        if (isWin)//如果获胜则
        {
            //计算玩家的隐藏分
            ClubManager.Instance.CalculScore(ref _jsonSaveData.ClubScore, ref CurEnemyClubInfo.Score, out winnerExp, out loserExp);
            //计算俱乐部的经验值
            ClubManager.Instance.AddClubExp(ref _jsonSaveData.ClubExp, ref _jsonSaveData.ClubLv, winnerExp);
            // Passing the fields of CurEnemyClubInfo by ref writes the new experience and level
            // into the stored enemy club entry; the property runs a fresh lookup on each use.
            ClubManager.Instance.AddClubExp(ref CurEnemyClubInfo.CurExp, ref CurEnemyClubInfo.ClubLv, loserExp);
            // CurBoxerInfo is found again on each access and the increments write into the stored
            // boxer, so TotalCount and WinCount belong to the current boxer, not to the whole
            // club.
            CurBoxerInfo.TotalCount++;
            CurBoxerInfo.WinCount++;
            // Analytics event sent through AlneNorAdManager on every win.
            AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_WIN", false);
            //连胜或者连败的事件重置   
            //每次玩家和对手进行比赛后判断玩家的程度是否已经达到第一次比赛状态
            if (PlayerPrefsTools.OpenedFirstCompetition)
            {
                // The rest of the win bookkeeping runs only once the first-competition flag in
                // PlayerPrefsTools is set: the defeat counter is reset, the super package popup
                // condition is set and the championship counter moves.
                PlayerDataManager.Instance.ResetDefeatNum();
                //设置超级礼包弹窗的条件
                PlayerDataManager.Instance.SetSuperPackagePopUpCondition();
                // The championship counter rises by one per win until it reaches
                // GameConfig.MAX_CHAMPION_SHIP_WIN_TIMES, and the win after that resets it to 0.
                // With a maximum of 3 it runs 0, 1, 2, 3 and then back to 0; the rival-shown flag
                // is cleared in both branches.
                if (PlayerPrefsTools.ChampionshipNum >= GameConfig.MAX_CHAMPION_SHIP_WIN_TIMES)
                {
                    PlayerPrefsTools.SetChampionshipNum(0);
                    PlayerPrefsTools.SetChampionshipRivalHadShow(false);
                }
                else
                {
                    PlayerPrefsTools.SetChampionshipNum(PlayerPrefsTools.ChampionshipNum + 1);
                    PlayerPrefsTools.SetChampionshipRivalHadShow(false);
                }
            }
            //此处增加插屏累计胜利的次数    大于700分的，赢一次获得一次插屏次数
            if (CurClubScore > 700)
            {
                // The score tested here is the one CalculScore has just updated; above 700, every
                // win grants an interstitial credit.
                PlayerDataManager.Instance.SetWinInterstitial();
            }
            //小于700的，赢三次获得一次插屏次数
            else if (CurClubScore < 700)
            {
                // Below 700, a credit is granted when the current boxer's WinCount is a multiple
                // of 3, such as its 3rd, 6th and 9th wins; WinCount has already been incremented
                // for this win.
                if (CurBoxerInfo.WinCount % 3 == 0)
                {
                    PlayerDataManager.Instance.SetWinInterstitial();
                }
            }
        }
        else//如果失败
        {
            //重新计算玩家的隐藏分值
            ClubManager.Instance.CalculScore(ref CurEnemyClubInfo.Score, ref _jsonSaveData.ClubScore, out winnerExp, out loserExp);
            //通过隐藏分计算俱乐部的总经验
            ClubManager.Instance.AddClubExp(ref CurEnemyClubInfo.CurExp, ref CurEnemyClubInfo.ClubLv, winnerExp);
            // On a loss the enemy club receives the winner share of experience and the player's
            // club the loser share; of the boxer counters only TotalCount rises.
            ClubManager.Instance.AddClubExp(ref _jsonSaveData.ClubExp, ref _jsonSaveData.ClubLv, loserExp);
            CurBoxerInfo.TotalCount++;
            if (PlayerPrefsTools.OpenedFirstCompetition)
            {
                // A loss adds to the defeat counter and resets the championship counter to 0,
                // again only once the first-competition flag is set.
                PlayerDataManager.Instance.AddDefeatNum();
                PlayerPrefsTools.SetChampionshipNum(0);
                PlayerPrefsTools.SetChampionshipRivalHadShow(false);
            }
        }
        // Sends one analytics event per milestone of the current boxer's TotalCount: after its Nth
        // match the event named for round N+1 goes out if the matching PlayerPrefs flag is 1. The
        // flag is then set to 0, so the event is not sent again until something sets it back to 1,
        // and a flag that was never set reads as 0 and sends nothing.
        switch (CurBoxerInfo.TotalCount)
        {
            case 1:
                if (PlayerPrefs.GetInt("two_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_2", false);
                    PlayerPrefs.SetInt("two_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("three_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_3", false);
                    PlayerPrefs.SetInt("three_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("four_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_4", false);
                    PlayerPrefs.SetInt("four_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("five_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_5", false);
                    PlayerPrefs.SetInt("five_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("six_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_6", false);
                    PlayerPrefs.SetInt("six_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("seven_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_7", false);
                    PlayerPrefs.SetInt("seven_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("eight_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_8", false);
                    PlayerPrefs.SetInt("eight_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("nine_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_9", false);
                    PlayerPrefs.SetInt("nine_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("ten_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_10", false);
                    PlayerPrefs.SetInt("ten_round", 0);
                    PlayerPrefs.Save();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("elven_round") == 1)
                {
                    AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_11", false);
                    PlayerPrefs.SetInt("elven_round", 0);
                    PlayerPrefs.Save();
                }
                break;
        }
        // Every total of 11 or more checks the twelve_round flag, so this last event also depends
        // on its flag and clears it after sending.
        if (CurBoxerInfo.TotalCount >= 11)
        {
            if (PlayerPrefs.GetInt("twelve_round") == 1)
            {
                AlneNorAdManager.Instance.TrackEvent("EVENT_TOKEN_ROUND_12", false);
                PlayerPrefs.SetInt("twelve_round", 0);
                PlayerPrefs.Save();
            }
        }
        // The highest-score update may fire the award refresh, then the club level event
        // recomputes unlocks for any level gained, and the final Save writes everything, including
        // the award flags that the refresh does not save itself.
        UpdateHighestRankScore();
        InvokeOnCulbLvChangeEvent();
        Save();
    }

    //俱乐部战斗模拟
    public void SimulateClubBattle()
    {
        // The stored enemy club array is handed to ClubManager, and the save is rewritten
        // afterwards.
        ClubManager.Instance.SimulateClubBattle(_jsonSaveData.EnemyClubInfo);
        Save();
    }

    /// <summary>
    /// 刷新每日显示Vip记录时间
    /// </summary>
    public void RefreshDayShowVipRecordTime()
    {
        // Stamps today's local date for the VIP popup; IsSameDayVipShowDay then reports true until
        // the calendar day changes.
        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;
        Save();
    }

    /// <summary>
    /// 刷新每日奖励记录时间
    /// </summary>
    public void RefreshDayAwardRecordTime()
    {
        // Stamps today's date, after which IsSameDayAwardDay is true for the rest of the day.
        _jsonSaveData.DayAwardRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayAwardRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayAwardRecordDay = DateTime.Now.Day;
        Save();
    }

    /// <summary>
    /// 刷新广告视频领取金币奖励记录时间
    /// </summary>
    public void RefreshVideoAdAwardMoneyRecordTime()
    {
        // Stamps today's date, after which IsSameDayVideoAdAwardMoney is true for the rest of the
        // day.
        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.Now.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.Now.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.Now.Day;
        Save();
    }

    /// <summary>
    /// 刷新广告视频领取体力奖励记录时间
    /// </summary>
    public void RefreshVideoAdAwardEnergyRecordTime()
    {
        // Stamps today's date, after which IsSameDayVideoAdAwardEnergy is true for the rest of the
        // day.
        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.Now.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.Now.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.Now.Day;
        Save();
    }

    /// <summary>
    /// 刷新奖励翻倍记录时间
    /// </summary>
    public void RefreshRewardDoubleRecordTime() 
    {
        // Stamps today's date, after which IsSameDayRewardDouble is true for the rest of the day;
        // the RewardDoubleTime counter is left unchanged.
        _jsonSaveData.RewardDoubleRecordYear = DateTime.Now.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.Now.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.Now.Day;
        Save();
    }

    /// <summary>
    /// 刷新生存时间领取记录
    /// </summary>
    public void RefreshAlieveRecordTime() 
    {
        // Stamps today's date for IsSameDayTime; the AlieveTime counter in PlayerPrefs is left
        // unchanged.
        _jsonSaveData.RewardAlieveDayYear = DateTime.Now.Year;
        _jsonSaveData.RewardAlieveDayMonth = DateTime.Now.Month;
        _jsonSaveData.RewardAlieveDayDay = DateTime.Now.Day;
        Save();
    }

    public void RefreshCloseClubShowInt() 
    {
        // Stamps today's date for IsSameDayCloseClubInfo and saves.
        _jsonSaveData.CloseClubInfoRecordYear = DateTime.Now.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.Now.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.Now.Day;
        Save();
    }
    //解锁所有物品
    public void UnlockAllItem()
    {
       
    }

    /// <summary>
    /// 程序退出调用，清除离线奖励领取记录时间
    /// </summary>
    private void OnApplicationQuit()
    {
        // Unity calls this when the application quits; it only resets the offline reward time in
        // PlayerDataManager and does not call Save.
        PlayerDataManager.Instance.ResetOfflineRewardTime();
    }

    public static void DeleteData()
    {
        // Removes only the JSON save file, leaving PlayerPrefs values and the in-memory data of a
        // live instance as they are. If DestroyInstacne follows, the next Instance access finds no
        // file and builds a new default save.
        if (File.Exists(PATH_SAVE))
        {
            File.Delete(PATH_SAVE);
        }
    }
    public void DestroyInstacne() {
        // Destroys the GameObject at once and clears the static field without writing the file
        // first, so changes that were never saved are dropped.
        DestroyImmediate(gameObject);
        _instance = null;
    }  
}
