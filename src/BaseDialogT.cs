/// <summary>
/// The one instance of dialog T, made on first use: its panel is loaded and Init runs once. If the
/// panel has been destroyed (its UI root with it), the next use makes the dialog anew.
/// </summary>
public class BaseDialog<T> : BaseDialog where T : BaseDialog<T>, new()
{
    /// <summary>
    /// The instance made so far, null before the first Instance call.
    /// </summary>
    public static T _Instance;

    public static T Instance
    {
        get
        {
            if (_Instance == null || _Instance.PanelGo == null)
            {
                _Instance = new T();
                _Instance.Build();
            }
            return _Instance;
        }
    }
}
