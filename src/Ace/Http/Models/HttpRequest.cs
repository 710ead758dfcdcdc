/*
 * Describes one outgoing request. Each instance gets a fresh GUID string as its RequestId when it
 * is created, and callers cannot change it.
 */
using System;

namespace Ace.Http.Models
{
    public class HttpRequest
    {
        public string RequestId { get; } = Guid.NewGuid().ToString();

        public string HttpVerb { get; set; }

        public string Url { get; set; }

        public HttpHeaders Headers { get; set; } = new HttpHeaders();

        public object Body { get; set; }
    }
}
