using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.TenantSeed;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Tenant seed definitions: starter data (a tenant migration save data record) a new tenant
    /// can be given.
    /// </summary>
    public interface ITenantSeedDefinitionService
    {
        /// <summary>
        /// Null filters match any value.
        /// </summary>
        List<TenantSeedDefinitionModel> GetAll(bool? activeFlag = null, bool? injectAtStartup = null);
        TenantSeedDefinitionModel? GetById(Guid id);
        ServiceStatus Add(AddTenantSeedDefinitionModel model);
        ServiceStatus Edit(EditTenantSeedDefinitionModel model);
        ServiceStatus Delete(Guid id);
    }
}
