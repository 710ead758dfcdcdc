/*
 * Result of a request, linked back to that request, with its status, formatted body and a
 * timestamp.
 */
namespace Ace.Http.Models
{
    public class HttpResponse
    {
        public HttpRequest Request { get; set; }

        public int StatusCode { get; set; }

        public object Body { get; set; }

        public long Timestamp { get; set; }
    }
}
