/*
 * Sends a request and reports back through one of two callbacks, success or failure. The response
 * body is converted to responseType.
 */
using Ace.Http.Models;
using System;

namespace Ace.Http.Performer
{
    public delegate void HttpPerformerSuccessDelegate(HttpResponse response);

    public delegate void HttpPerformerFailedDelegate(HttpResponse response);

    public interface IPlatformRequestPerformer
    {
        void Send(HttpRequest request, Type responseType, HttpPerformerSuccessDelegate onSuccess, HttpPerformerFailedDelegate onFailed);
    }
}
