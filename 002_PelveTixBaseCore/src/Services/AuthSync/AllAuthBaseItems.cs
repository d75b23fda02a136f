/*
 * Holds auth groups, tenants and roles as three lists, each started empty in the constructor so
 * callers can add to them without null checks.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Data.Entities.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync;

internal class AllAuthBaseItems
{
    public AllAuthBaseItems()
    {
        AuthGroups = new List<AuthGroup>();
        AuthTenants = new List<AuthTenant>();
        AuthRoles = new List<AuthRole>();
    }

    public List<AuthGroup> AuthGroups { get; set; }
    public List<AuthTenant> AuthTenants { get; set; }
    public List<AuthRole> AuthRoles { get; set; }
}
