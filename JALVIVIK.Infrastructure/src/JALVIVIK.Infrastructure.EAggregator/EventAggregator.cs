using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Infrastructure.EAggregator
{
    /// <summary>
    /// In-process publish/subscribe: a published event goes to every subscriber that implements
    /// ISubscriber of the event's type. Subscribers are held weakly, because views subscribe when
    /// their page opens and nothing unsubscribes them when it closes.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly List<WeakReference> _subscribers = new List<WeakReference>();

        public void PublishEvent<T>(T eventToPublish)
        {
            List<ISubscriber<T>> targets;
            lock (_subscribers)
            {
                _subscribers.RemoveAll(r => !r.IsAlive);
                targets = _subscribers.Select(r => r.Target).OfType<ISubscriber<T>>().ToList();
            }
            foreach (ISubscriber<T> subscriber in targets)
            {
                subscriber.OnEventHandler(eventToPublish);
            }
        }

        public void SubscribeEvent(object subscriber)
        {
            lock (_subscribers)
            {
                // Subscribing the same view twice would deliver each event to it twice.
                if (!_subscribers.Any(r => ReferenceEquals(r.Target, subscriber)))
                {
                    _subscribers.Add(new WeakReference(subscriber));
                }
            }
        }
    }
}
