using System;
using UnityEngine;

/// <summary>
/// Typed access to the PlayerPrefs keys of PlayerPrefsName. Bools are stored as 1/0, stamps and
/// dates as strings of a long. Each setter saves at once. Daily counts default to their GameConfig
/// values, as PlayerDataManager resets them each day.
/// </summary>
public class PlayerPrefsTools
{
    #region 开关与引导
    /// <summary>True until the first guided match ends.</summary>
    public static bool IsFirstIn { get { return GetBool(PlayerPrefsName.IsFirstIn, true); } }
    public static void SetIsFirstIn(bool value) { SetBool(PlayerPrefsName.IsFirstIn, value); }

    /// <summary>True once the guide is done.</summary>
    public static bool IsCompleteGuide { get { return GetBool(PlayerPrefsName.IsCompleteGuide, false); } }
    public static void SetIsCompleteGuide(bool value) { SetBool(PlayerPrefsName.IsCompleteGuide, value); }

    /// <summary>Sound effects on (default on).</summary>
    public static bool SoundSwitchIsOn { get { return GetBool(PlayerPrefsName.SoundSwitch, true); } }
    public static void SetSoundSwitch(bool value) { SetBool(PlayerPrefsName.SoundSwitch, value); }

    /// <summary>Music on (default on).</summary>
    public static bool MusicSwitchIsOn { get { return GetBool(PlayerPrefsName.MusicSwitch, true); } }
    public static void SetMusicSwitch(bool value) { SetBool(PlayerPrefsName.MusicSwitch, value); }

    /// <summary>Set by the first tournament match, whose result counts; championship wins count from then on.</summary>
    public static bool OpenedFirstCompetition { get { return GetBool(PlayerPrefsName.OpenedFirstCompetition, false); } }
    public static void SetOpenedFirstCompetition(bool value) { SetBool(PlayerPrefsName.OpenedFirstCompetition, value); }

    /// <summary>Whether the current fight is in its first round (unset reads false).</summary>
    public static bool IsFirstRound { get { return GetBool(PlayerPrefsName.IsFirstRound, false); } }
    public static void SetIsFirstRound(bool value) { SetBool(PlayerPrefsName.IsFirstRound, value); }
    #endregion

    #region 评论
    /// <summary>Rating award claimed; stored as 1, which PlayerDataManager reads raw.</summary>
    public static bool HaveGetEvaluationAward { get { return GetBool(PlayerPrefsName.HaveGetEvaluationAward, false); } }
    public static void SetHaveGetEvaluationAward(bool value) { SetBool(PlayerPrefsName.HaveGetEvaluationAward, value); }

    /// <summary>Whether the first rating pop-up has been shown.</summary>
    public static bool HaveShowFirstEvaluationPopUp { get { return GetBool(PlayerPrefsName.HaveShowFirstEvaluationPopUp, false); } }

    /// <summary>Rating panel already shown (reset each day until the award is claimed).</summary>
    public static bool HaveShowEvaluation { get { return GetBool(PlayerPrefsName.IsShowEvaluationPanel, false); } }
    public static void SetHaveShowEvaluation(bool value) { SetBool(PlayerPrefsName.IsShowEvaluationPanel, value); }
    #endregion

    #region 冠军赛
    /// <summary>Championship stage 0..3 (consecutive wins).</summary>
    public static int ChampionshipNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.ChampionshipNum, 0); } }
    public static void SetChampionshipNum(int value) { SetInt(PlayerPrefsName.ChampionshipNum, value); }

    /// <summary>Whether this stage's rivals were drawn and shown.</summary>
    public static bool ChampionshipRivalHadShow { get { return GetBool(PlayerPrefsName.ChampionshipRivalHadShow, false); } }
    public static void SetChampionshipRivalHadShow(bool value) { SetBool(PlayerPrefsName.ChampionshipRivalHadShow, value); }

    /// <summary>How many times the bracket has been entered.</summary>
    public static int InTournamentNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetTournamentNum, GameConfig.GET_TOURNAMENT_NUM); } }
    public static void SetTournamentNum(int value) { SetInt(PlayerPrefsName.GetTournamentNum, value); }
    #endregion

    #region 时间
    /// <summary>Seconds stamp (UtilsTools.GetTimeNowTimeStamp) of the last energy point; unset reads 0.</summary>
    public static long LastRecoveryEnergyTimeStamp { get { return GetLong(PlayerPrefsName.LastRecoveryEnergyTime); } }
    public static void SetLastRecoveryEnergyTimeStamp(long value) { SetLong(PlayerPrefsName.LastRecoveryEnergyTime, value); }

    /// <summary>Seconds stamp of the last offline-reward refresh; unset reads 0.</summary>
    public static long LastGetOfflineRewardStampTime { get { return GetLong(PlayerPrefsName.LastGetOfflineRewardStampTime); } }
    /// <summary>Stores time as Unix seconds, the unit of UtilsTools.GetTimeNowTimeStamp.</summary>
    public static void SetGetOfflineRewardStampTime(DateTime time) { SetLong(PlayerPrefsName.LastGetOfflineRewardStampTime, new DateTimeOffset(time).ToUnixTimeSeconds()); }

    /// <summary>Date of the last sign-in; unset reads DateTime.MinValue.</summary>
    public static DateTime LastSignDate { get { return new DateTime(GetLong(PlayerPrefsName.LastSignDate)); } }
    public static void SetSignDate(DateTime date) { SetLong(PlayerPrefsName.LastSignDate, date.Ticks); }
    #endregion

    #region 每日次数
    /// <summary>Offline rewards left today.</summary>
    public static int OfflineRewardNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.OfflineRewardNum, GameConfig.GET_OFFLING_REWARD); } }
    public static void SetOfflineNum(int value) { SetInt(PlayerPrefsName.OfflineRewardNum, value); }

    /// <summary>Glove leases left today.</summary>
    public static int LeaseResidueNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.LeaseResidueNum, GameConfig.LEASE_TIMES_EVERY_DAY); } }
    public static void SetLeaseResideNum(int value) { SetInt(PlayerPrefsName.LeaseResidueNum, value); }

    /// <summary>Energy videos left today.</summary>
    public static int EngryVideoNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetEngryByVideo, GameConfig.GET_ENGRY_BYVIDEO); } }
    public static void SetEngryVideo(int value) { SetInt(PlayerPrefsName.GetEngryByVideo, value); }

    /// <summary>Money videos left today.</summary>
    public static int MoneyVideoNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetMoneyByVideo, GameConfig.GET_MONEY_BYVIDEO); } }
    public static void SetMoneyVideo(int value) { SetInt(PlayerPrefsName.GetMoneyByVideo, value); }

    /// <summary>First full-HP videos left today.</summary>
    public static int OneFullBlood { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetoneFullBloodByVideo, GameConfig.GET_ONE_FULL_BLOOD_BYVIDEO); } }
    public static void SetOneFullBlood(int value) { SetInt(PlayerPrefsName.GetoneFullBloodByVideo, value); }

    /// <summary>Second full-HP videos left today.</summary>
    public static int TwoFullBlood { get { return PlayerPrefs.GetInt(PlayerPrefsName.GettwoFullBloodByVideo, GameConfig.GET_TWO_FULL_BLOOD_BYVIDEO); } }
    public static void SetTwoFullBlood(int value) { SetInt(PlayerPrefsName.GettwoFullBloodByVideo, value); }

    /// <summary>Double-reward videos left today.</summary>
    public static void SetDoubleReward(int value) { SetInt(PlayerPrefsName.GetDoublePriceByVideo, value); }

    /// <summary>Add-time videos left today.</summary>
    public static int AddTimeNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetAddTimeByVideo, GameConfig.GET_ADD_TIME_BYVIDEO); } }
    public static void SetAddTimeNum(int value) { SetInt(PlayerPrefsName.GetAddTimeByVideo, value); }

    /// <summary>Revive videos left today.</summary>
    public static int ResureNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetResureByVideo, GameConfig.GET_RESGURSE_BYVIDEO); } }
    public static void SetResureNum(int value) { SetInt(PlayerPrefsName.GetResureByVideo, value); }

    /// <summary>Surprise rewards left today.</summary>
    public static int SurpriseNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetSurpriseReward, GameConfig.GET_SURPRISE_REWARD); } }
    public static void SetSurpriseNum(int value) { SetInt(PlayerPrefsName.GetSurpriseReward, value); }

    /// <summary>Main-menu visits counted for the surprise pop-up today.</summary>
    public static int SurNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetSur, GameConfig.GET_SUR); } }
    public static void SetSurNum(int value) { SetInt(PlayerPrefsName.GetSur, value); }

    /// <summary>Surprise pop-ups still allowed today.</summary>
    public static int ImposeNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetSurImpose, GameConfig.GET_SURRISE_IMPOSE); } }
    public static void SetSurImpose(int value) { SetInt(PlayerPrefsName.GetSurImpose, value); }

    /// <summary>Free tournament entries by video left today.</summary>
    public static int MacthNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetMatchNum, GameConfig.GET_MATCH_NUM); } }
    public static void SetMatchNum(int value) { SetInt(PlayerPrefsName.GetMatchNum, value); }

    /// <summary>Main-menu entries counted so far.</summary>
    public static int MainNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetMainNum, GameConfig.GET_MAIN_NUM); } }
    public static void SetMainNum(int value) { SetInt(PlayerPrefsName.GetMainNum, value); }

    /// <summary>Remove-ads offers left today.</summary>
    public static int RmovedNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetRemoveNum, GameConfig.GET_REMOVED_NUM); } }
    public static void SetRemovedNum(int value) { SetInt(PlayerPrefsName.GetRemoveNum, value); }

    /// <summary>Interstitials shown today.</summary>
    public static int InsShowNum { get { return PlayerPrefs.GetInt(PlayerPrefsName.GetInsinsShowNum, GameConfig.GET_INTSSHOW_NUM); } }
    public static void SetInsShowNum(int value) { SetInt(PlayerPrefsName.GetInsinsShowNum, value); }
    #endregion

    private static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private static void SetBool(string key, bool value)
    {
        SetInt(key, value ? 1 : 0);
    }

    private static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    private static long GetLong(string key)
    {
        return long.Parse(PlayerPrefs.GetString(key, "0"));
    }

    private static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
        PlayerPrefs.Save();
    }
}
