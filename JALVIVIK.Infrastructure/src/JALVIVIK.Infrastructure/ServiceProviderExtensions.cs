using System;

namespace JALVIVIK.Infrastructure
{
    public static class ServiceProviderExtensions
    {
        /// <summary>
        /// The service registered for T, or default(T) when the provider (and its parents) has
        /// none.
        /// </summary>
        public static T GetService<T>(this IServiceProvider provider)
        {
            return (T)provider.GetService(typeof(T));
        }
    }
}
