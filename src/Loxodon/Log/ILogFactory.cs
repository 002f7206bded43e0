namespace Loxodon.Log
{
    using System;

    /// <summary>
    /// Source of loggers, looked up by generic type, by Type or by plain name.
    /// </summary>
    public interface ILogFactory
    {
        ILog GetLogger<T>();
        ILog GetLogger(Type type);
        ILog GetLogger(string name);
    }
}
