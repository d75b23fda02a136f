/*
 * Stores, per role id, the last modified timestamp that an auth export has synced, so later runs
 * can compare against it. Save inserts or updates the one row for a role and saves, and
 * GetRoleEntityDate reads the value back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthExport;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services.AuthExport
{
    public class AuthExportRoleEntityService
    {
        private readonly IStorage _storage;

        public AuthExportRoleEntityService(IStorage storage)
        {
            this._storage = storage;
        }

        public void Save(string roleId, DateTime modifiedUtc)
        {
            if(String.IsNullOrEmpty(roleId))
            {
                throw new CustomValidationException("Save - Validation is invalid", new List<string>() { "RoleIdIsRequired" });
            }

            AuthExportRoleEntityDate existing = this._storage.AuthExportRoleEntityDates.FirstOrDefault(x => x.RoleId == roleId);

            // An existing row is overwritten with the given value even when that value is older
            // than the stored one.
            if(existing != null)
            {
                existing.LastSyncedModifiedUtc = modifiedUtc;
            }
            else
            {
                AuthExportRoleEntityDate added = new AuthExportRoleEntityDate()
                {
                    RoleId = roleId,
                    LastSyncedModifiedUtc = modifiedUtc
                };

                this._storage.Add(added);
            }
            
            this._storage.SaveChanges();
        }

        public DateTime? GetRoleEntityDate(string roleId)
        {
            AuthExportRoleEntityDate existing = this._storage.AuthExportRoleEntityDates.FirstOrDefault(x => x.RoleId == roleId);

            // Null when no row has been saved for the role yet.
            return existing?.LastSyncedModifiedUtc;
        }
    }
}
