using System;

namespace Loxodon.Framework.Asynchronous
{
    /// <summary>
    /// Adds a typed Result and two ways to reach it: Callbackable for callbacks, Synchronized for
    /// synchronous access.
    /// </summary>
    public interface IAsyncResult<TResult> : IAsyncResult
    {
        /// <summary>
        /// Get the task's result. 
        /// </summary>
        TResult Result { get; }

        /// <summary>
        /// Gets a callback that can be used asynchronously.
        /// </summary>
        /// <returns></returns>
        ICallbackable<TResult> Callbackable();

        /// <summary>
        /// Gets a callback that can be used syncly.
        /// </summary>
        /// <returns></returns>
        ISynchronizable<TResult> Synchronized();
    }
}
