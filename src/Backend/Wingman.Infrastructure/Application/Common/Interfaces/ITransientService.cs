namespace Wingman.Application.Common.Interfaces;

// Marker for services registered with a transient lifetime.
public interface ITransientService
{
}
