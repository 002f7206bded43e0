/*
 * Generic form of ICallbackable, whose callback gets a typed IAsyncResult<TResult>.
 */
using System;

namespace Loxodon.Framework.Asynchronous
{
    public interface ICallbackable<TResult>
    {
        void OnCallback(Action<IAsyncResult<TResult>> callback);
    }
}
