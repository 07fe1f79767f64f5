/*
 * Empty marker interface for a serializer service; it declares no members.
 */
namespace Wingman.Application.Common.Interfaces;

public interface ISerializerService
{
}
