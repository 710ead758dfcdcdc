/*
 * Tests the native request performer end to end against an HttpListener on the loopback address.
 * Each test serves one reply with a chosen status, content type and text. It then checks which
 * callback ran, the response that callback got, and what the listener received. xUnit creates a
 * new instance for each test, so every test gets its own listener, which Dispose closes.
 */
using Ace.Http.Models;
using Ace.Http.Native;
using Ace.Http.Performer;
using Literals;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace Ace.Tests
{
    public class NativePlatformRequestPerformerTests : IDisposable
    {
        public class Item
        {
            public string Name { get; set; }

            public int Count { get; set; }
        }

        private readonly IPlatformRequestPerformer _performer = new ServiceCollection().AddHttpNative().BuildServiceProvider().GetRequiredService<IPlatformRequestPerformer>();
        private readonly HttpListener _listener = new HttpListener();
        private HttpListenerRequest _received;
        private string _receivedBody;

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>
        /// Binds to port 0 so the system picks an unused port, reads the number back, and then
        /// releases the port. One test uses such a port with nothing listening on it.
        /// </summary>
        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        // Serves one reply on 127.0.0.1 and keeps the request that it answered.
        private string Serve(int status, string contentType, string reply)
        {
            var url = $"http://127.0.0.1:{FreePort()}/";
            _listener.Prefixes.Add(url);
            _listener.Start();
            // The reply runs on a background task, so Serve can return the URL before any request
            // arrives. The task answers exactly one request.
            Task.Run(async () =>
            {
                var context = await _listener.GetContextAsync();
                _received = context.Request;
                // The request and its body are stored before the response is written. By the time
                // the performer has the reply, the test can read them.
                _receivedBody = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                var bytes = System.Text.Encoding.UTF8.GetBytes(reply);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            });
            return url;
        }

        /// <summary>
        /// Records which callback fired: onSuccess sets succeeded, while onFailed only stores the
        /// response. Reading result right after Send relies on the performer calling back before it
        /// returns. Every response must carry the same request object it was made from.
        /// </summary>
        private (bool succeeded, HttpResponse response) Send(HttpRequest request, Type responseType)
        {
            var succeeded = false;
            HttpResponse result = null;
            _performer.Send(request, responseType, response => { succeeded = true; result = response; }, response => result = response);
            Assert.Same(request, result.Request);
            return (succeeded, result);
        }

        [Fact]
        public void GetDeliversJsonReplyAndHeaders()
        {
            var request = new HttpRequest { HttpVerb = "GET", Url = Serve(200, StringTable.GetContentType(), "{\"Name\":\"a\",\"Count\":2}") };
            request.Headers.Headers["X-Test"] = "yes";

            var (succeeded, response) = Send(request, typeof(Item));

            Assert.True(succeeded);
            Assert.Equal(200, response.StatusCode);
            var item = Assert.IsType<Item>(response.Body);
            Assert.Equal("a", item.Name);
            Assert.Equal(2, item.Count);
            Assert.Equal("yes", _received.Headers["X-Test"]);
        }

        [Fact]
        public void PostSendsJsonBodyAndSkipsHeader()
        {
            var item = new Item { Name = "b", Count = 3 };
            var request = new HttpRequest { HttpVerb = "POST", Url = Serve(201, "text/plain", "ok"), Body = item };
            request.Headers.ContentMediaType = StringTable.GetContentType();
            request.Headers.ContentCharset = "utf-8";
            // Adds a text/plain header under the name the performer is expected to skip. The
            // assertions below check that the media type set in ContentMediaType still reaches the
            // server.
            request.Headers.Headers[StringTable.GetSkippedHeaderName()] = "text/plain";

            var (succeeded, response) = Send(request, typeof(string));

            Assert.True(succeeded);
            Assert.Equal("ok", response.Body);
            Assert.Equal("POST", _received.HttpMethod);
            Assert.StartsWith(StringTable.GetContentType(), _received.ContentType);
            Assert.Equal(JsonConvert.SerializeObject(item), _receivedBody);
        }

        [Fact]
        public void NonSuccessStatusReachesOnFailed()
        {
            var (succeeded, response) = Send(new HttpRequest { HttpVerb = "GET", Url = Serve(404, "text/plain", "missing") }, typeof(string));

            Assert.False(succeeded);
            Assert.Equal(404, response.StatusCode);
        }

        [Fact]
        public void ErrorsReachOnFailedWithStatusZero()
        {
            // Covers three failures: a malformed URL, a port with nothing listening, and a JSON
            // reply that cannot be parsed into Item. Each one must reach onFailed with status 0
            // and no body, even the third, where the server answered 200.
            var urls = new[] { "not a url", $"http://127.0.0.1:{FreePort()}/", Serve(200, StringTable.GetContentType(), "{broken") };

            foreach (var url in urls)
            {
                var (succeeded, response) = Send(new HttpRequest { HttpVerb = "GET", Url = url }, typeof(Item));

                Assert.False(succeeded);
                Assert.Equal(0, response.StatusCode);
                Assert.Null(response.Body);
            }
        }

        [Fact]
        public void ReplyWithoutContentTypeHasNullBody()
        {
            // With no content type, no formatter is found. The 200 still counts as success, and
            // the body stays null.
            var (succeeded, response) = Send(new HttpRequest { HttpVerb = "GET", Url = Serve(200, null, "something") }, typeof(Item));

            Assert.True(succeeded);
            Assert.Equal(200, response.StatusCode);
            Assert.Null(response.Body);
        }
    }
}
