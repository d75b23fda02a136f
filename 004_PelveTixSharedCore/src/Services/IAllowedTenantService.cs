/*
 * Manages allowed tenants. Add and Edit return a ServiceStatus, Delete returns a bool, GetAll
 * takes an optional active flag that is null by default, and IsActive checks one requested tenant
 * id.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.AllowedTenant;


namespace PelveTix.Shared.Core.Services
{
    public interface IAllowedTenantService
    {
        bool Delete(string tenantId);
        ServiceStatus Add(AddAllowedTenantModel model);
        List<AllowedTenantInfoModel> GetAll(bool? activeFlag = null);
        AllowedTenantInfoModel GetById(string tenantId);

        bool IsActive(string requestedTenantId);
        ServiceStatus Edit(EditAllowedTenantModel model);
    }
}
