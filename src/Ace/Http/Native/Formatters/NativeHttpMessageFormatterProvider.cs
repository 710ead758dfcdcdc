/*
 * Registers the JSON formatter for one content type on top of the formatters the base provider
 * sets up, so lookups by that media type return it.
 */
using Ace.Http.Formatters;
using Literals;

namespace Ace.Http.Native.Formatters
{
    public class NativeHttpMessageFormatterProvider : HttpMessageFormatterProvider
    {
        private readonly IHttpMessageFormatter _jsonFormatter;

        public NativeHttpMessageFormatterProvider(JsonFormatter jsonFormatter)
        {
            _jsonFormatter = jsonFormatter;

            // Called only after the field is assigned, because the override reads _jsonFormatter;
            // calling it earlier would register a null formatter.
            InitialiseMessageFormatters();
        }

        protected override void InitialiseMessageFormatters()
        {
            base.InitialiseMessageFormatters();

            AddContentTypeFormatter(StringTable.GetContentType(), _jsonFormatter);
        }
    }
}
