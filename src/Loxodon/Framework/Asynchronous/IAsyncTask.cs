/*
 * Fluent task contract in which each callback registration returns the task so calls chain. Each
 * takes a runOnMainThread flag that defaults to true, and Start runs the task, optionally after a
 * delay.
 */
using System;

namespace Loxodon.Framework.Asynchronous
{
    public interface IAsyncTask : IAsyncResult
    {
        IAsyncTask OnPreExecute(Action callback, bool runOnMainThread = true);
        IAsyncTask OnPostExecute(Action callback, bool runOnMainThread = true);
        IAsyncTask OnError(Action<Exception> callback, bool runOnMainThread = true);
        IAsyncTask OnFinish(Action callback, bool runOnMainThread = true);
        IAsyncTask Start(int delay);
        IAsyncTask Start();
    }
}
