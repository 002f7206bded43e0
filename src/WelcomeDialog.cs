/*
 * Runs a three-step sequence of sub-windows, welcome, club creation and recruit, chained through
 * animation events. Each Hide method plays an out clip, and the event at 1f on that clip opens the
 * next window; the event at 1f on each in clip makes that window visible. The public setters
 * collect the club name, flag and colour icon paths and the first boxer id, and CompleteCreate
 * writes them to the save. The event at the end of the recruit out clip closes this dialog, opens
 * the main menu and starts the guide if it isn't complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeDialog : BaseDialog<WelcomeDialog>
{
	private const string ANIM_NAME_WELCOME_IN = "UI_WelcomWindow_In";
	private const string ANIM_NAME_WELCOME_OUT = "UI_WelcomWindow_Out";

	private const string ANIM_NAME_CREATE_CLUB_IN = "UI_CreateClubWindow_In";
	private const string ANIM_NAME_CREATE_CLUB_OUT = "UI_CreateClubWindow_Out";

	private const string ANIM_NAME_RECRUIT_IN = "UI_RecruitWindow_In";
	private const string ANIM_NAME_RECRUIT_OUT = "UI_RecruitWindow_Out";

	private WelcomeFirstInSubDialog _firstInSubDialog;
	private WelcomeCreateClubSubDialog _createClubSubDialog;
	private WelcomeRecruitSubDialog _recruitSubDialog;
	private Animation _anim;

	private string _clubName;
	private string _clubFlagIconPath;
	private string _clubColorIconPath;
	private int _firstBoxerId;	//第一个选择的拳击手Id

	public override void Init ()
	{
		base.Init ();
		_anim = PanelTran.GetComponent<Animation>();

		_firstInSubDialog = new WelcomeFirstInSubDialog();
		_firstInSubDialog.BindSubDialog(PanelTran.Find("WelcomWindow").gameObject);

		_createClubSubDialog = new WelcomeCreateClubSubDialog();
		_createClubSubDialog.BindSubDialog(PanelTran.Find("CreateClubWindow").gameObject);

		_recruitSubDialog = new WelcomeRecruitSubDialog();
		_recruitSubDialog.BindSubDialog(PanelTran.Find("RecruitWindow").gameObject);

		// These six bindings define the step order: each in clip reveals its window, and each out
		// clip starts the next step or finishes.
		AnimationEventLoader animEvent = AnimationEventLoader.BuildBind(_anim);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_WELCOME_IN),1f,this.VisibleWelcome);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_WELCOME_OUT),1f,this.ShowCreateClub);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_CREATE_CLUB_IN),1f,this.VisibleCreateClube);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_CREATE_CLUB_OUT),1f,this.ShowRecruit);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_RECRUIT_IN),1f,this.VisibleRecruit);
		animEvent.AddEvent(_anim.GetClip(ANIM_NAME_RECRUIT_OUT),1f,this.OnCompleteCreate);
	}

	public override void AfterShow ()
	{
		base.AfterShow ();
		// Showing the dialog always starts again at the welcome step.
		ShowWelcome();
	}

	public override void AfterHide ()
	{
		base.AfterHide ();

		// All three sub-windows are hidden, whichever step had been reached.
		_firstInSubDialog.Hide();
		_createClubSubDialog.Hide();
		_recruitSubDialog.Hide();
	}

	#region Welcome
	private void ShowWelcome(){
		_anim.Play(ANIM_NAME_WELCOME_IN);
		// The sub-dialog is shown as the clip starts, but SetVisble(true) waits for the clip
		// event.
		_firstInSubDialog.Show();
	}

	private void VisibleWelcome(){
		_firstInSubDialog.SetVisble(true);
	}

	public void HideWelcome(){
		_anim.Play(ANIM_NAME_WELCOME_OUT);
		_firstInSubDialog.Hide();
	}

	#endregion

	#region CreateClub
	private void ShowCreateClub(){
		_anim.Play(ANIM_NAME_CREATE_CLUB_IN);
		_createClubSubDialog.Show();
	}

	private void VisibleCreateClube(){
		_createClubSubDialog.SetVisble(true);
	}

	public void HideCreateClub(){
		// Sends a tracking event as club creation is left, before its out clip plays.
		AlneNorAdManager.Instance.TrackEvent("poofkz", true);
		_anim.Play(ANIM_NAME_CREATE_CLUB_OUT);
		_createClubSubDialog.Hide();
	}
	#endregion

	#region Recruit
	private void ShowRecruit(){
		_anim.Play(ANIM_NAME_RECRUIT_IN);
		_recruitSubDialog.Show();
	}

	private void VisibleRecruit(){
		_recruitSubDialog.SetVisble(true);
	}

	public void HideRecruit(){
		_anim.Play(ANIM_NAME_RECRUIT_OUT);
		_recruitSubDialog.Hide();
	}

	/// <summary>
	/// Runs from the event on the recruit out clip, so it comes last in the chain.
	/// </summary>
	private void OnCompleteCreate(){
		AlneNorAdManager.Instance.TrackEvent("gfciik", true);
		Hide();
		//显示主菜单
		MainMenuDialog.Instance.Show(initAnim : true);
		// The competition guide starts only when PlayerPrefsTools reports the guide as incomplete.
		if(!PlayerPrefsTools.IsCompleteGuide){
			GuideDialog.Instance.StartGuideStartCompetition();
		}
	}
	#endregion

	public void SetClubName(string name){ _clubName = name;}

	public void SetClubFlagIconPath(string path){ _clubFlagIconPath = path; }

	public void SetClubColorIconPath(string path){ _clubColorIconPath = path; }

	public void SetFirstBoxerId(int boxerId){
		_firstBoxerId = boxerId;
	}

	/// <summary>
	/// Call this after the setters: unset strings stay null and the boxer id stays 0. It also
	/// stamps the current time as the last energy recovery.
	/// </summary>
	public void CompleteCreate(){
		SaveDataManager.Instance.CreateClub(_clubName,_clubFlagIconPath,_clubColorIconPath,_firstBoxerId);
		PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp());
	}
}
