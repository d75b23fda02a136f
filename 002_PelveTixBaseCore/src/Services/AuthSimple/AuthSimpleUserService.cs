/*
 * Stores local user accounts in the AuthLocalSimpleUsers table and serves both user lookup and
 * credential checks and the adding, updating and deleting of users. Every read goes through
 * GetAllUsers, which loads all non-deleted rows, copies their collections into a full model and
 * appends default claims; the other queries filter or reshape that list in memory. Writes first
 * settle the password hash, validate required fields, reject clashes with non-deleted rows on the
 * lower-cased user name (and on UserId when adding), fill defaults and then save through the
 * storage context. User names are stored lower-cased, and lookups lower-case their input to match.
 */
using Microsoft.EntityFrameworkCore;
using System.Security.Cryptography;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using static PelveTix.Custom.Core.Definitions.BaseIdDefinition;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth.AuthSimple;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.AuthSimple
{
    /// <summary>
    /// Both interface roles share one storage context, so reads through GetAllUsers see the rows
    /// that AddUserAsync, UpdateUserAsync and DeleteUserAsync have committed.
    /// </summary>
    public class AuthSimpleUserService : IAuthLocalUserService, IAuthSimpleUserService
    {
        public const string SuperAdminUserId = "VP_Base_Auth_ASUADMIN001";
        public const string SuperAdminUserName = "simpleadmin";
        public const string TestPassword = "Test1234";

        /// <summary>
        /// Every method here that changes a row saves before it returns, so no change is left
        /// pending on this context between calls.
        /// </summary>
        private IStorage _storage;
        /// <summary>
        /// AddUserAsync awaits a friendly id from this helper and then passes it to
        /// GenerateUniqueId to build the row key.
        /// </summary>
        private SharedIdHelper _idHelper;
        private IAppConfigDefinitionMaster _appConfigDefinitionMaster;
        private IDateTimeProvider _dateTimeProvider;

        public AuthSimpleUserService(IStorage storage, SharedIdHelper idHelper, IAppConfigDefinitionMaster appConfigDefinitionMaster, IDateTimeProvider dateTimeProvider)
        {
            _storage = storage;
            _idHelper = idHelper;
            _appConfigDefinitionMaster = appConfigDefinitionMaster;
            _dateTimeProvider = dateTimeProvider;
        }

        // AuthSharedService
        public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
        {
            // isActive is left at its default of true, so inactive users in the tenant are
            // excluded.
            return GetUsersByTenantId(tenantId);
        }
        public int GetAllActiveUsersCount(string tenantId = null)
        {
            // Builds the same mapped list as GetAllActiveUsers and then counts it, so the cost is
            // that of loading every user.
            return GetUsersByTenantId(tenantId).Count();
        }
        public Tuple<ServiceStatus, AuthSharedUserAccountsModel> GetUserAccounts(string userId)
        {
            // The search runs in memory over every non-deleted user.
            var user = GetAllUsers().FirstOrDefault(x => x.UserId == userId);

            // GetAllUsers always builds UserNames with exactly one entry, so the count test holds
            // for any user that is found. An unknown or deleted id gives null and goes to the
            // failure branch.
            if (user != null && user.UserNames != null && user.UserNames.Count == 1)
            {
                var result = new AuthSharedUserAccountsModel();
                result.UserId = userId;
                // The account id is derived from the user id: userId "u1" gives AccountId
                // "AccountId_u1".
                result.UserAccounts = new List<AuthSharedUserAccountModel>
                {
                    new AuthSharedUserAccountModel { AccountId = $"AccountId_{userId}", UserName = user.UserNames[0] }
                };

                return Tuple.Create(new ServiceStatus(userId, true), result);
            }

            // On failure an empty model is returned, not null, so callers must read the status
            // first.
            return Tuple.Create(new ServiceStatus(userId, false), new AuthSharedUserAccountsModel());
        }
        public Tuple<ServiceStatus, Shared.Core.Models.Auth.AuthSharedUserModel> GetUserCredentials(string username)
        {
            // A null name becomes empty so that ToLower below cannot throw. The empty string then
            // matches only a user whose stored name is empty.
            if (username == null) { username = string.Empty; }

            // Names are stored lower-cased, so lower-casing the input lets "Alice" find the row
            // saved as "alice".
            var user = GetAllUsers().FirstOrDefault(x => x.UserNames.Contains(username.ToLower()));
            if (user != null)
            {
                // The conversion leaves out the password hash, IsActive and TenantIds.
                var userModel = ConvertToAuthSharedUserModel(user);
                return Tuple.Create(new ServiceStatus(true), userModel);
            }

            return Tuple.Create(new ServiceStatus(false), new Shared.Core.Models.Auth.AuthSharedUserModel());
        }
        public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
        {
            return new List<AuthCustomFieldModel>();
        }
        public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
        {
            var result = new RegisterUserReturnModel();

            result.IsSuccess = false;
            result.CreatedUtc = DateTime.UtcNow;
            result.ModifiedUtc = DateTime.UtcNow;

            result.UserId = "???";
            result.Errors = new List<string> { "Not implemented!" };
            result.UserName = registerUser.UserName;

            return result;
        }
        public Tuple<ServiceStatus, Shared.Core.Models.Auth.AuthSharedUserModel> ValidateUserCredentials(string username, string password)
        {
            if (username == null) { username = string.Empty; }

            // Same case-insensitive lookup as GetUserCredentials. An inactive user is still found,
            // since GetAllUsers filters only on DeletedUtc, but fails the check here.
            var user = GetAllUsers().FirstOrDefault(x => x.UserNames.Contains(username.ToLower()));
            if (user != null)
            {
                // Because && short-circuits, an inactive user's hash is never checked. The model
                // is returned even when the check fails, and only the status carries the outcome.
                var isValidPassword = user.IsActive && SharedHashHelper.ValidateHash(password, user.HashedPassword);

                var userModel = ConvertToAuthSharedUserModel(user);

                return Tuple.Create(new ServiceStatus(isValidPassword), userModel);
            }

            return Tuple.Create(new ServiceStatus(false), new Shared.Core.Models.Auth.AuthSharedUserModel());
        }

        public List<AuthSharedUserBaseModel> GetUsersByTenantId(string tenantId, bool isActive = true)
        {
            // Maps to the base model, which drops the hash, claims and tenant list. Passing
            // isActive false lists only the tenant's inactive users.
            return GetAllUsers()
                .Where(x => x.IsActive == isActive && x.TenantIds.Contains(tenantId))
                .ToList()
                .Select(x => new AuthSharedUserBaseModel
                {
                    UserId = x.UserId,
                    UserNames = x.UserNames,
                    DisplayName = x.DisplayName,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    IsMultiTenant = x.IsMultiTenant,
                    Roles = x.Roles
                })
                .ToList();
        }

        public List<AuthSharedUserFullModel> GetAllUsers()
        {
            var userModels = new List<AuthSharedUserFullModel>();

            // Only rows with no DeletedUtc are loaded, and they are all fetched at once. This is
            // why soft-deleted users drop out of every read in this class.
            var users = _storage.AuthLocalSimpleUsers.Where(x => x.DeletedUtc == null).ToList();

            foreach (var user in users)
            {
                var roles = new List<AuthSharedUserRoleModel>();
                if (user.Roles != null)
                {
                    roles = user.Roles.ToList();
                }

                var tenantIds = new List<string>();
                if (user.TenantIds != null)
                {
                    tenantIds = user.TenantIds.ToList();
                }
                // IsMultiTenant needs more than one tenant: two ids give true, while one id or
                // none gives false.
                var totalTenantIds = tenantIds.Count();

                var claims = new List<AuthClaimModel>();
                if (user.AdditionalClaims != null)
                {
                    // ToList copies into a new list, so the default claims appended below go into
                    // the model and not into the entity's stored collection.
                    claims = user.AdditionalClaims.ToList();
                }

                var userModel = new AuthSharedUserFullModel
                {
                    UserId = user.UserId,
                    UserNames = new() { user.UserName },
                    HashedPassword = user.HashedPassword,
                    DisplayName = user.DisplayName,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    IsMultiTenant = totalTenantIds > 1,
                    IsActive = user.IsActive,
                    TenantIds = tenantIds,
                    Roles = roles,
                    Claims = claims
                };

                // Add default claims
                AddClaimIfNotExist(userModel.Claims, "preferred_username", user.UserName);
                AddClaimIfNotExist(userModel.Claims, "name", user.DisplayName);
                AddClaimIfNotExist(userModel.Claims, "userid", user.UserId);
                AddClaimIfNotExist(userModel.Claims, "given_name", user.FirstName);
                AddClaimIfNotExist(userModel.Claims, "family_name", user.LastName);

                if (user.Roles != null)
                {
                    foreach (var userRole in user.Roles)
                    {
                        // Each role name gets its own claim. Roles Admin and Editor give two
                        // separate role claims, because deduplication compares type and value
                        // together.
                        AddClaimIfNotExist(userModel.Claims, "role", userRole.RoleName);
                    }
                }
                if (user.TenantIds != null)
                {
                    foreach (var userTenantId in user.TenantIds)
                    {
                        // Each tenant id likewise gets its own tid claim, matching the TenantIds
                        // list set above.
                        AddClaimIfNotExist(userModel.Claims, "tid", userTenantId);
                    }
                }

                userModels.Add(userModel);
            }

            return userModels;
        }

        public Shared.Core.Models.Auth.AuthSharedUserModel ConvertToAuthSharedUserModel(AuthSharedUserFullModel user)
        {
            // Returns null for null input; the callers here pass only users that were found.
            if (user != null)
            {
                return new Shared.Core.Models.Auth.AuthSharedUserModel
                {
                    UserId = user.UserId,
                    UserNames = user.UserNames,
                    DisplayName = user.DisplayName,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    IsMultiTenant = user.IsMultiTenant,
                    Roles = user.Roles,
                    Claims = user.Claims
                };
            }

            return null;
        }

        public ServiceStatus AddUser(AddAuthSimpleUserModel addAuthSimpleUserModel)
        {
            // Blocks the calling thread until the async version finishes. GetResult rethrows that
            // task's exception directly rather than wrapping it in an AggregateException.
            return AddUserAsync(addAuthSimpleUserModel).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public ServiceStatus UpdateUser(UpdateAuthSimpleUserModel updateAuthSimpleUserModel)
        {
            // Uses the same blocking pattern as AddUser.
            return UpdateUserAsync(updateAuthSimpleUserModel).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public bool DeleteUser(string userId, bool softDelete = false)
        {
            // Uses the same blocking pattern as AddUser; softDelete is passed through unchanged.
            return DeleteUserAsync(userId, softDelete).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public bool UpdateUserWithTenantList(string userId, IEnumerable<string> tenantIds)
        {
            // Matches by UserId with no DeletedUtc condition, so a soft-deleted row is also
            // matched. The given sequence is stored as it is.
            var authLocalSimpleUser = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserId == userId);
            if (authLocalSimpleUser != null)
            {
                authLocalSimpleUser.TenantIds = tenantIds;
                _storage.SaveChanges();

                return true;
            }

            return false;
        }

        public async Task<ServiceStatus> AddUserAsync(AddAuthSimpleUserModel addAuthSimpleUserModel, CancellationToken cancellationToken = default)
        {
            // Hashed password
            addAuthSimpleUserModel.HashedPassword = SetHashedPassword(addAuthSimpleUserModel.Password, addAuthSimpleUserModel.HashedPassword);

            // Validate User
            var errors = new List<string>();
            // Hashing runs before validation so that HashedPassword is filled before it is
            // checked. With neither a password nor a hash, a hash of a random string is stored,
            // and that string is not kept.
            ValidateUser(addAuthSimpleUserModel, errors);
            // All validation errors are returned together, and nothing is written.
            if (errors.Any())
            {
                return new ServiceStatus(errors);
            }

            // Check if exist
            var lowerUserName = addAuthSimpleUserModel.UserName.ToLower();
            // Validation has already rejected a null UserName, so the ToLower above never meets
            // null. Only non-deleted rows count as clashes, so the name of a soft-deleted user can
            // be taken again.
            var exists1 = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserName == lowerUserName && x.DeletedUtc == null);
            if (exists1 != null)
            {
                return new ServiceStatus(new[] { $"Add failed! User already exists with userName: {addAuthSimpleUserModel.UserName}" });
            }

            // UserId is compared exactly as given, without lower-casing.
            var exists2 = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserId == addAuthSimpleUserModel.UserId && x.DeletedUtc == null);
            if (exists2 != null)
            {
                return new ServiceStatus(new[] { $"Add failed! User already exists with UserId: {addAuthSimpleUserModel.UserId}" });
            }

            // Set default if no value set
            if (addAuthSimpleUserModel.TenantIds == null) { addAuthSimpleUserModel.TenantIds = new(); }
            if (addAuthSimpleUserModel.Roles == null) { addAuthSimpleUserModel.Roles = new(); }
            if (addAuthSimpleUserModel.AdditionalClaims == null) { addAuthSimpleUserModel.AdditionalClaims = new(); }
            // Missing collections become empty lists. An empty LastName becomes "?", so FirstName
            // "Ann" with no last name gives the DisplayName "Ann ?".
            if (string.IsNullOrEmpty(addAuthSimpleUserModel.LastName)) { addAuthSimpleUserModel.LastName = "?"; }

            // The friendly id feeds GenerateUniqueId, so it must be awaited first. The resulting
            // id is the row key returned in the status, separate from the caller's UserId.
            var friendlyId = await _idHelper.CreateFriendlyIdAsync<AuthSimpleUser>("PelveTix_Base_Tenant_PelveTixCompany");
            var authLocalSimpleUserId = _idHelper.GenerateUniqueId<AuthSimpleUser>("PelveTix_Base_Tenant_PelveTixCompany", friendlyId, "Base");

            var authLocalSimpleUser = new AuthLocalSimpleUser
            {
                AuthLocalSimpleUserId = authLocalSimpleUserId,
                UserId = addAuthSimpleUserModel.UserId,
                UserName = addAuthSimpleUserModel.UserName.ToLower(),
                HashedPassword = addAuthSimpleUserModel.HashedPassword,
                DisplayName = GetDisplayName(addAuthSimpleUserModel.FirstName, addAuthSimpleUserModel.LastName),
                FirstName = addAuthSimpleUserModel.FirstName,
                LastName = addAuthSimpleUserModel.LastName,
                IsActive = addAuthSimpleUserModel.IsActive,
                TenantIds = addAuthSimpleUserModel.TenantIds,
                Roles = addAuthSimpleUserModel.Roles,
                AdditionalClaims = addAuthSimpleUserModel.AdditionalClaims,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
                DeletedUtc = null
            };

            // Save user
            await _storage.AddAsync(authLocalSimpleUser);
            // Nothing reaches the database until SaveChangesAsync, and only this call receives the
            // cancellation token.
            await _storage.SaveChangesAsync(cancellationToken);

            return new ServiceStatus(authLocalSimpleUserId, true);
        }

        public async Task<ServiceStatus> UpdateUserAsync(UpdateAuthSimpleUserModel updateAuthSimpleUserModel, CancellationToken cancellationToken = default)
        {
            // Hashed password
            var keepStoredHash = string.IsNullOrEmpty(updateAuthSimpleUserModel.Password) && string.IsNullOrEmpty(updateAuthSimpleUserModel.HashedPassword);
            // keepStoredHash is read before this call because SetHashedPassword replaces an empty
            // hash with a random one. Read afterwards, every update sent without a password would
            // overwrite the stored hash.
            updateAuthSimpleUserModel.HashedPassword = SetHashedPassword(updateAuthSimpleUserModel.Password, updateAuthSimpleUserModel.HashedPassword);

            // Validate User
            var errors = new List<string>();
            ValidateUser(updateAuthSimpleUserModel, errors);
            if (errors.Any())
            {
                return new ServiceStatus(errors);
            }

            // Check if exist
            var lowerUserName = updateAuthSimpleUserModel.UserName.ToLower();
            var exists1 = _storage.AuthLocalSimpleUsers.FirstOrDefault(x => x.UserName == lowerUserName && x.DeletedUtc == null);
            // A match that is the same user is ignored, so re-saving a user under its own name
            // passes. No UserId clash check follows, because the UserId selects the row to update.
            if (exists1 != null && exists1.UserId != updateAuthSimpleUserModel.UserId)
            {
                return new ServiceStatus(new[] { $"Update failed! Another user already exists with userName: {updateAuthSimpleUserModel.UserName}" });
            }

            // Set default if no value set
            if (updateAuthSimpleUserModel.TenantIds == null) { updateAuthSimpleUserModel.TenantIds = new(); }
            if (updateAuthSimpleUserModel.Roles == null) { updateAuthSimpleUserModel.Roles = new(); }
            if (updateAuthSimpleUserModel.AdditionalClaims == null) { updateAuthSimpleUserModel.AdditionalClaims = new(); }
            if (string.IsNullOrEmpty(updateAuthSimpleUserModel.LastName)) { updateAuthSimpleUserModel.LastName = "?"; }

            // An unknown or soft-deleted UserId skips the write and ends the method with a false
            // status.
            var authLocalSimpleUser = await _storage.AuthLocalSimpleUsers.FirstOrDefaultAsync(x => x.UserId == updateAuthSimpleUserModel.UserId && x.DeletedUtc == null);

            if (authLocalSimpleUser != null)
            {
                authLocalSimpleUser.UserName = updateAuthSimpleUserModel.UserName.ToLower();
                // The hash is overwritten only when a password or hash was supplied; otherwise the
                // stored hash is kept.
                if (!keepStoredHash) { authLocalSimpleUser.HashedPassword = updateAuthSimpleUserModel.HashedPassword; }
                authLocalSimpleUser.DisplayName = GetDisplayName(updateAuthSimpleUserModel.FirstName, updateAuthSimpleUserModel.LastName);
                authLocalSimpleUser.FirstName = updateAuthSimpleUserModel.FirstName;
                authLocalSimpleUser.LastName = updateAuthSimpleUserModel.LastName;
                authLocalSimpleUser.IsActive = updateAuthSimpleUserModel.IsActive;
                // The collections replace the stored ones outright. Null inputs were turned into
                // empty lists above, so sending null clears them.
                authLocalSimpleUser.TenantIds = updateAuthSimpleUserModel.TenantIds;
                authLocalSimpleUser.Roles = updateAuthSimpleUserModel.Roles;
                authLocalSimpleUser.AdditionalClaims = updateAuthSimpleUserModel.AdditionalClaims;
                authLocalSimpleUser.ModifiedUtc = _dateTimeProvider.Now();

                await _storage.SaveChangesAsync(cancellationToken);

                return new ServiceStatus(updateAuthSimpleUserModel.UserId, true);
            }

            return new ServiceStatus(updateAuthSimpleUserModel.UserId, false);
        }

        public async Task<bool> DeleteUserAsync(string userId, bool softDelete = false, CancellationToken cancellationToken = default)
        {
            // Only a non-deleted row is found, so deleting a user that is already soft-deleted
            // returns false.
            var authLocalSimpleUser = await _storage.AuthLocalSimpleUsers.FirstOrDefaultAsync(x => x.UserId == userId && x.DeletedUtc == null);
            if (authLocalSimpleUser != null)
            {
                if (softDelete)
                {
                    // A soft delete keeps the row but hides it from GetAllUsers and from every
                    // lookup filtered on DeletedUtc.
                    authLocalSimpleUser.DeletedUtc = DateTime.UtcNow;
                }
                else
                {
                    // A hard delete removes the row when the save below runs.
                    _storage.Delete(authLocalSimpleUser);
                }

                await _storage.SaveChangesAsync(cancellationToken);

                return true;
            }

            return false;
        }

        private void ValidateUser(BaseAuthSimpleUserModel baseAuthSimpleUserModel, List<string> errors)
        {
            // Every check runs, so a model missing both UserId and UserName yields two errors at
            // once. LastName is not checked because the callers default it to "?".
            if (string.IsNullOrEmpty(baseAuthSimpleUserModel.UserId))
            {
                errors.Add($"UserId must defined!");
            }

            if (string.IsNullOrEmpty(baseAuthSimpleUserModel.UserName))
            {
                errors.Add($"UserName must defined!");
            }

            if (string.IsNullOrEmpty(baseAuthSimpleUserModel.FirstName))
            {
                errors.Add($"FirstName must defined!");
            }

            if (string.IsNullOrEmpty(baseAuthSimpleUserModel.HashedPassword))
            {
                errors.Add($"Hashed password must defined or created!");
            }
        }

        /// <summary>
        /// A claim is added only when no claim with the same type and value exists. A stored
        /// preferred_username equal to the user name is therefore not duplicated, while a different
        /// value stays alongside it.
        /// </summary>
        private void AddClaimIfNotExist(List<AuthClaimModel> claims, string type, string value)
        {
            var existing = claims.Any(x => x.Type == type && x.Value == value);
            if (!existing)
            {
                // The existence test above uses the original value; a null becomes an empty string
                // only in the claim that is added.
                if (value == null) { value = string.Empty; }

                var claim = new AuthClaimModel(type, value);
                claims.Add(claim);
            }
        }

        private string GetDisplayName(string firstName, string lastName)
        {
            // Joins the two names with one space: "Ann" and "Lee" give "Ann Lee", and a null
            // FirstName gives a leading space.
            return $"{firstName} {lastName}";
        }

        private string SetHashedPassword(string password, string hashedPassword)
        {
            // A supplied hash wins and is returned unchanged even when a password is also given.
            // Otherwise the password is hashed: password "abc" with an empty hash returns
            // HashString("abc").
            if (string.IsNullOrEmpty(hashedPassword))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    hashedPassword = SharedHashHelper.HashString(password);
                }
                else
                {
                    // Thirty-two random bytes are Base64-encoded and then hashed, so the returned
                    // hash is never left empty.
                    hashedPassword = SharedHashHelper.HashString(Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)));
                }
            }

            return hashedPassword;
        }
    }
}
