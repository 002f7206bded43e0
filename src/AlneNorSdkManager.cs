/// <summary>
/// Starts the overseas SDK and its store, once per run.
/// </summary>
public class AlneNorSdkManager
{
    private static AlneNorSdkManager _instance;
    private bool _isBuilt;

    /// <summary>
    /// The one manager, made on first use.
    /// </summary>
    public static AlneNorSdkManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new AlneNorSdkManager();
            return _instance;
        }
    }

    /// <summary>
    /// Starts the SDK and the store; later calls do nothing.
    /// </summary>
    public void Build()
    {
        if (_isBuilt)
            return;
        _isBuilt = true;
        AlneNorSdk.Init();
        AlneNorSdk.InitStore();
    }
}
