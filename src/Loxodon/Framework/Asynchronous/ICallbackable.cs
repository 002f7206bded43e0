/*
 * Registers a callback that is handed an IAsyncResult.
 */
using System;

namespace Loxodon.Framework.Asynchronous
{
    public interface ICallbackable
    {
        void OnCallback(Action<IAsyncResult> callback);
    }
}
