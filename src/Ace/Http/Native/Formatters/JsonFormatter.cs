/*
 * Turns request bodies into JSON text and response text back into objects of a caller-given type,
 * using Newtonsoft.Json.
 */
using Ace.Http.Formatters;
using Newtonsoft.Json;
using System;

namespace Ace.Http.Native.Formatters
{
    public class JsonFormatter : IHttpMessageFormatter
    {
        private readonly JsonSerializerSettings _jsonSerializerSettings;

        public JsonFormatter()
        {
            _jsonSerializerSettings = new JsonSerializerSettings();
        }

        /// <summary>
        /// Returns the JSON string typed as object; the request performer calls ToString on it to
        /// build string content.
        /// </summary>
        public object FormatRequest(object messageBody)
        {
            return JsonConvert.SerializeObject(messageBody, _jsonSerializerSettings);
        }

        public object FormatResponse(string response, Type type)
        {
            return JsonConvert.DeserializeObject(response, type);
        }
    }
}
