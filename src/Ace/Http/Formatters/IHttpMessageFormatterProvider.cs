/*
 * Maps a content type to the formatter that handles it.
 */
namespace Ace.Http.Formatters
{
    public interface IHttpMessageFormatterProvider
    {
        IHttpMessageFormatter GetFormatter(string contentType);
    }
}
