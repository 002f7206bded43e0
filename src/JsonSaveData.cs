/*
 * Gathers the game's whole saved state into one flat object that JsonManager writes and reads in a
 * single call. Its serializer options include fields, so every public field here travels to and
 * from the file, and so do the fields of the nested Json*Info arrays. A new instance starts with
 * false, zero and null arrays, so those arrays must be filled before anything indexes them.
 */
using System;

/// <summary>
/// The whole save written to Save.Json: club, current boxer and enemy, owned things, daily records.
/// Public fields, since SaveDataManager passes several of them by ref.
/// </summary>
[Serializable]
public class JsonSaveData
{
    //俱乐部
    public bool IsCreateClub;
    public string ClubName;
    public string ClubLogoIconPath;
    public string ClubColorPath;
    public int ClubLv;
    public int ClubExp;
    public int ClubScore;
    public int MaxClubLv;
    public int HighestRankScore;
    public int CurBoxerId;

    //当前敌人
    public string EnemyName;
    public int CurEnemyBoxerId;
    public int EnemyGloveId;
    public int EnemyShortId;
    public int EnemyClubId;
    public int EnemyAiConfigId;
    public int EnemyVit;
    public int EnemyStr;
    public int EnemySta;
    public int EnemySpe;

    //物品
    public JsonBoxerInfo[] BoxerInfo;
    public JsonGloveInfo[] GlovesInfo;
    public JsonShortInfo[] ShortsInfo;
    public JsonItemInfo[] ItemInfos;
    public JsonEnemyClubInfo[] EnemyClubInfo;
    public JsonRankScoreAwardInfo[] RankScoreAwardInfos;

    //购买与弹窗
    public bool IsVip;
    public bool IsBuyMobieBag;
    public bool HasSuperPackageOrNoAdv;
    public bool HasNoadv;
    public bool ShowOnePopUpDialog;
    public bool ShowInterstitialOneTimePerDay;
    public int RewardDoubleTime;

    //记录日期
    public int DayVipShowRecordYear;
    public int DayVipShowRecordMonth;
    public int DayVipShowRecordDay;
    public int DayAwardRecordYear;
    public int DayAwardRecordMonth;
    public int DayAwardRecordDay;
    public int VideoAdAwardMoneyRecordYear;
    public int VideoAdAwardMoneyRecordMonth;
    public int VideoAdAwardMoneyRecordDay;
    public int VideoAdAwardEnergyRecordYear;
    public int VideoAdAwardEnergyRecordMonth;
    public int VideoAdAwardEnergyRecordDay;
    public int RewardDoubleRecordYear;
    public int RewardDoubleRecordMonth;
    public int RewardDoubleRecordDay;
    public int RewardAlieveDayYear;
    public int RewardAlieveDayMonth;
    public int RewardAlieveDayDay;
    public int CloseClubInfoRecordYear;
    public int CloseClubInfoRecordMonth;
    public int CloseClubInfoRecordDay;
}
