/*
 * Supplies the current time as a long number.
 */
namespace Ace.Http.Performer.Providers
{
    public interface ITimestampProvider
    {
        long GetTimestamp();
    }
}
