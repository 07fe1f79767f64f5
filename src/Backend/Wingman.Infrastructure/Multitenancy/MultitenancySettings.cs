/*
 * Options object with one flag saying whether multitenancy is enabled; it is false unless
 * configured.
 */
namespace Wingman.Infrastructure.Multitenancy;

public class MultitenancySettings
{
    public bool Enabled { get; set; }
}
