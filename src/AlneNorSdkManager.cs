/// <summary>
/// Starts the overseas SDK and its store, once per run.
/// </summary>
public class AlneNorSdkManager
{
    private static AlneNorSdkManager _instance;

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
    /// Starts the SDK and the store.
    /// </summary>
    public void Build()
    {
        AlneNorSdk.Init();
        AlneNorSdk.InitStore();
    }
}
