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

            return [];
        }
        catch(CustomValidationException ex)
        {
            return ex.ErrorKeys;
        }
    }

    public string DecryptPassword(int id)
    {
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
        var user = _storage.ApiBasicAuthTenantClients.FirstOrDefault(x => x.Username.ToLower() == userName.ToLower() && x.DeletedUtc == null);
        if (user is not null)
        {
            return user.TenantId;
        }

        return null;
    }

    public BasicAuthTenantClientModel GetClientByUserName(string userName)
    {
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

    #region Helper functions

    private string GetDecryptedPassword(string userName, string password)
    {
        AuthCryptionDecryptResult decryptResult = CryptionHelper.TryDecrypt(userName, password);
        if (decryptResult.Result == AuthCryptionDecryptResultType.Ok)
            return decryptResult.DecryptedString;

        throw new Exception("Failed to decrypt basic auth password!");
    } 

    #endregion
}
