/*
 * Receives debug messages, each tagged with a category.
 */
namespace Ace.Logging
{
    public interface ILogger
    {
        void Debug(string message, string category);
    }
}
