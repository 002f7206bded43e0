/*
 * Declares the logging contract the Loxodon code writes through. A logger has a Name and, for each
 * of five levels, three calls: a plain message, a message with an exception, and a format string
 * with args. It also has a flag telling whether that level is currently written.
 */
namespace Loxodon.Log
{
    using System;

    /// <summary>
    /// A named logger with one call per level and a check whether that level is written.
    /// </summary>
    public interface ILog
    {
        string Name { get; }

        /// <summary>
        /// LogImpl fills the format string of its *Format calls before checking the level. Testing
        /// the matching flag first skips that work when the level is filtered out.
        /// </summary>
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        void Debug(object message);
        void Debug(object message, Exception exception);
        void DebugFormat(string format, params object[] args);

        void Info(object message);
        void Info(object message, Exception exception);
        void InfoFormat(string format, params object[] args);

        void Warn(object message);
        void Warn(object message, Exception exception);
        void WarnFormat(string format, params object[] args);

        void Error(object message);
        void Error(object message, Exception exception);
        void ErrorFormat(string format, params object[] args);

        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void FatalFormat(string format, params object[] args);
    }
}
