/*
 * Manages a tenant's API basic-auth clients held in the injected storage: listing, adding,
 * editing, deleting, revealing a stored password, and checking a user name and password against
 * the stored ones. Passwords are stored only in encrypted form, made by CryptionHelper.Encrypt
 * with the client's user name as first argument, and every decryption goes through
 * GetDecryptedPassword with the same stored user name, so a user name change must re-encrypt the
 * password. Most lookups skip soft-deleted rows, those with DeletedUtc set. The Blazor-page
 * methods return completed tasks, scope their lookups to the given tenant, and reuse the
 * synchronous methods where one exists.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Models.Api;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Cryption;
using PelveTix.Shared.Core.Helpers.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class ApiBasicAuthTenantClientWebAppService
{

    private readonly IStorage _storage;
    private readonly ApiBasicAuthTenantClientService _apiBasicAuthTenantClientService;

    public ApiBasicAuthTenantClientWebAppService(IStorage storage, ApiBasicAuthTenantClientService apiBasicAuthTenantClientService)
    {
        _storage = storage;
        _apiBasicAuthTenantClientService = apiBasicAuthTenantClientService;
    }

    /// <summary>
    /// Password in each item is the stored encrypted value, not plain text; DecryptPassword returns
    /// the readable form.
    /// </summary>
    public List<ApiBasicAuthTenantListItem> GetList(string tenantId)
    {
        var retVal = _storage.ApiBasicAuthTenantClients
            .Where(x => x.DeletedUtc == null && x.TenantId == tenantId)
            .Select(x => new ApiBasicAuthTenantListItem()
            {
                Id = x.Id,
                Name = x.Name,
                Username = x.Username,
                Password = x.Password,
                ClientId = x.ClientId,
                EntityId = x.EntityId,
                EntityName = x.EntityName
            })
            .ToList();

        return retVal;
    }

    public bool Delete(int id)
    {
        return _apiBasicAuthTenantClientService.Delete(id);
    }

    public List<string> Add(AddApiBasicAuthTenantClientViewModel model, string tenantId)
    {
        // Both duplicate checks span all tenants and ignore soft-deleted clients, so a deleted
        // client's user name or name can be used again. The user name check runs first, so when
        // both clash only its error key comes back.
        try
        {
            //Check for the duplicate
            bool isDuplicateInfo = _storage.ApiBasicAuthTenantClients.Any(x => x.Username == model.ApiBasicAuthTenantClientUsername && x.DeletedUtc == null);
            if(isDuplicateInfo)
                return [ErrorKeys.ApiBasicAuthTenantClientsTenantUsernameAlreadyExists];

            isDuplicateInfo = _storage.ApiBasicAuthTenantClients.Any(x => x.Name == model.ApiBasicAuthTenantClientName && x.DeletedUtc == null);
            if (isDuplicateInfo)
                return [ErrorKeys.ApiBasicAuthTenantClientsTenantNameAlreadyExists];

            //Encrypt password for the storage
            string encryptedPassword = CryptionHelper.Encrypt(model.ApiBasicAuthTenantClientUsername, model.ApiBasicAuthTenantClientPassword);

            //Add
            this._apiBasicAuthTenantClientService.Add(new ApiBasicAuthTenantClientModel()
            {
                Name = model.ApiBasicAuthTenantClientName,
                Username = model.ApiBasicAuthTenantClientUsername,
                Password = encryptedPassword,
                TenantId = tenantId,
                ClientId = model.ApiBasicAuthTenantClientClientId,
                EntityId = model.EntityId,
                EntityName = model.EntityName
            });

            // An empty list means the client was added; a non-empty list holds error keys.
            return [];
        }
        catch(CustomValidationException ex)
        {
            // A CustomValidationException thrown anywhere in the try becomes its error keys; any
            // other exception propagates.
            return ex.ErrorKeys;
        }
    }

    public string DecryptPassword(int id)
    {
        // Looks the client up by id alone, soft-deleted rows included; an unknown id gives null,
        // and a stored value that fails to decrypt throws from GetDecryptedPassword.
        var client = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Id == id);
        if (client is not null)
        {
            string passWord = GetDecryptedPassword(client.Username, client.Password);

            return passWord;
        }

        return null;
    }

    public bool ValidateUser(string userName, string password)
    {
        // The user name match ignores case because both sides are lowered, but decryption uses the
        // user name as stored, and string.Equals compares the password ordinally and with case.
        // Example: stored "Api1" is found for "API1", and the password check then needs exactly
        // the same characters.
        var user = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Username.ToLower() == userName.ToLower() && x.DeletedUtc == null);
        if (user is not null)
        {
            string Password = GetDecryptedPassword(user.Username, user.Password);
            if (Password.Equals(password))
                return true;
        }

        return false;
    }

    public string GetTenantIdByUserName(string userName)
    {
        // Same case-insensitive lookup over live clients as ValidateUser; null when none matches.
        var user = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Username.ToLower() == userName.ToLower() && x.DeletedUtc == null);
        if (user is not null)
        {
            return user.TenantId;
        }

        return null;
    }

    public BasicAuthTenantClientModel GetClientByUserName(string userName)
    {
        // Returns only the tenant, client and entity identifiers, never the credentials; null when
        // no live client matches.
        var user = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Username.ToLower() == userName.ToLower() && x.DeletedUtc == null);
        if (user is not null)
        {
            return new BasicAuthTenantClientModel()
            {
                TenantId = user.TenantId,
                ClientId = user.ClientId,
                EntityId = user.EntityId,
                EntityName = user.EntityName
            };
        }

        return null;
    }

    #region Blazor pages

    public Task<List<ApiBasicAuthTenantListItem>> GetListAsync(string tenantId)
    {
        return Task.FromResult(GetList(tenantId));
    }

    public Task<ApiBasicAuthTenantClientAddOrEditViewModel> BuildAddViewModelAsync(string tenantId)
    {
        // IsEdit false marks the form as an add; only GetEditViewModelAsync sets it true.
        return Task.FromResult(new ApiBasicAuthTenantClientAddOrEditViewModel { TenantId = tenantId, IsEdit = false });
    }

    public Task<List<string>> AddAsync(ApiBasicAuthTenantClientAddOrEditViewModel model, string tenantId)
    {
        // Maps the form onto the add model and reuses Add, so the same duplicate checks,
        // encryption and error keys apply; Add stores the separately passed tenantId, not the one
        // set on the model.
        return Task.FromResult(Add(new AddApiBasicAuthTenantClientViewModel
        {
            TenantId = tenantId,
            ApiBasicAuthTenantClientName = model.Name,
            ApiBasicAuthTenantClientUsername = model.Username,
            ApiBasicAuthTenantClientPassword = model.Password,
            ApiBasicAuthTenantClientClientId = model.ClientId,
            EntityId = model.EntityId,
            EntityName = model.EntityName
        }, tenantId));
    }

    /// <summary>
    /// Null when the client is unknown, deleted or owned by another tenant. The password is left
    /// blank: a blank password on save keeps the stored one.
    /// </summary>
    public Task<ApiBasicAuthTenantClientAddOrEditViewModel?> GetEditViewModelAsync(int id, string tenantId, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // Id, tenant and not-deleted must all match, so another tenant's id behaves exactly like
        // an unknown one.
        var client = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Id == id && x.TenantId == tenantId && x.DeletedUtc == null);
        if (client is null)
            return Task.FromResult<ApiBasicAuthTenantClientAddOrEditViewModel?>(null);

        return Task.FromResult<ApiBasicAuthTenantClientAddOrEditViewModel?>(new ApiBasicAuthTenantClientAddOrEditViewModel
        {
            Id = client.Id,
            IsEdit = true,
            Name = client.Name,
            Username = client.Username,
            TenantId = client.TenantId,
            ClientId = client.ClientId,
            EntityId = client.EntityId,
            EntityName = client.EntityName
        });
    }

    /// <summary>
    /// Same duplicate rules as Add, not counting the client itself. The password is encrypted with
    /// the user name as key, so a new user name re-encrypts the kept password.
    /// </summary>
    public Task<List<string>> EditAsync(ApiBasicAuthTenantClientAddOrEditViewModel model, string tenantId, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var client = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Id == model.Id && x.TenantId == tenantId && x.DeletedUtc == null);
        // This not-found result is a plain message, unlike the error keys returned by the other
        // failures.
        if (client is null)
            return Task.FromResult(new List<string> { $"API basic authentication client with id {model.Id} not found!" });

        // Both duplicate checks leave out the client's own id, so saving an unchanged name or user
        // name does not trip them.
        if (_storage.ApiBasicAuthTenantClients.Any(x => x.Id != client.Id && x.Username == model.Username && x.DeletedUtc == null))
            return Task.FromResult(new List<string> { ErrorKeys.ApiBasicAuthTenantClientsTenantUsernameAlreadyExists });

        if (_storage.ApiBasicAuthTenantClients.Any(x => x.Id != client.Id && x.Name == model.Name && x.DeletedUtc == null))
            return Task.FromResult(new List<string> { ErrorKeys.ApiBasicAuthTenantClientsTenantNameAlreadyExists });

        // This must run before Username is overwritten below, because the kept password decrypts
        // only with the old user name. Example: renaming "a" to "b" with a blank password decrypts
        // with "a", then Encrypt stores it under "b". A stored value that fails to decrypt throws
        // here, and nothing has changed yet.
        var password = string.IsNullOrEmpty(model.Password)
            ? GetDecryptedPassword(client.Username, client.Password)
            : model.Password;

        client.Name = model.Name;
        client.Username = model.Username;
        client.Password = CryptionHelper.Encrypt(model.Username, password);
        client.ClientId = model.ClientId;
        client.EntityId = model.EntityId;
        client.EntityName = model.EntityName;
        // Nothing is written until every check above has passed; SaveChanges then persists all the
        // field changes together.
        client.ModifiedUtc = DateTime.UtcNow;
        _storage.SaveChanges();

        return Task.FromResult(new List<string>());
    }

    /// <summary>
    /// Null when the client is not the tenant's.
    /// </summary>
    public Task<string?> DecryptPasswordAsync(int id, string tenantId)
    {
        // This ownership check does not filter on DeletedUtc, so a soft-deleted client of this
        // tenant still has its password returned.
        if (!_storage.ApiBasicAuthTenantClients.Any(x => x.Id == id && x.TenantId == tenantId))
            return Task.FromResult<string?>(null);

        return Task.FromResult<string?>(DecryptPassword(id));
    }

    /// <summary>
    /// False when the client is not the tenant's.
    /// </summary>
    public Task<bool> DeleteAsync(int id, string tenantId)
    {
        // Checking tenant and not-deleted before calling the id-only Delete means another tenant's
        // client, or one already deleted, gives false without calling the service.
        if (!_storage.ApiBasicAuthTenantClients.Any(x => x.Id == id && x.TenantId == tenantId && x.DeletedUtc == null))
            return Task.FromResult(false);

        return Task.FromResult(Delete(id));
    }

    #endregion

    #region Helper functions

    private string GetDecryptedPassword(string userName, string password)
    {
        // Returns the readable password only on Success; any other result type throws a plain
        // Exception, which no caller in this class catches.
        AuthCryptionDecryptResult decryptResult = CryptionHelper.TryDecrypt(userName, password);
        if (decryptResult.Result == AuthCryptionDecryptResultType.Success)
            return decryptResult.DecryptedString;

        throw new Exception("Failed to decrypt basic auth password!");
    } 

    #endregion
}
