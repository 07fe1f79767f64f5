/*
 * Read-only view of the current user's identity, tenant, roles and claims; the email, operator id
 * and claims may be null.
 */
using System.Security.Claims;

namespace Wingman.Application.Common.Interfaces;

public interface ICurrentUser
{
    string Name { get; }

    Guid GetUserId();

    string? GetUserEmail();

    string GetTenant();

    string? GetOperatorId();

    bool IsAuthenticated();

    bool IsInRole(string role);

    IEnumerable<Claim>? GetUserClaims();
}
