/*
 * A sortable hook that takes a user registration model, is told whether the registration is
 * public, and returns the modified model.
 */
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models.Registers;

namespace PelveTix.Shared.Core.Code.RegisterUser
{
    public interface IRegisterUserAppendProvider : IConfigSortable
    {
        RegisterUserModel Modify(RegisterUserModel registerUser, bool isPublicRegistration);
    }
}
