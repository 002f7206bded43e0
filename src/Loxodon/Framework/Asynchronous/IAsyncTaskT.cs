/*
 * Result-carrying form of IAsyncTask with the same chained registrations and main-thread default.
 * OnPostExecute receives the TResult, and the task extends IAsyncResult<TResult>, so Result sits
 * beside IsDone.
 */
using System;

namespace Loxodon.Framework.Asynchronous
{
    public interface IAsyncTask<TResult> : IAsyncResult<TResult>
    {
        IAsyncTask<TResult> OnPreExecute(Action callback, bool runOnMainThread = true);
        IAsyncTask<TResult> OnPostExecute(Action<TResult> callback, bool runOnMainThread = true);
        IAsyncTask<TResult> OnError(Action<Exception> callback, bool runOnMainThread = true);
        IAsyncTask<TResult> OnFinish(Action callback, bool runOnMainThread = true);
        IAsyncTask<TResult> Start(int delay);
        IAsyncTask<TResult> Start();
    }
}
