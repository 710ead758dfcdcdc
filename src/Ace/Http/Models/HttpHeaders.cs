/*
 * Holds free-form headers, whose names are compared case-sensitively, plus the content media type
 * and charset, which are kept separately.
 */
using System.Collections.Generic;

namespace Ace.Http.Models
{
    public class HttpHeaders
    {
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();

        public string ContentMediaType { get; set; }

        public string ContentCharset { get; set; }
    }
}
