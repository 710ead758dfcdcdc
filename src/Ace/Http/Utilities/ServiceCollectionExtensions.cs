/*
 * Registers a factory-built singleton for a service type known only at run time. The container
 * calls the factory on the first request and then reuses its result.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Ace.Http.Utilities
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSingletonFactory(this IServiceCollection services, Type serviceType, Func<IServiceProvider, object> factory)
        {
            return services.AddSingleton(serviceType, factory);
        }
    }
}
