/*
 * Creates loggers on demand and caches them by key, so repeated requests return the same LogImpl.
 * The factory holds a Level and an InUnity flag and passes itself to each logger it creates.
 */
namespace Loxodon.Log
{
    using System;
    using System.Collections.Generic;

    public class DefaultLogFactory : ILogFactory
    {
        private Level _level;
        private Dictionary<string, ILog> repositories = new Dictionary<string, ILog>();
        private bool inUnity = true;

        public DefaultLogFactory()
        {
        }

        public Level Level
        {
            get
            {
                return _level;
            }

            set
            {
                _level = value;
            }
        }

        public bool InUnity
        {
            get
            {
                return inUnity;
            }

            set
            {
                this.inUnity = value;
            }
        }

        public ILog GetLogger<T>()
        {
            return GetLogger(typeof(T));
        }

        /// <summary>
        /// The cache key is the type's FullName, but the logger is named with the short Name. Two
        /// types with the same name in different namespaces therefore get separate loggers that
        /// carry the same name.
        /// </summary>
        public ILog GetLogger(Type type)
        {
            ILog log;
            if (repositories.TryGetValue(type.FullName, out log))
                return log;

            log = new LogImpl(type.Name, this);
            repositories[type.FullName] = log;
            return log;
        }

        /// <summary>
        /// Shares one cache with GetLogger(Type), so a string equal to a type's FullName returns
        /// that type's logger.
        /// </summary>
        public ILog GetLogger(string name)
        {
            ILog log;
            if (repositories.TryGetValue(name, out log))
                return log;

            log = new LogImpl(name, this);
            repositories[name] = log;
            return log;
        }
    }
}
