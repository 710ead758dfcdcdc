/*
 * Sends one HTTP request described on the command line and prints the status and body of the
 * response. With only a URL it sends a GET. A second argument is parsed as JSON and sent as a POST
 * body under the content type that the JSON formatter is registered for.
 */
using Ace.Http.Models;
using Ace.Http.Native;
using Ace.Http.Performer;
using Literals;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- URL [JSON]");
                return 1;
            }

            var performer = new ServiceCollection().AddHttpNative().BuildServiceProvider().GetRequiredService<IPlatformRequestPerformer>();
            var request = new HttpRequest { HttpVerb = "GET", Url = args[0] };

            if (args.Length > 1)
            {
                request.HttpVerb = "POST";
                request.Body = JsonConvert.DeserializeObject(args[1]);
                request.Headers.ContentMediaType = StringTable.GetContentType();
                request.Headers.ContentCharset = "utf-8";
            }

            var exitCode = 1;
            // exitCode is read right after Send, so the program relies on Send calling one of its
            // callbacks before it returns. Print is also the failure callback, so failures are
            // printed too and leave exitCode at 1.
            performer.Send(request, typeof(object), response => { exitCode = 0; Print(response); }, Print);

            return exitCode;
        }

        private static void Print(HttpResponse response)
        {
            Console.WriteLine($"status: {response.StatusCode}");
            Console.WriteLine($"body: {response.Body}");
        }
    }
}
