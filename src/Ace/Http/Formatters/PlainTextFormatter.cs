/*
 * Passes text through: a request body becomes its ToString text, and a response stays a string
 * whatever type is asked for.
 */
using System;

namespace Ace.Http.Formatters
{
    public class PlainTextFormatter : IHttpMessageFormatter
    {
        public object FormatRequest(object messageBody)
        {
            return messageBody.ToString();
        }

        public object FormatResponse(string response, Type type)
        {
            return response;
        }
    }
}
