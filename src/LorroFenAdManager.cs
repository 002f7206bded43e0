/// <summary>
/// The game's side of the LorroFen SDK: redemption codes, the service contacts (QQ, phone,
/// e-mail), remote switches and custom events.
/// </summary>
public class LorroFenAdManager
{
    private static LorroFenAdManager _instance;
    private readonly ILorroFenSdk _sdk;

    /// <summary>
    /// The one wrapper, made on first use; it starts the SDK.
    /// </summary>
    public static LorroFenAdManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new LorroFenAdManager();
            return _instance;
        }
    }

    private LorroFenAdManager()
    {
        _sdk = new LorroFenSdk(OnRedeemed);
        _sdk.Init();
    }

    /// <summary>
    /// Hands the code to the SDK; its answer shows in RedeemDialog.
    /// </summary>
    public void Redeem(string code)
    {
        _sdk.UseRedemptionCode(code);
    }

    private void OnRedeemed(bool isSuccess, string msg)
    {
        if (isSuccess)
            BaseDialog<RedeemDialog>.Instance.ShowSuccessTips();
        else
            BaseDialog<RedeemDialog>.Instance.ShowFailedTips(msg);
    }

    /// <summary>
    /// Opens QQ on the service number; true when it opened.
    /// </summary>
    public bool SkipQQ(string number)
    {
        return _sdk.SkipQQ(number);
    }

    /// <summary>
    /// Calls the service phone number.
    /// </summary>
    public void CallPhone(string number)
    {
        _sdk.CallPhone(number);
    }

    /// <summary>
    /// Opens an e-mail to the service.
    /// </summary>
    public void OpenEmail()
    {
        _sdk.OpenEmail();
    }

    /// <summary>
    /// Whether the remote switch named key is on.
    /// </summary>
    public bool CanShowSwich(string key)
    {
        return _sdk.CanShowSwich(key);
    }

    /// <summary>
    /// Sends a custom event.
    /// </summary>
    public void OnEvent(string id)
    {
        _sdk.OnEvent(id);
    }
}
