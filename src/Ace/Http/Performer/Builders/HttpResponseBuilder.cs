using Ace.Http.Models;

namespace Ace.Http.Performer.Builders
{
    public class HttpResponseBuilder : IHttpResponseBuilder
    {
        public HttpResponse BuildHttpResponse(HttpRequest request, object body, int statusCode, long timestamp)
        {
            return new HttpResponse { Request = request, Body = body, StatusCode = statusCode, Timestamp = timestamp };
        }

        // Status 0 is outside the success range, so the performer hands this response to onFailed.
        public HttpResponse BuildFailedHttpResponse(HttpRequest request)
        {
            return new HttpResponse { Request = request };
        }
    }
}
