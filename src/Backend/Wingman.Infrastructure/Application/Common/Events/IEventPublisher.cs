/*
 * Contract for publishing an event asynchronously; the returned task lets callers await it.
 */
using Wingman.Shared.Events;

namespace Wingman.Application.Common.Events;

public interface IEventPublisher
{
    Task PublishAsync(IEvent @event);
}
