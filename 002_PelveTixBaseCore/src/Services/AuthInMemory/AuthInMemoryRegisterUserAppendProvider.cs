/*
 * Adjusts a registration model before it is stored. Public registrations pass through unchanged.
 * Any other registration gets the system admin role and every activity role claim from the
 * in-memory base data that the user does not already have. The provider reports module "Base" and
 * sort order 2.
 */
using System.Linq;
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Code.RegisterUser;
using PelveTix.Shared.Core.Models.Auth.InMemory;
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Core.Services.AuthInMemory;

public class AuthInMemoryRegisterUserAppendProvider : IRegisterUserAppendProvider, IConfigSortable
{
    private readonly IAuthInMemoryAppBaseData _authInMemoryAppBaseData;

    public AuthInMemoryRegisterUserAppendProvider(IAuthInMemoryAppBaseData authInMemoryAppBaseData)
    {
        _authInMemoryAppBaseData = authInMemoryAppBaseData;
    }

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Reflection yields the declaring class's name, so this returns
        // "AuthInMemoryRegisterUserAppendProvider".
        return MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
    }

    public double GetSortOrder()
    {
        return 2;
    }

    public RegisterUserModel Modify(RegisterUserModel registerUser, bool isPublicRegistration)
    {
        if (isPublicRegistration)
        {
            return registerUser;
        }

        // Null role and claim lists are created here so the Add calls below cannot throw.
        if (registerUser.Roles is null)
        {
            registerUser.Roles = new List<AuthRoleModel>();
        }

        var registerRole = new AuthRoleModel()
        {
            RoleId = SharedAppConfigDefinition.RoleSystemAdmin.RoleId,
            Name = SharedAppConfigDefinition.RoleSystemAdmin.Name
        };
        registerUser.Roles.Add(registerRole);

        if (registerUser.Claims is null)
        {
            registerUser.Claims = new List<AuthClaimModel>();
        }
        var allActivitiesRoleClaims = _authInMemoryAppBaseData.GetAllActivitiesRoleClaims();

        foreach (var roleClaim in allActivitiesRoleClaims)
        {
            // A claim counts as present only when both Type and Value match, so running this twice
            // adds no claim a second time.
            if(!registerUser.Claims.Any(x=>x.Type == roleClaim.Type && x.Value == roleClaim.Value))
            {
                var userClaim = new AuthClaimModel {Type = roleClaim.Type, Value = roleClaim.Value};
                registerUser.Claims.Add(userClaim);
            }
        }

        return registerUser;
    }
}
