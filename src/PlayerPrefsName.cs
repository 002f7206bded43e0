/// <summary>
/// Names PlayerPrefs keys as constants so that code writing a value and code reading it use the
/// same string. Each value equals its constant name, except GetSurImpose, whose value is
/// "GetSurpriseImpose". PlayerDataManager.EvaluationPopUp reads the HaveGetEvaluationAward key as a
/// literal, so changing that value separates the two. Changing any value also leaves data saved
/// under the old key unread, and players' stored progress would then come back as defaults.
/// </summary>
public class PlayerPrefsName
{
	public const string ChampionshipNum="ChampionshipNum";
	public const string ChampionshipRivalHadShow="ChampionshipRivalHadShow";
	public const string SoundSwitch="SoundSwitch";
	public const string MusicSwitch="MusicSwitch";
	public const string IsFirstIn="IsFirstIn";
	public const string IsCompleteGuide="IsCompleteGuide";
	public const string LastRecoveryEnergyTime="LastRecoveryEnergyTime";
	public const string OpenedFirstCompetition="OpenedFirstCompetition";
	public const string HaveGetEvaluationAward="HaveGetEvaluationAward";
	public const string HaveShowFirstEvaluationPopUp="HaveShowFirstEvaluationPopUp";
	public const string LastSignDate="LastSignDate";
	public const string LastGetOfflineRewardStampTime="LastGetOfflineRewardStampTime";
	public const string OfflineRewardNum="OfflineRewardNum";
	public const string LeaseResidueNum="LeaseResidueNum";

	public const string GetEngryByVideo="GetEngryByVideo";
	public const string GetMoneyByVideo="GetMoneyByVideo";
	public const string GetoneFullBloodByVideo="GetoneFullBloodByVideo";
	public const string GettwoFullBloodByVideo="GettwoFullBloodByVideo";
	public const string GetDoublePriceByVideo="GetDoublePriceByVideo";
	public const string GetAddTimeByVideo="GetAddTimeByVideo";
	public const string GetResureByVideo="GetResureByVideo";

	public const string GetSurpriseReward="GetSurpriseReward";
	public const string GetSur="GetSur";
	public const string GetSurImpose="GetSurpriseImpose";
	public const string GetMatchNum="GetMatchNum";

	public const string IsFirstRound="IsFirstRound";
	public const string IsCompGuideToMain="IsCompGuideToMain";
	public const string IsShowEvaluationPanel="IsShowEvaluationPanel";

	public const string GetMainNum="GetMainNum";
	public const string GetRemoveNum="GetRemoveNum";
	public const string GetInsinsShowNum="GetInsinsShowNum";
	public const string GetTournamentNum="GetTournamentNum";
}
