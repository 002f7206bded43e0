/*
 * Static entry point for loggers: requests go to the registered factory if there is one, otherwise
 * to the built-in DefaultLogFactory, which is also exposed as Default.
 */
namespace Loxodon.Log
{
    using System;

    public static class LogManager
    {
        private static ILogFactory _factory;
        private static readonly DefaultLogFactory _defaultFactory = new DefaultLogFactory();

        public static DefaultLogFactory Default
        {
            get
            {
                return _defaultFactory;
            }
        }

        public static ILog GetLogger(Type type)
        {
            if (_factory != null)
                return _factory.GetLogger(type);
            else
                return _defaultFactory.GetLogger(type);


        }

        public static ILog GetLogger(String name)
        {
            if (_factory != null)
                return _factory.GetLogger(name);
            else
                return _defaultFactory.GetLogger(name);
        }

        /// <summary>
        /// Registering the same factory again changes nothing, but a different factory after the
        /// first one throws. Loggers handed out before registration stay cached in the default
        /// factory.
        /// </summary>
        public static void Registry(ILogFactory factory)
        {
            if (_factory != null && _factory != factory)
                throw new Exception("Don't register log factory many times");

            _factory = factory;
        }
    }
}
