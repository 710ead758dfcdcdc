/*
 * Registers the native HTTP stack: the core HTTP services, one shared HttpClient, the request
 * performer, and the JSON formatter with the provider that uses it. The provider's constructor
 * asks for the concrete JsonFormatter, so that type itself is registered.
 */
using Ace;
using Ace.Http.Native.Formatters;
using Ace.Http.Native.Performer;
using Ace.Http.Performer;
using Ace.Http.Performer.Builders;
using Ace.Http.Performer.Providers;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Ace.Http.Utilities;
using Newtonsoft.Json;
using Ace.Http.Formatters;

namespace Ace.Http.Native
{
    public static class HttpNativeApplicationBuilderExtensions
    {
        public static IServiceCollection AddHttpNative(this IServiceCollection services)
        {
            // http core
            services.AddHttp();

            // http client
            services.AddSingletonFactory(typeof(HttpClient), x => new HttpClient());

            // native platform performer with dependencies
            services.AddSingleton(typeof(IPlatformRequestPerformer), typeof(NativePlatformRequestPerformer));

            // formatters / formatter providers
            services.AddSingleton(typeof(JsonFormatter), typeof(JsonFormatter));
            // Resolving this provider pulls in the JsonFormatter singleton registered above.
            services.AddSingleton(typeof(IHttpMessageFormatterProvider), typeof(NativeHttpMessageFormatterProvider));

            return services;
        }
    }
}
