/*
 * Performs an Ace HttpRequest through System.Net.Http and reports the result through success or
 * failure callbacks. Send blocks on SendAsync, which builds an HttpRequestMessage from the
 * request's verb, URL, headers and body, sends it with the shared HttpClient, and turns the reply
 * into an HttpResponse whose body is parsed by the formatter registered for its content type. An
 * exception while building, sending or parsing becomes a failed response from the response builder
 * instead of escaping. Status codes 200 to 299 go to onSuccess, any other to onFailed.
 */
using Ace.Http.Formatters;
using Ace.Http.Native.Helpers;
using Ace.Http.Models;
using Ace.Http.Native.Formatters;
using Ace.Http.Performer;
using Ace.Http.Performer.Builders;
using Ace.Http.Performer.Providers;
using Ace.Http.Utilities;
using Ace.Logging;
using Literals;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Ace.Http.Native.Performer
{
    public class NativePlatformRequestPerformer : IPlatformRequestPerformer
    {
        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        private const int HTTP_SUCCESS_CODE_START = 200;
        private const int HTTP_SUCCESS_CODE_END = 299;
        private readonly IHttpMessageFormatterProvider _httpMessageFormatterProvider;
        private readonly IHttpResponseBuilder _httpResponseBuilder;
        private readonly ITimestampProvider _timestampProvider;
        private readonly HttpClient _httpClient;
        private readonly ILogger _logger;

        public NativePlatformRequestPerformer(IHttpMessageFormatterProvider httpMessageFormatterProvider,
                                              IHttpResponseBuilder httpResponseBuilder,
                                              ITimestampProvider timestampProvider,
                                              HttpClient httpClient,
                                              ILogger logger)
        {
            _httpMessageFormatterProvider = httpMessageFormatterProvider;
            _httpResponseBuilder = httpResponseBuilder;
            _timestampProvider = timestampProvider;
            _httpClient = httpClient;
            _logger = logger;
        }

        /// <summary>
        /// Synchronous: the callbacks run on the calling thread after the request has completed or
        /// failed.
        /// </summary>
        public void Send(HttpRequest request, Type responseType, HttpPerformerSuccessDelegate onSuccess, HttpPerformerFailedDelegate onFailed)
        {
            _logger.Debug(string.Format(StringTable.GetRequestLogFormat(), request.RequestId), StringTable.GetLogCategory());

            // SendAsync turns exceptions into failed responses, so Send itself has no try block.
            var response = AsyncHelper.RunSync(() => SendAsync(request, responseType));

            _logger.Debug(string.Format(StringTable.GetResponseLogFormat(), response.Request.RequestId), StringTable.GetLogCategory());

            // For example 204 goes to onSuccess, while 304 or 404 go to onFailed.
            if (IsSuccessStatusCode(response.StatusCode))
                onSuccess.Invoke(response);
            else
                onFailed.Invoke(response);
        }

        private bool IsSuccessStatusCode(int statusCode)
        {
            return statusCode >= HTTP_SUCCESS_CODE_START && statusCode <= HTTP_SUCCESS_CODE_END;
        }

        private async Task<HttpResponse> SendAsync(HttpRequest request, Type responseType)
        {
            try
            {
                // Built inside the try so a bad URL, verb, header or charset ends as a failed
                // response.
                var nativeRequest = GetNativeHttpRequestMessage(request);

                _logger.Debug(string.Format(StringTable.GetSendLogFormat(), request.RequestId), StringTable.GetLogCategory());

                // HttpClient does not throw for 4xx or 5xx replies; those return normally and are
                // judged by status code in Send.
                var nativeResponse = await _httpClient.SendAsync(nativeRequest);
                return await GetAceHttpResponse(request, responseType, nativeResponse);
            }
            catch (Exception ex)
            {
                // Also reached when the formatter cannot parse the body, so an unreadable body on
                // a 200 reply becomes a failed response.
                _logger.Debug(string.Format(StringTable.GetFailureLogFormat(), request.RequestId, ex.Message), StringTable.GetLogCategory());

                return _httpResponseBuilder.BuildFailedHttpResponse(request);
            }
        }

        private async Task<HttpResponse> GetAceHttpResponse(HttpRequest request, Type responseType, HttpResponseMessage nativeResponse)
        {
            var responseBody = await ParseNativeHttpResponseMessage(nativeResponse, responseType);
            // The timestamp is taken after the body has been read and parsed.
            var timestamp = _timestampProvider.GetTimestamp();

            return _httpResponseBuilder.BuildHttpResponse(request, responseBody, (int)nativeResponse.StatusCode, timestamp);
        }

        private async Task<object> ParseNativeHttpResponseMessage(HttpResponseMessage response, Type type)
        {
            // With no content or no Content-Type header this is null, and null is passed straight
            // to GetFormatter.
            var contentType = response.Content?.Headers?.ContentType?.MediaType;
            var formatter = _httpMessageFormatterProvider.GetFormatter(contentType);
            object body = null;

            // The body stays null when no formatter matches the media type; the status code is
            // still reported.
            if (formatter != null && response.Content != null)
                body = formatter.FormatResponse(await response.Content.ReadAsStringAsync(), type);

            return body;
        }

        #region Private Methods

        private HttpRequestMessage GetNativeHttpRequestMessage(HttpRequest request)
        {
            var nativeRequest = new HttpRequestMessage();
            nativeRequest.Method = new HttpMethod(request.HttpVerb);
            nativeRequest.RequestUri = new Uri(request.Url);

            // Headers go on before the content, whose own Content-Type is set by StringContent.
            AddNativeHeaders(nativeRequest, request.Headers);
            // The content's media type and charset come from the request's header object, not its
            // header list.
            AddNativeContent(nativeRequest, request.Headers.ContentMediaType, request.Headers.ContentCharset, request.Body);

            return nativeRequest;
        }

        private void AddNativeContent(HttpRequestMessage request, string mediaType, string charset, object body)
        {
            var formatter = _httpMessageFormatterProvider.GetFormatter(mediaType);

            // With no body, or no formatter for the media type, the request is sent without
            // content.
            if (body == null || formatter == null)
                return;

            var formatted = formatter.FormatRequest(body);

            // Encoding.GetEncoding throws for an unknown or null charset name, which SendAsync
            // turns into a failed response.
            request.Content = new StringContent(formatted.ToString(), Encoding.GetEncoding(charset), mediaType);
        }

        private void AddNativeHeaders(HttpRequestMessage request, HttpHeaders headers)
        {
            foreach (var kvp in headers.Headers)
            {
                // One header name, taken from the string table, is left out of the copy.
                if (kvp.Key == StringTable.GetSkippedHeaderName())
                    continue;

                // HttpRequestHeaders.Add throws for content-level header names such as
                // Content-Type, and that too ends as a failed response.
                request.Headers.Add(kvp.Key, kvp.Value.ToString());
            }
        }

        #endregion
    }
}
