using System;
namespace Loxodon.Framework.Asynchronous
{
    /// <summary>
    /// Base of every task contract here. IsDone is the only state it exposes.
    /// </summary>
    public interface IAsyncResult
    {
        /// <summary>
        /// Returns true is the task finished
        /// </summary>
        bool IsDone { get; }
    }
}
