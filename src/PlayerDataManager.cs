/*
 * Keeps one player's session state for the game and restores per-day quotas in PlayerPrefs. The
 * first read of Instance creates a GameObject that survives scene loads and runs Init once. Init
 * clears the session flags and, whenever SaveDataManager reports that the award day differs,
 * writes fresh daily counts through PlayerPrefsTools and PlayerPrefs. Update adds energy over time
 * while recovery is switched on, and about once a minute it restamps the offline-reward time.
 * Other code reads the flags through getters, raises them with the Set/Padding methods and clears
 * them with the Done methods after showing the matching dialog.
 */
using UnityEngine;
using System;

public class PlayerDataManager : MonoBehaviour
{
	public delegate void DoneGetVideoAdAwardEventHandle();
	public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardMoneyEvent;
	public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardEnergyEvent;

	public const int FreeGoldTimeInterval = 120;
	/// <summary>
	/// GetVideoAwardMoney grants this same amount, so changing it also changes the video gold
	/// reward.
	/// </summary>
	public const int _ResurgenceForMoney = 200;
	public const int _AddTimeForMoney = 500;

	/// <summary>
	/// PlayerPrefs key holding the position in the sign-in cycle, which runs from 1 to
	/// SignProcessCount.
	/// </summary>
	public const string SignedNum = "SignedNum";
	/// <summary>
	/// PlayerPrefs key holding 1 once today's sign-in has been claimed; ReflashSignProcess sets it
	/// back to 0.
	/// </summary>
	public const string Signed = "Signed";

	public const string LastFreeGoldRecordStamp = "LastFreeGoldDay";

	private static readonly object _lock = new object();
	/// <summary>
	/// Set once, inside the lock in Instance; no other member of this class writes it.
	/// </summary>
	private static PlayerDataManager _instance;

	private bool _isOpenRecoveryEnergy;
	/// <summary>
	/// Cached copy of the persisted recovery stamp; every write through
	/// SetLastRecoveryEnergyTimeStamp is followed by RefreshLastRecoveryEnergyTimeStamp so the two
	/// stay equal.
	/// </summary>
	private long _lastRecoveryEnergyTimeStamp;
	/// <summary>
	/// Seconds left until the next energy point; it is updated only on frames where no whole point
	/// has accrued yet.
	/// </summary>
	private int _recoveryEnergySecond;

	private bool _isNeedShowDayVip;
	private bool _isNeedShowFirstCompetitionVip;

	private bool _isNeedShowDefeatVip;

	private bool _isNeedShowSuperPackageWhenWin;
	private bool _isNeedShowInterstitialWhenWin;

    private bool _isNeedShowEvaluationWhenWin;
	/// <summary>
	/// Consecutive losses; AddVictoryNum sets it back to 0, and AddDefeatNum does too once the VIP
	/// threshold is reached.
	/// </summary>
	private int  _defeatNum;
	/// <summary>
	/// Wins in this session; only Init sets it back to 0.
	/// </summary>
	private int _winNum;

	private bool _haveDayAward;

	private bool _haveVideoAdAwardMoney;            //每日看视频
	private bool _haveVideoAdAwardEnergy;

	private bool _haveVideoAdAwardDouble;
	private bool _haveVideoAlieve;

	private int _consecutiveVictoryNum; // 连胜几场
	private bool _isNeedShowEvaluationDialog;
	private bool _haveEvaluated;
    private bool _closedFiveStarWind;
    private bool ShowInterstitialOneTimePerDay;

	private int _offlineRewardMoney;
	private float _offlineRefreshInterval=60f;          //每分钟刷新一次离线收益展示
	private bool _haveShowOfflineRewardDialog;
	private bool _haveOfflineReward;

	private bool _equipLeaseGlove; // 是否租赁拳套

	private int _competitionWinMoney;
	private int _competitionCostMoney;
	private int _competitionCostEnergy;
    /// <summary>
    /// Seconds gathered in Update toward the next offline-stamp refresh.
    /// </summary>
    float _offlineRefreshTimer = 0;
	private bool _isGuideCompetition; // 是否强制引导比赛

	/// <summary>
	/// Double-checked locking: the outer null test skips the lock once the instance exists, and the
	/// inner test stops a second thread from creating a second component. Init runs right after
	/// AddComponent, before the property returns.
	/// </summary>
	public static PlayerDataManager Instance {
		get {
			if (_instance == null) {
				lock (_lock) {
					if (_instance == null) {
						GameObject obj = new GameObject ("(Singleton)PlayerData");
						DontDestroyOnLoad (obj);

						_instance = obj.AddComponent<PlayerDataManager> ();
						_instance.Init ();
					}
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// 刚进入比赛，获胜可以得到的钱可得到
	/// </summary>
	public int CompetitionWinMoney{ 
		get {
			return _competitionWinMoney;
		} 
	}
	public int ResurgenceForMoney{ 
		get{ 
			return _ResurgenceForMoney;
		} 
	}
	public int AddTimeForMoney{ 
		get{ 
			return _AddTimeForMoney;
		} 
	}


	/// <summary>
	/// Gets the competition cost money.
	/// 读取比赛消费金币
	/// </summary>
	/// <value>The competition cost money.</value>
	public int CompetitionCostMoney{ 
		get {
			return _competitionCostMoney;
		} 
	}

	/// <summary>
	/// Gets the competition cost energy.
	/// 读取比赛消费能量
	/// </summary>
	/// <value>The competition cost energy.</value>
	public int CompetitionCostEnergy{ 
		get {
			return _competitionCostEnergy;
		} 
	}


	public int RecoveryEnergySecond {
		get {
			return _recoveryEnergySecond;
		}
	}


	public bool IsNeedShowDayVip {
		get {
			return _isNeedShowDayVip;
		}
	}

	public bool IsNeedShowFirstCompetitionVip {
		get {
			return _isNeedShowFirstCompetitionVip;
		}
	}

	public bool IsNeedShowDefeatVip {
		get {
			return _isNeedShowDefeatVip;
		}
	}

	public bool IsNeedShowSuperPackageWhenWin {
		get {
			return _isNeedShowSuperPackageWhenWin;
		}
	}

	public bool IsNeedShowInterstitialWhenWin {
		get {
			return _isNeedShowInterstitialWhenWin;
		}
	}

	public bool HaveDayAward {
		get {
			return _haveDayAward;
		}
	}

	public bool HaveVideoAdAwardMoney {
		get {
			return _haveVideoAdAwardMoney;
		}
	}

	public bool HaveVideoAdAwardEnergy {
		get {
			return _haveVideoAdAwardEnergy;
		}
	}

	public bool HaveVideoAdAwardDouble {
		get {
			return _haveVideoAdAwardDouble;
		}
	}
	public bool HaveVideoAlieveTime {
		get {
			return _haveVideoAlieve;
		}
	}

	public bool IsNeedShowEvaluationDialog {
		get {
			return _isNeedShowEvaluationDialog;
		}
	}

	public bool ClosedFiveStarWind {
		get {
			return _closedFiveStarWind;
		}
	}

	public bool EquipLeaseGlove {
		get {
			return _equipLeaseGlove;
		}
	}

	/// <summary>
	/// Reads 1 when the key has never been written.
	/// </summary>
	public int SignNum{
		get{return PlayerPrefs.GetInt (SignedNum, 1);}
	}

	private int SignProcessCount{get{return GameConfig.SIGN_PROCESS_COUNT;}}

	public bool IsSigned{
		get{return  PlayerPrefs.GetInt(Signed,0)==1;}
	}

	/// <summary>
	/// Session flags are reset on every launch. Each block guarded by IsSameDayAwardDay writes a
	/// new day's quota. Init records nothing about the day itself; in this class only DoneDayAward
	/// calls RefreshDayAwardRecordTime.
	/// </summary>
	private void Init ()
	{
		_isOpenRecoveryEnergy = false;
		_isNeedShowDayVip = true;
		_isNeedShowFirstCompetitionVip = false;
		_isNeedShowDefeatVip = false;
		_isNeedShowSuperPackageWhenWin = false;
		_isNeedShowInterstitialWhenWin = false;
		_isNeedShowEvaluationDialog = false;
		_haveEvaluated = false;
        _closedFiveStarWind = false;
		_isGuideCompetition = false;
		//是否已经达成广告观看的条件
		CheckVideoAdAwardState ();

		if (!SaveDataManager.Instance.IsSameDayAwardDay) {
			//今天没有领取每日奖励
			_haveDayAward = true;
		} else {
			//今天已经领取
			_haveDayAward = false;
		}
		//玩家当前连败场次
		_defeatNum = 0;
		//玩家当前连胜场次
		_winNum = 0;

		RefreshLastRecoveryEnergyTimeStamp ();

		_haveShowOfflineRewardDialog = false;

		// Restores the day's offline claim count before CheckOfflineReward reads it, so the first
		// launch of a new day can offer the reward.
		if (!SaveDataManager.Instance.IsSameDayAwardDay) {
			// 领取离线收益次数重置
            //离线奖励
            PlayerPrefsTools.SetOfflineNum(GameConfig.GET_OFFLING_REWARD);
            
		}
		CheckOfflineReward ();

		if (!SaveDataManager.Instance.IsSameDayAwardDay) {
            //租赁拳套
			// 租赁拳套次数重置
            PlayerPrefsTools.SetLeaseResideNum(GameConfig.LEASE_TIMES_EVERY_DAY);
        }

        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频回复一次能量
            PlayerPrefsTools.SetEngryVideo(GameConfig.GET_ENGRY_BYVIDEO);
        }

        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频领取金币
            PlayerPrefsTools.SetMoneyVideo(GameConfig.GET_MONEY_BYVIDEO);
        }

        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频恢复一次血量
            PlayerPrefsTools.SetOneFullBlood(GameConfig.GET_ONE_FULL_BLOOD_BYVIDEO);
        }
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频恢复两次血量
            PlayerPrefsTools.SetTwoFullBlood(GameConfig.GET_TWO_FULL_BLOOD_BYVIDEO);
        }
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频免费复活1次
            PlayerPrefsTools.SetResureNum(GameConfig.GET_RESGURSE_BYVIDEO);
        }
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频添加60s
            PlayerPrefsTools.SetAddTimeNum(GameConfig.GET_ADD_TIME_BYVIDEO);
        }
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //看视频双倍奖励
            PlayerPrefsTools.SetDoubleReward(GameConfig.GET_DOUBLE_PRICE_BYVIDEO);
        }
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            //  每天开始
            //转盘次数
            PlayerPrefsTools.SetSurNum(GameConfig.GET_SUR);
            //额外奖励次数
            PlayerPrefsTools.SetSurpriseNum(GameConfig.GET_SURPRISE_REWARD);
            //额外判罚次数
            PlayerPrefsTools.SetSurImpose(GameConfig.GET_SURRISE_IMPOSE);
            //清除负面次数
            PlayerPrefsTools.SetRemovedNum(GameConfig.GET_REMOVED_NUM);
            //成功插屏展示次数
            PlayerPrefsTools.SetInsShowNum(GameConfig.GET_INTSSHOW_NUM);
            //比赛次数
            PlayerPrefsTools.SetMatchNum(GameConfig.GET_MATCH_NUM);

            // While the evaluation award is still unclaimed, clearing this flag lets
            // EvaluationPopUp raise the dialog again on the new day.
            if (!PlayerPrefsTools.HaveGetEvaluationAward)
                {
                PlayerPrefsTools.SetHaveShowEvaluation(false);
            }
        }
		if (!SaveDataManager.Instance.IsSameDayAwardDay) {

            PlayerPrefs.SetInt("loading_enter", 1);//当天加载界面次数
            PlayerPrefs.SetInt("main_enter", 1);//当天主界面场景次数
            PlayerPrefs.SetInt("one_score", 1);//当天first的查看比分次数
            PlayerPrefs.SetInt("two_score", 1);//当天second的查看比分次数
            PlayerPrefs.SetInt("three_score", 1);//当天semi的查看比分次数
            PlayerPrefs.SetInt("four_score", 1);//当天final的查看比分次数
            PlayerPrefs.SetInt("five_score", 1);//当天四星的查看比分次数
            PlayerPrefs.SetInt("six_score", 1);//当天五星的查看比分次数
            PlayerPrefs.SetInt("seven_score", 1);//当天六星的查看比分次数
            PlayerPrefs.SetInt("eight_score", 1);//当天锦标赛的查看比分次数。
            PlayerPrefs.SetInt("nine_score", 1);//当天小组细节查看比分次数
            PlayerPrefs.SetInt("ten_score", 1);//当天排位赛查看比分的次数
            PlayerPrefs.SetInt("one_round", 1);//当天first一回合
            PlayerPrefs.SetInt("two_round", 1);//……
            PlayerPrefs.SetInt("three_round", 1);
            PlayerPrefs.SetInt("four_round", 1);//当天gold begin回合
            PlayerPrefs.SetInt("five_round", 1);//当天gold one……
            PlayerPrefs.SetInt("six_round", 1);//当天gold two……
            PlayerPrefs.SetInt("seven_round", 1);//当天diamond one……
            PlayerPrefs.SetInt("eight_round", 1);//当天diamond two……
            PlayerPrefs.SetInt("nine_round", 1);//当天gold eight……
            PlayerPrefs.SetInt("ten_round", 1);//当天gold nine……
            PlayerPrefs.SetInt("elven_round", 1);//当天diamond nine……
            PlayerPrefs.SetInt("twelve_round", 1);//当天diamond ten……

            // Writes the per-day entry counters above to disk at once.
            PlayerPrefs.Save();

        }
        // Any leased glove is dropped on each launch, whatever the day.
        _equipLeaseGlove = false;
	}

	void Update ()
	{
		// Energy recovery runs only between OpenEnergyRecoveryLogic and CloseEnergyRecoveryLogic.
		if (_isOpenRecoveryEnergy) {
			RecoveryEnergyLogic ();
		}

		// The stamp stays within about a minute of the present while the game runs.
		// CheckOfflineReward at a later start therefore measures time since play stopped, not
		// since the last claim.
		_offlineRefreshTimer += Time.deltaTime;
		if (_offlineRefreshTimer >= _offlineRefreshInterval)
		{
			ResetOfflineRewardTime();
			// Setting the timer to 0 instead of subtracting the interval drops the part of a frame
			// that ran past 60 seconds.
			_offlineRefreshTimer = 0f;
		}
	}

	void RefreshLastRecoveryEnergyTimeStamp ()
	{
		_lastRecoveryEnergyTimeStamp = PlayerPrefsTools.LastRecoveryEnergyTimeStamp;
	}

	/// <summary>
	/// Rereads the persisted stamp so the first recovery frame does not use a stale cached value.
	/// </summary>
	public void OpenEnergyRecoveryLogic ()
	{
		_isOpenRecoveryEnergy = true;
		RefreshLastRecoveryEnergyTimeStamp ();
	}

	public void CloseEnergyRecoveryLogic ()
	{
		_isOpenRecoveryEnergy = false;
	}

	/// <summary>
	/// With full energy, the stamp is pinned to now, so recovery counts from the moment energy
	/// drops below full. Otherwise whole points come from integer division and the remainder is
	/// progress toward the next point. For example, with a 300-second period and 750 seconds
	/// elapsed: 2 points are added and 150 seconds carry over. With 120 seconds elapsed, no point
	/// is added and _recoveryEnergySecond becomes 180.
	/// </summary>
	private void RecoveryEnergyLogic ()
	{
		if (SaveDataManager.Instance.IsFullEnergy) {
			PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp (UtilsTools.GetTimeNowTimeStamp ());
			RefreshLastRecoveryEnergyTimeStamp ();
			return;
		}

		long nowTimeStamp = UtilsTools.GetTimeNowTimeStamp ();
		long interval = nowTimeStamp - _lastRecoveryEnergyTimeStamp;

		int countRecoveryEnergy = (int)(interval / GetCurRecoveryEnergyTime ());
		int spentOnNextEnergyTime = (int)(interval % GetCurRecoveryEnergyTime ()); //当前正在回复的能量已经花费的时间

		if (countRecoveryEnergy > 0) {
			//增加活力
			SaveDataManager.Instance.RecoveryEnergy (countRecoveryEnergy);

			//如果未满再刷新时间
			if (!SaveDataManager.Instance.IsFullEnergy) {
				// Backdating by the remainder keeps partial progress. When energy became full, the
				// stamp is left unchanged and the next frame's full branch sets it to now.
				PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp (UtilsTools.GetTimeNowTimeStamp () - spentOnNextEnergyTime);
			}

			RefreshLastRecoveryEnergyTimeStamp ();
		} else {
			_recoveryEnergySecond = GetCurRecoveryEnergyTime () - spentOnNextEnergyTime;
		}
	}

	/// <summary>
	/// 获得当前使用的回复能量的时间
	/// </summary>
	/// <returns>The cur recovery energy time.</returns>
	int GetCurRecoveryEnergyTime ()
	{
		// VIP players use a separate recovery period.
		return SaveDataManager.Instance.IsVip ? GameConfig.VIP_RECOVERY_ENERGY_TIME : GameConfig.RECOVERY_ENERGY_TIME;
	}


	/// <summary>
	/// 计算比赛胜利可以获得的现金
	/// 两倍报名费
	/// 如果为vip，再翻两倍
	/// </summary>
	/// <param name="costMoney">Cost money.</param>
	public void CalculWinMoney (int costMoney)
	{
		if (SaveDataManager.Instance.IsVip) {
			_competitionWinMoney = costMoney * GameConfig.COMPETITION_MONEY_COFF * 2;
		} else {
			_competitionWinMoney = costMoney * GameConfig.COMPETITION_MONEY_COFF;
		}
	}

	/// <summary>
	/// Sets the competition cost.
	/// </summary>
	/// <param name="costMoney">Cost money.</param>
	/// <param name="costEnergy">Cost energy.</param>
	public void SetCompetitionCost (int costMoney, int costEnergy)
	{
		_competitionCostMoney = costMoney;
		_competitionCostEnergy = costEnergy;
	}

	/// <summary>
	/// Cuts the competition cost.
	/// </summary>
	public void CutCompetitionCost ()
	{
		//扣除竞赛所需的能量和金币
		SaveDataManager.Instance.CutMoney (_competitionCostMoney);
		SaveDataManager.Instance.CutEnery (_competitionCostEnergy);
	}

	/// <summary>
	/// Clears the flag for this session and persists the time the dialog was shown.
	/// </summary>
	public void DoneShowDayVip ()
	{
		_isNeedShowDayVip = false;
		SaveDataManager.Instance.RefreshDayShowVipRecordTime ();
	}

	public void DoneShowFirstCompetitionVip ()
	{
		_isNeedShowFirstCompetitionVip = false;
	}

	public void PaddingShowFirstCompetitionVip ()
	{
		_isNeedShowFirstCompetitionVip = true;
	}

	public void PaddingShowDefeatVip ()
	{
		_isNeedShowDefeatVip = true;
	}

	public void DoneShowDefeatVip ()
	{
		_isNeedShowDefeatVip = false;
	}

	//赢得比赛的弹窗红包
	public void SetWinSuperPackagePopUp ()
	{
		_isNeedShowSuperPackageWhenWin = true;
	}

	public void DoneSuperPackageWinPopUp ()
	{
		_isNeedShowSuperPackageWhenWin = false;
	}

	//赢得比赛的插屏展示
	public void SetWinInterstitial ()
	{
		_isNeedShowInterstitialWhenWin = true;
	}

	public void DoneWinInterstitial ()
	{
		_isNeedShowInterstitialWhenWin = false;
	}

	/// <summary>
	/// The sign-in cycle advances before ClockInDialog is shown, so the dialog sees the new SignNum
	/// with Signed already back at 0. The daily award flag and its record time are updated after
	/// that.
	/// </summary>
	public void DoneDayAward ()
	{
		ReflashSignProcess ();
		BaseDialog<ClockInDialog>.Instance.Show ();
		BaseDialog<ClockInDialog>.Instance.SetHierarchy (true, 0);

		_haveDayAward = false;

		SaveDataManager.Instance.RefreshDayAwardRecordTime ();
	}

	/// <summary>
	/// Saves today's date; IsPreSignedDay compares against it on the following day.
	/// </summary>
	public void SignedSucess(){
		PlayerPrefsTools.SetSignDate (DateTime.Today);
		PlayerPrefs.SetInt (Signed, 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Advances the cycle only when the last sign-in was yesterday, and wraps to 1 after the last
	/// step. For example, with SIGN_PROCESS_COUNT of 7: 3 becomes 4, and 7 becomes 1. A missed day,
	/// or no earlier sign-in, also gives 1.
	/// </summary>
	public void ReflashSignProcess(){
		if (!IsPreSignedDay) {
			PlayerPrefs.SetInt (SignedNum, 1);
		} else {
			if(SignNum==SignProcessCount){
				PlayerPrefs.SetInt (SignedNum, 1);
			}else{
				PlayerPrefs.SetInt (SignedNum, SignNum + 1);
			}
		}
		PlayerPrefs.SetInt (Signed, 0);
		PlayerPrefs.Save ();

	}

	/// <summary>
	/// Compares only the calendar date of the last sign-in with yesterday's local date; the time of
	/// day is ignored.
	/// </summary>
	private bool IsPreSignedDay{
		get{
			DateTime lastTime = PlayerPrefsTools.LastSignDate;
			DateTime preTime = DateTime.Now.AddDays (-1);
			if (lastTime.Year == preTime.Year && lastTime.Month == preTime.Month && lastTime.Day == preTime.Day) {
				return true;
			} else {
				return false;
			}
		}
	}

	public int OfflineRewardMoney {
		get {
			return _offlineRewardMoney;
		}
	}

	public bool HaveShowOfflineRewardDialog {
		get {
			return _haveShowOfflineRewardDialog;
		}
	}

	public bool HaveOfflineReward {
		get {
			return _haveOfflineReward;
		}
	}

	/// <summary>
	/// Adds the defeatNum.
	/// </summary>
	public void AddDefeatNum ()
	{
		ResetVictoryNum ();
		_defeatNum++;
		if (_defeatNum >= GameConfig.DEFEAT_SHOW_VIP_CHECEK_NUM) {
			//出现上神卡激活弹窗
			PaddingShowDefeatVip ();
			ResetDefeatNum ();
		}
	}

	/// <summary>
	/// 获得_defeatNum.
	/// </summary>
	public int GetDefeatNum ()
	{
		return _defeatNum;
	}

	public void ResetDefeatNum ()
	{
		_defeatNum = 0;
	}

	/// <summary>
	/// 比赛胜利出现弹窗的胜场
	/// </summary>
	public void SetSuperPackagePopUpCondition ()
	{
		_winNum++;
		switch (_winNum) {
		case 3:
		case 6:
		case 9:
		case 15:
		case 20:
			SetWinSuperPackagePopUp ();
			break;
		}
	}

	/// <summary>
	/// The literal key equals PlayerPrefsName.HaveGetEvaluationAward. The dialog is requested when
	/// the total competition count is a multiple of 10, which includes 0. This method never clears
	/// the flag.
	/// </summary>
	public void EvaluationPopUp()
	{
        if (PlayerPrefs.GetInt("HaveGetEvaluationAward") == 1 || PlayerPrefsTools.HaveShowEvaluation)
        {
            //已经评论过
            return;
        }
        if (SaveDataManager.Instance.TotalCompetitionCount % 10 == 0)
        {
            _isNeedShowEvaluationDialog = true;
        }
        
    }
    public void HaveEvaluated()
    {
        _haveEvaluated = true;
    }

    /// <summary>
    /// Checks the video ad award bouble state.
    /// </summary>
    public void CheckVideoAdAwardBoubleState ()
	{
		_haveVideoAdAwardDouble = true;
		if (SaveDataManager.Instance.IsSameDayRewardDouble) {
			if (SaveDataManager.Instance.RewardDoubleTime >= GameConfig.MAX_REWARD_DOUBLE_TIME_PER_DAY) {
				_haveVideoAdAwardDouble = false;
			}
		} else {
			SaveDataManager.Instance.ResetRewardDoubleTime ();
		}
	}

	/// <summary>
	/// 是否看视频能拿到红包
	/// </summary>
	/// <returns><c>true</c>, if video havealieve was checked, <c>false</c> otherwise.</returns>
	public bool CheckVideohaveAlieve ()
	{
		if (SaveDataManager.Instance.IsSameDayTime) {
			if (SaveDataManager.Instance.AlieveTime >= GameConfig.MAX_REWARD_Alieve_TIME_PER_DAY) {
				return false;
			}
		} else {
			SaveDataManager.Instance.ReseAlieveTime ();
		}
		return true;
	}

	/// <summary>
	/// Uses the day record of the money video award; the count is reset when that day differs.
	/// </summary>
	public bool CheckhaveFreeGold ()
	{
		if (SaveDataManager.Instance.IsSameDayVideoAdAwardMoney) {
			if (SaveDataManager.Instance.FreeGoldTime >= GameConfig.MAX_REWARD_FreeGold_TIME_PER_DAY) {
				return false;
			}
		} else {
			SaveDataManager.Instance.ReseFreeGoldTime ();
		}
		return true;
	}

	/// <summary>
	/// Checks the video ad award state.
	/// </summary>
	private void CheckVideoAdAwardState ()
	{
		_haveVideoAdAwardMoney = true;
		_haveVideoAdAwardEnergy = true;

		if (SaveDataManager.Instance.IsSameDayVideoAdAwardMoney) {
			_haveVideoAdAwardMoney = false;
		}

		if (SaveDataManager.Instance.IsSameDayVideoAdAwardEnergy) {
			_haveVideoAdAwardEnergy = false;
		}
	}

	/// <summary>
	/// Adds the gold, shows the tip, then records the claim so later launches on the same day
	/// report it as taken.
	/// </summary>
	public void GetVideoAwardMoney ()
	{
		SaveDataManager.Instance.AddMoney (_ResurgenceForMoney);
		BaseDialog<TipsDialog>.Instance.ShowGetItemTips (UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, _ResurgenceForMoney);
		DoneGetVideoAdAwardMoney ();
	}

	public void GetVideoAwardEnergy ()
	{
		SaveDataManager.Instance.AddEnergy (1);
		BaseDialog<TipsDialog>.Instance.ShowGetItemTips (UtilsTools.EnergyIconPath, UtilsTools.ItemEnergyName, 1);
		DoneGetVideoAdAwardEnergy ();
	}

	private void DoneGetVideoAdAwardMoney ()
	{
		_haveVideoAdAwardMoney = false;
		SaveDataManager.Instance.RefreshVideoAdAwardMoneyRecordTime ();
	}

	private void DoneGetVideoAdAwardEnergy ()
	{
		_haveVideoAdAwardEnergy = false;
		SaveDataManager.Instance.RefreshVideoAdAwardEnergyRecordTime ();
	}

	public void CheckFirstPopUpEvaluationDialog ()
	{
		EvaluationPopUp ();
	}

    /// <summary>
    /// A win always ends the defeat streak. Wins count toward the evaluation prompt only after the
    /// first evaluation pop-up has been shown; reaching the threshold raises the flag and restarts
    /// the count.
    /// </summary>
    public void AddVictoryNum ()
	{
		ResetDefeatNum ();
		if (!PlayerPrefsTools.HaveShowFirstEvaluationPopUp)
			return;
		_consecutiveVictoryNum++;
		if (_consecutiveVictoryNum >= GameConfig.CONSECUTIVE_VICTORY_SHOW_EVALUTION_COFF)
		{
			PaddingShowEvaluation ();
			ResetVictoryNum ();
		}
	}

	public void ResetVictoryNum ()
	{
		_consecutiveVictoryNum = 0;
	}

	public void PaddingShowEvaluation ()
	{
		_isNeedShowEvaluationDialog = true;
	}

	public void DoneShowEvaluation ()
	{
		_isNeedShowEvaluationDialog = false;
    }

	public void DoneCloseFiveStarWind ()
	{
        _closedFiveStarWind = true;
	}

	/// <summary>
	/// With no claims left, returns false and leaves the reward values as they were. A reward is
	/// offered only when elapsed seconds strictly exceed OFFLINE_MIN_TIME; otherwise the amount is
	/// cleared to 0.
	/// </summary>
	private bool CheckOfflineReward ()
	{
		if (PlayerPrefsTools.OfflineRewardNum <= 0) {
			return false;
		}

		long lastTime = PlayerPrefsTools.LastGetOfflineRewardStampTime;   //(再次打开游戏或暂停状态)最近刷新 金币收益的时间

		long nowTime =  UtilsTools.GetTimeNowTimeStamp();

		int second = (int)(nowTime - lastTime);

		if (second > GameConfig.OFFLINE_MIN_TIME) {
			CalculOfflineReward (second);
			_haveOfflineReward = true;
			return true;
		}

		_offlineRewardMoney = 0;
		_haveOfflineReward = false;
		return false;
    }

	/// <summary>
	/// Only seconds beyond the minimum earn growth, on top of a base amount; the sum is truncated
	/// to int and clamped. For example, with a 300-second minimum, 0.5 per second, a base of 10 and
	/// a cap of 1000: 1300 seconds gives 0.5×1000+10 = 510.
	/// </summary>
	private void CalculOfflineReward (int second)
	{
		second-=GameConfig.OFFLINE_MIN_TIME;
		int reward = (int)(GameConfig.OFFLINE_MONEY_GROW_PER_SEC * second + GameConfig.OFFLINE_MIN_MONEY_COUNT);
		_offlineRewardMoney = Mathf.Clamp (reward, 0, GameConfig.OFFLINE_MONEY_COUNT_MAX);
	}


	/// <summary>
	/// Uses up one of the day's claims and restamps the time so the next offline period starts now.
	/// It also marks the dialog as shown for this session.
	/// </summary>
	public void GetOfflineRewardSuccess ()
	{
		_haveShowOfflineRewardDialog = true;
		_haveOfflineReward = false;
		PlayerPrefsTools.SetOfflineNum (PlayerPrefsTools.OfflineRewardNum - 1);
		ResetOfflineRewardTime ();
	}

	public void ResetOfflineRewardTime ()
	{
		PlayerPrefsTools.SetGetOfflineRewardStampTime (System.DateTime.Now);
	}

	/// <summary>
	/// True while the day's lease count, reset in Init, is above zero.
	/// </summary>
	public bool HaveLeaseResidueNum {
		get {
			return PlayerPrefsTools.LeaseResidueNum > 0;
		}
	}

	public bool IsGuideCompetition {
		get {
			return _isGuideCompetition;
		}
	}

	public void LeaseSuccess ()
	{
		_equipLeaseGlove = true;
	}

	/// <summary>
	/// Ending the lease uses up one of the day's lease counts and sends a tracking event.
	/// </summary>
	public void DoneLeaseBeUsed ()
	{
		_equipLeaseGlove = false;
		CutLeaseResidueNum ();
		AlneNorAdManager.Instance.TrackEvent ("zega42",false);
	}

	void CutLeaseResidueNum ()
	{
		PlayerPrefsTools.SetLeaseResideNum (PlayerPrefsTools.LeaseResidueNum - 1);
	}

	public void SetGuideCompetition (bool isTrue)
	{
		_isGuideCompetition = isTrue;
	}
}
