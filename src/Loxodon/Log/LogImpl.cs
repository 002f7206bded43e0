/*
 * Implements ILog by sending all fifteen message calls to one private Write, which filters on the
 * level, stamps the text and picks an output. The level threshold and the Unity-or-console choice
 * are read from the DefaultLogFactory on every call, not copied at construction. Any later change
 * on the factory therefore reaches loggers already made.
 */
namespace Loxodon.Log
{
    using System;

    /// <summary>
    /// Logger made by DefaultLogFactory: writes through Unity's Debug when the factory's InUnity is
    /// set, else to the console, and only at or above the factory's Level.
    /// </summary>
    public class LogImpl : ILog
    {
        private readonly string _name;
        private readonly DefaultLogFactory _factory;

        public LogImpl(string name, DefaultLogFactory factory)
        {
            _name = name;
            _factory = factory;
        }

        public string Name { get { return _name; } }

        public bool IsDebugEnabled { get { return IsEnabled(Level.DEBUG); } }
        public bool IsInfoEnabled { get { return IsEnabled(Level.INFO); } }
        public bool IsWarnEnabled { get { return IsEnabled(Level.WARN); } }
        public bool IsErrorEnabled { get { return IsEnabled(Level.ERROR); } }
        public bool IsFatalEnabled { get { return IsEnabled(Level.FATAL); } }

        public void Debug(object message) { Write(Level.DEBUG, message, null); }
        public void Debug(object message, Exception exception) { Write(Level.DEBUG, message, exception); }
        /// <summary>
        /// string.Format runs before Write's level check. A filtered-out DebugFormat still pays for
        /// the formatting and still throws on a malformed format string.
        /// </summary>
        public void DebugFormat(string format, params object[] args) { Write(Level.DEBUG, string.Format(format, args), null); }

        public void Info(object message) { Write(Level.INFO, message, null); }
        public void Info(object message, Exception exception) { Write(Level.INFO, message, exception); }
        public void InfoFormat(string format, params object[] args) { Write(Level.INFO, string.Format(format, args), null); }

        public void Warn(object message) { Write(Level.WARN, message, null); }
        public void Warn(object message, Exception exception) { Write(Level.WARN, message, exception); }
        public void WarnFormat(string format, params object[] args) { Write(Level.WARN, string.Format(format, args), null); }

        public void Error(object message) { Write(Level.ERROR, message, null); }
        public void Error(object message, Exception exception) { Write(Level.ERROR, message, exception); }
        public void ErrorFormat(string format, params object[] args) { Write(Level.ERROR, string.Format(format, args), null); }

        public void Fatal(object message) { Write(Level.FATAL, message, null); }
        public void Fatal(object message, Exception exception) { Write(Level.FATAL, message, exception); }
        public void FatalFormat(string format, params object[] args) { Write(Level.FATAL, string.Format(format, args), null); }

        private bool IsEnabled(Level level)
        {
            // The enum order is the filter. With the factory at WARN (3), WARN, ERROR and FATAL
            // pass, while DEBUG (1) and INFO (2) are dropped. ALL (0) lets everything through, and
            // OFF (6) blocks all five levels.
            return level >= _factory.Level;
        }

        private void Write(Level level, object message, Exception exception)
        {
            if (!IsEnabled(level))
                return;

            // Example: an Info call by logger "Net" with message "ready" at 12:00:00.000 gives
            // "12:00:00.000 [INFO] Net - ready". With an exception, a newline and the exception's
            // text follow the message.
            string text = string.Format("{0:HH:mm:ss.fff} [{1}] {2} - {3}{4}", DateTime.Now, level, _name, message,
                exception == null ? "" : Environment.NewLine + exception);
            if (!_factory.InUnity)
            {
                Console.WriteLine(text);
                return;
            }
            // ERROR and FATAL go to LogError, WARN to LogWarning, and DEBUG and INFO to plain Log.
            if (level >= Level.ERROR)
                UnityEngine.Debug.LogError(text);
            else if (level == Level.WARN)
                UnityEngine.Debug.LogWarning(text);
            else
                UnityEngine.Debug.Log(text);
        }
    }
}
