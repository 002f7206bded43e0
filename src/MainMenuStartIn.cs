/*
 * Sets up the main menu scene when it loads. It hides all dialogs, starts the menu sounds, wires
 * the main and ready cameras into the menu and ready dialogs, and hands the three boxer display
 * positions to BoxerMainMenuManager. A player with a created club gets the main menu and then a
 * chain of pop-up checks; anyone else gets the welcome dialog. The pop-up chain shares
 * SaveDataManager.ShowOnePopUpDialog: it is reset to false, and any step that shows something sets
 * it, so the steps that check it skip. The public methods only forward boxer and skin display
 * requests to BoxerMainMenuManager.
 */
using UnityEngine;

public class MainMenuStartIn : MonoBehaviour {

	/// <summary>
	/// 拳手位置
	/// </summary>
	public Transform BoxerMainPos;
	public Transform BoxerBluePos;
	public Transform BoxerRedPos;
	/// <summary>
	/// 摄像机
	/// </summary>
	public Camera CameraMain;
	public Camera CameraReady;

	void Awake() {
		UIManager.Instance.HideAllDialog();
		UISounds.Instance.Build();
		MainMenuSounds.Instance.PlayBGMMainMenu();
		// The ready camera starts hidden, so only the main camera is active when the menu appears.
		CameraReady.gameObject.SetActive(false);
		MainMenuCamera mainMenuCamera = MainMenuCamera.Build(CameraMain.gameObject);
		MainMenuDialog.Instance.BindCamera(mainMenuCamera, CameraReady);
		BoxerMainMenuManager.Instance.InitShowPos(BoxerMainPos, BoxerBluePos, BoxerRedPos);
		ReadyDialog.Instance.BindReadyCamera(CameraReady);
		if (SaveDataManager.Instance.IsCreatedClub) {
			MainMenuDialog.Instance.Show(true);
			// Until the guide is complete, the daily VIP prompt is marked done and the guide
			// starts instead, which skips the day award and offline reward checks.
			if (!PlayerPrefsTools.IsCompleteGuide) {
				PlayerDataManager.Instance.DoneShowDayVip();
				GuideDialog.Instance.StartGuideStartCompetition();
			} else {
				if (SaveDataManager.Instance.IsSameDayVipShowDay) {
					PlayerDataManager.Instance.DoneShowDayVip();
				}
				// Read before ResolveDayAwardLogic marks the award done, so the check below uses
				// whether an award was pending on entry.
				bool haveDayAward = PlayerDataManager.Instance.HaveDayAward;
				ResolveDayAwardLogic();
				if (!haveDayAward) {
					// The offline reward dialog needs all of these: no day award, a pending reward
					// not yet shown, GameConfig.OffOne on, and PlayerPrefsTools.MainNum above 2 (3
					// passes, 2 does not).
					if (PlayerDataManager.Instance.HaveOfflineReward && !PlayerDataManager.Instance.HaveShowOfflineRewardDialog && GameConfig.OffOne && PlayerPrefsTools.MainNum > 2) {
						OfflineRewardDialog.Instance.Show();
					}
				}
			}
			// The gate is reset before the chain, so the call order matters. The VIP and lease
			// steps ignore the gate. The evaluation and interstitial steps return if an earlier
			// step set it.
			SaveDataManager.Instance.ShowOnePopUpDialog = false;
			//开始弹出对话框
			//第一次进入游戏，评价
			ResolveVipDialogShowLogic();
			ResolveEvaluationShowLogic();
			ResolveLeaseOpenCompetition();
			ResolveInterstitialShowLogic();
		} else {
			WelcomeDialog.Instance.Show();
		}
	}
	/// <summary>
	/// 解析VIP显示逻辑
	/// </summary>
	private void ResolveVipDialogShowLogic() {
		// VIP or no-ads owners get no VIP offers.
		if (SaveDataManager.Instance.IsVip == true || SaveDataManager.Instance.HasSuperPackageOrNoAdv == true) {
			return;
		}
		if (PlayerDataManager.Instance.IsNeedShowDayVip) {
			PlayerDataManager.Instance.DoneShowDayVip();
		}
		// Each offer marks itself done so it appears once. Each also sets the gate, which stops
		// the evaluation and interstitial steps.
		if (PlayerDataManager.Instance.IsNeedShowSuperPackageWhenWin) {
			SaveDataManager.Instance.ShowOnePopUpDialog = true;
			SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = true;
			SuperPackageOrAdvDialog.Instance.PlayAnimIn();
			PlayerDataManager.Instance.DoneSuperPackageWinPopUp();
		}
		if (PlayerDataManager.Instance.IsNeedShowFirstCompetitionVip) {
			SaveDataManager.Instance.ShowOnePopUpDialog = true;
			SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = true;
			SuperPackageOrAdvDialog.Instance.PlayAnimIn();
			PlayerDataManager.Instance.DoneShowFirstCompetitionVip();
		}
		if (PlayerDataManager.Instance.IsNeedShowDefeatVip) {
		}
	}
	/// <summary>
	/// 解析评价对话框显示逻辑
	/// </summary>
	private void ResolveEvaluationShowLogic() {
		if (SaveDataManager.Instance.ShowOnePopUpDialog) {
			return;
		}
		// Runs the first-time evaluation check before IsNeedShowEvaluationDialog is read.
		PlayerDataManager.Instance.CheckFirstPopUpEvaluationDialog();

		if (PlayerDataManager.Instance.IsNeedShowEvaluationDialog) {
			SaveDataManager.Instance.ShowOnePopUpDialog = true;
			EvaluationDialog.Instance.PlayAnimIn();
			PlayerDataManager.Instance.DoneShowEvaluation();
		}
	}

	/// <summary>
	/// Shows a success-page interstitial after a win and a fail-page interstitial after a defeat.
	/// Each flag is marked done so it fires once. Both can show in one pass. VIP or no-ads owners
	/// get neither, and neither shows when an earlier step set the gate.
	/// </summary>
	private void ResolveInterstitialShowLogic() {
		if (SaveDataManager.Instance.IsVip == true || SaveDataManager.Instance.HasSuperPackageOrNoAdv == true) {
			return;
		}
		if (SaveDataManager.Instance.ShowOnePopUpDialog) {
			return;
		}
		if (PlayerDataManager.Instance.IsNeedShowInterstitialWhenWin) {
			AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_SUCCESS);
			Debug.Log("插屏");
			AlneNorAdManager.Instance.TrackEvent("4qwn3g");
			PlayerDataManager.Instance.DoneWinInterstitial();
		}
		if (PlayerDataManager.Instance.IsNeedShowDefeatVip) {
			AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_FAIL);
			Debug.Log("插屏");
			PlayerDataManager.Instance.DoneShowDefeatVip();
		}
	}
	/// <summary>
	/// 处理每日奖励逻辑
	/// </summary>
	private void ResolveDayAwardLogic() {
		// Marks a pending daily award as handled. Nothing is shown here.
		if (PlayerDataManager.Instance.HaveDayAward) {
			PlayerDataManager.Instance.DoneDayAward();
		}
	}
	/// <summary>
	/// 处理租用拳套
	/// </summary>
	private void ResolveLeaseOpenCompetition() {
		// With a leased glove equipped, the competition screen opens straight away. Setting the
		// gate then stops the interstitial step, which runs after this one.
		if (PlayerDataManager.Instance.EquipLeaseGlove) {
			MainMenuDialog.Instance.OpenCompetition();
			SaveDataManager.Instance.ShowOnePopUpDialog = true;
		}
	}

	/// <summary>
	/// 显示拳手
	/// </summary>
	public void ShowBoxerMain(int boxerId) {
		BoxerMainMenuManager.Instance.ShowBoxerMain(boxerId);
	}
	/// <summary>
	/// 设置拳手拳套皮肤ID
	/// </summary>
	public void SetBoxerMainGloveSkin(int gloveId) {
		BoxerMainMenuManager.Instance.SetBoxerMainGloveSkin(gloveId);
	}
	/// <summary>
	/// 设置拳手短裤皮肤ID
	/// </summary>
	public void SetBoxerMainShortSkin(int shortId) {
		BoxerMainMenuManager.Instance.SetBoxerMainShortSkin(shortId);
	}
	/// <summary>
	/// 还原角度拳手拳套短裤显示
	/// </summary>
	public void ResetToShowCurBoxerSkin() {
		BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
	}
}
