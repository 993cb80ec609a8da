namespace JALVIVIK.Infrastructure.EAggregator
{
    public interface IEventAggregator
    {
        void PublishEvent<T>(T eventToPublish);

        void SubsribeEvent(object subscriber);
    }
}
