/*
 * Empty marker interface that event types implement so the event publisher can accept them.
 */
namespace Wingman.Shared.Events;

public interface IEvent
{
}
