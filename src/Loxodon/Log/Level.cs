namespace Loxodon.Log
{
    /// <summary>
    /// Log levels in rising order; a logger writes a message only at or above its factory's level.
    /// </summary>
    public enum Level
    {
        ALL = 0,
        DEBUG,
        INFO,
        WARN,
        ERROR,
        FATAL,
        OFF
    }
}
