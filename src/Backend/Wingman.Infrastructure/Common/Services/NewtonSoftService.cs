/*
 * Serializer service class that adds no members beyond the empty interface it implements.
 */
using Wingman.Application.Common.Interfaces;

namespace Wingman.Infrastructure.Common.Services;

public class NewtonSoftService : ISerializerService
{
}
