using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Cryption;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services
{
    /// <summary>
    /// This service is used for tenant select per user.
    /// Since users can have more than one tenant this service is used select or draw tenant selection per user.
    /// </summary>
    public class UserTenantSelectionService : IUserTenantSelectionService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly ILogger<UserTenantSelectionService> _logger;

        public UserTenantSelectionService(IStorage storage, IDateTimeProvider dateTimeProvider, ILogger<UserTenantSelectionService> logger)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _logger = logger;
        }

        /// <summary>
        /// This method add tenant selection to per user 
        /// Add or update user selected tenant
        /// If selected tenant already in database do not add again but delete other tenant selection if exist
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="tenantId"></param>
        /// <param name="dbTransactionHandler"></param>
        public void Add(string userId, string tenantId, string tenantName, IEnumerable<Claim> userClaims = null, IDbTransactionHandler dbTransactionHandler = null)
        {
            // Validate add 
            var validationErrors = ValidateAdd(userId, tenantId, tenantName);
            if (validationErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationErrors);
            }

            // When a transaction handler is passed, the storage comes from it and saving is left
            // to the caller; with no handler this method saves itself.
            var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

            // Get tenant per user 
            var allToDatabase = storage.UserTenantSelections
                .Where(x => x.UserId == userId && x.DeletedUtc == null)
                .ToList();

            // Tracks whether anything changed so SaveChanges runs only when needed; with the
            // current loop any existing active row sets it.
            bool needSave = false;
            // If tenant selection already there is no need to add new one 
            if (!allToDatabase.Any(x => x.TenantId == tenantId))
            {
                // add new user tenant selection
                string? secretData = GetSecretData(userId, userClaims);
                // The claims are encrypted with the user id before storing, so only a caller
                // holding the same user id can read them back.
                var selectedTenant = new UserTenantSelection(tenantId)
                {
                    UserTenantSelectionId = Guid.NewGuid().ToString(),
                    UserId = userId,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = _dateTimeProvider.Now(),
                    TenantName = tenantName,
                    SecretData = secretData
                };

                storage.Add(selectedTenant);
                needSave = true;
            }

            // Soft delete other user selected tenants 
            foreach (var item in allToDatabase)
            {
                // The DeletedUtc check repeats the query filter; rows for any other tenant are
                // soft deleted, leaving only the chosen tenant active.
                if (item.TenantId != tenantId && item.DeletedUtc == null)
                {
                    item.DeletedUtc = _dateTimeProvider.Now();
                    item.ModifiedUtc = _dateTimeProvider.Now();
                    needSave = true;
                    continue;
                }

                // The kept row is touched every time, so its ModifiedUtc records the latest
                // selection even when nothing else changed.
                item.ModifiedUtc = _dateTimeProvider.Now();
                // Claims are re-encrypted only when the tenant name changes; a call with new
                // claims but the same name keeps the old secret data.
                if (item.TenantName != tenantName)
                {
                    item.TenantName = tenantName;
                    item.SecretData = GetSecretData(userId, userClaims);
                }

                needSave = true;
            }

            // Inside a caller's transaction nothing is saved here; the pending changes are
            // committed by whoever owns the transaction.
            if (dbTransactionHandler == null)
            {
                if (needSave)
                {
                    storage.SaveChanges();
                }
            }
        }

        /// <summary>
        /// This method get last selected tenant id not deleted item 
        /// </summary>
        public string? GetLastSelectedTenantId(string userId)
        {
            // No ordering is applied, so this relies on Add leaving at most one non-deleted row
            // per user; with several, which one is returned is not defined.
            var dbData = _storage.UserTenantSelections.Where(x => x.UserId == userId && x.DeletedUtc == null).FirstOrDefault();
            if (dbData != null)
            {
                return dbData.TenantId;
            }
            return null;
        }

        /// <summary>
        /// This method get last selected tenant name not deleted item 
        /// </summary>
        public string? GetLastSelectedTenantName(string userId)
        {
            var dbData = _storage.UserTenantSelections.Where(x => x.UserId == userId && x.DeletedUtc == null).FirstOrDefault();
            if (dbData != null)
            {
                return dbData.TenantName;
            }
            return null;
        }

        /// <summary>
        /// This method get last selected user claims not deleted item 
        /// </summary>
        public IEnumerable<Claim>? GetLastSelectedUserClaims(string userId)
        {
            // Returns null when there is no active row, no secret data, or decryption does not
            // report Success.
            var dbData = _storage.UserTenantSelections.Where(x => x.UserId == userId && x.DeletedUtc == null).FirstOrDefault();
            if (dbData != null)
            {
                var secretData = dbData.SecretData;

                if (string.IsNullOrEmpty(secretData) == false)
                {
                    AuthCryptionDecryptResult decryptResult = CryptionHelper.TryDecrypt(userId, secretData);
                    if (decryptResult != null && decryptResult.Result == AuthCryptionDecryptResultType.Success)
                    {
                        // The stored JSON is a list of AuthClaimModel, matching what GetSecretData
                        // serialises.
                        var claims = Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<AuthClaimModel>>(decryptResult.DecryptedString);
                        return ConvertToClaims(claims);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get secret data for crypted claim data to save database 
        /// to select tenant service is not have access to jwt token.
        /// So needed data get from there and save to database crypted 
        /// </summary>
        private string? GetSecretData(string userId, IEnumerable<Claim>? userClaims)
        {
            string? secretData = null;
            // Null or empty claims give null secret data, which clears any previously stored
            // claims when assigned.
            if (userClaims != null && userClaims.Count() > 0)
            {
                var serilaizeString = Newtonsoft.Json.JsonConvert.SerializeObject(ConvertToAuthClaimModels(userClaims));
                secretData = CryptionHelper.Encrypt(userId, serilaizeString);
            }

            return secretData;
        }

        /// <summary>
        /// Validates add 
        /// </summary>
        private List<string> ValidateAdd(string userId, string tenantId, string tenantName)
        {
            // All three fields are checked so the caller gets every missing-field error at once,
            // not just the first.
            var validationErrors = new List<string>();

            // Validate userId
            if (string.IsNullOrEmpty(userId))
            {
                validationErrors.Add(ErrorKeys.UserTenantSelectionUserIdRequired);
            }

            // Validate tenantId
            if (string.IsNullOrEmpty(tenantId))
            {
                validationErrors.Add(ErrorKeys.UserTenantSelectionTenantIdRequired);
            }

            // Validate tenantName
            if (string.IsNullOrEmpty(tenantName))
            {
                validationErrors.Add(ErrorKeys.UserTenantSelectionTenantNameRequired);
            }

            return validationErrors;
        }

        /// <summary>
        /// This method delete old user tenant selections
        /// </summary>
        public int DeleteOldUserTenantSelections(string userId, IDbTransactionHandler dbTransactionHandler = null)
        {
            int count = 0;
            try
            {
                // Unlike Add, this saves even when a transaction handler is supplied.
                var storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

                // Only rows soft deleted at least one day ago are removed; for example, with now
                // at 12:00, a row deleted at 11:00 the previous day is removed and one deleted at
                // 13:00 the previous day is kept.
                var oneDayAgoDate = _dateTimeProvider.Now().AddDays(-1);
                var allData = storage.UserTenantSelections
                    .Where(x => x.UserId == userId && x.DeletedUtc != null && x.DeletedUtc <= oneDayAgoDate)
                    .ToList();

                foreach (var data in allData)
                {
                    storage.Delete(data);
                    ++count;
                }

                if (count > 0)
                {
                    storage.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error when delete old user tenant selection userId: " + userId);
            }

            return count;
        }

        /// <summary>
        /// Update secret data of tenant thats updated claims.
        /// claims are refreshed in multiple time by token refresh 
        /// </summary>
        public void UpdateSecretData(string userId, IEnumerable<Claim>? userClaims)
        {
            try
            {
                var userTenant = _storage.UserTenantSelections
                       .Where(x => x.UserId == userId && x.DeletedUtc == null)
                       .FirstOrDefault();

                if (userTenant != null)
                {
                    var newSecret = GetSecretData(userId, userClaims);
                    // string.Compare treats null as less than any string, so a change between null
                    // and a value counts as different and is saved.
                    if (string.Compare(newSecret, userTenant.SecretData) != 0)
                    {
                        userTenant.SecretData = newSecret;
                        userTenant.ModifiedUtc = _dateTimeProvider.Now();
                        _storage.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to update secret data to userId: " + userId);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Map List<Claims> to List<AuthClaimModel>
        /// </summary>
        public IEnumerable<AuthClaimModel>? ConvertToAuthClaimModels(IEnumerable<Claim> claims)
        {
            // A null input gives null while an empty input gives an empty list, so callers can
            // tell the two apart.
            if (claims == null) return null;

            var claimsResult = new List<AuthClaimModel>();
            foreach (var claim in claims)
            {
                claimsResult.Add(new AuthClaimModel
                {
                    Value = claim.Value,
                    Type = claim.Type,
                    Issuer = claim.Issuer,
                    ValueType = claim.ValueType,
                });
            }

            return claimsResult;
        }

        /// <summary>
        /// Map List<AuthClaimModel> to List<Claims>
        /// </summary>
        public IEnumerable<Claim>? ConvertToClaims(IEnumerable<AuthClaimModel> claims)
        {
            // Null in gives null out, which lets GetLastSelectedUserClaims pass through a JSON
            // null directly.
            if (claims == null) return null;

            var claimsResult = new List<Claim>();
            foreach (var claim in claims)
            {
                claimsResult.Add(new Claim(claim.Type, claim.Value, claim.ValueType, claim.Issuer));
            }

            return claimsResult;
        }

        #endregion
    }
}
