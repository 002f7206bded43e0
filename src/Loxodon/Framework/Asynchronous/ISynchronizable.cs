namespace Loxodon.Framework.Asynchronous
{
    /// <summary>
    /// Synchronous access to a task's result, as IAsyncResult&lt;TResult&gt;.Synchronized() hands it out.
    /// </summary>
    public interface ISynchronizable<TResult>
    {
    }
}
