namespace JALVIVIK.Infrastructure.EAggregator
{
    /// <summary>
    /// Implemented by a view that wants the events of type T published through the aggregator.
    /// </summary>
    public interface ISubscriber<T>
    {
        void OnEventHandler(T e);
    }
}
