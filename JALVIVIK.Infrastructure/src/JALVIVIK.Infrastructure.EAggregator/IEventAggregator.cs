/*
 * Contract of the in-process publish/subscribe that EventAggregator implements.
 */
namespace JALVIVIK.Infrastructure.EAggregator
{
    public interface IEventAggregator
    {
        void PublishEvent<T>(T eventToPublish);

        void SubscribeEvent(object subscriber);
    }
}
