/*
 * Registers the shared HTTP services as singletons: the response builder, a timestamp provider
 * giving Unix milliseconds, and a logger that writes to the console. It returns the same
 * collection, so calls can be chained.
 */
using Ace.Http.Performer.Builders;
using Ace.Http.Performer.Providers;
using Ace.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Http
{
    public static class HttpApplicationBuilderExtensions
    {
        public static IServiceCollection AddHttp(this IServiceCollection services)
        {
            services.AddSingleton(typeof(IHttpResponseBuilder), typeof(HttpResponseBuilder));
            services.AddSingleton(typeof(ITimestampProvider), typeof(TimestampProvider));
            services.AddSingleton(typeof(ILogger), typeof(ConsoleLogger));

            return services;
        }
    }
}
