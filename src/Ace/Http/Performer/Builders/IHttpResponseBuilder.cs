/*
 * Creates responses for the performer: either a full one, or a failed one that carries only the
 * request.
 */
using Ace.Http.Models;

namespace Ace.Http.Performer.Builders
{
    public interface IHttpResponseBuilder
    {
        HttpResponse BuildHttpResponse(HttpRequest request, object body, int statusCode, long timestamp);

        HttpResponse BuildFailedHttpResponse(HttpRequest request);
    }
}
