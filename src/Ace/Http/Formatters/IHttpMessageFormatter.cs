/*
 * Turns request bodies into sendable content and response text into objects.
 */
using System;

namespace Ace.Http.Formatters
{
    public interface IHttpMessageFormatter
    {
        object FormatRequest(object messageBody);

        object FormatResponse(string response, Type type);
    }
}
