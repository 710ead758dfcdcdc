using System;
using System.Collections.Generic;

namespace Ace.Http.Formatters
{
    public abstract class HttpMessageFormatterProvider : IHttpMessageFormatterProvider
    {
        private const string PLAIN_TEXT_CONTENT_TYPE = "text/plain";
        private readonly Dictionary<string, IHttpMessageFormatter> _formatters = new Dictionary<string, IHttpMessageFormatter>(StringComparer.OrdinalIgnoreCase);

        // The constructor registers nothing: a subclass calls InitialiseMessageFormatters once its
        // own fields are set.
        protected virtual void InitialiseMessageFormatters()
        {
            AddContentTypeFormatter(PLAIN_TEXT_CONTENT_TYPE, new PlainTextFormatter());
        }

        // A later registration for the same content type replaces an earlier one.
        protected void AddContentTypeFormatter(string contentType, IHttpMessageFormatter formatter)
        {
            _formatters[contentType] = formatter;
        }

        public IHttpMessageFormatter GetFormatter(string contentType)
        {
            if (contentType == null)
                return null;

            _formatters.TryGetValue(contentType, out var formatter);
            return formatter;
        }
    }
}
