/*
 * Supplies a registration append provider for the "Base" module whose Modify hands back the given
 * model untouched, whatever the public-registration flag. Its name is read by reflection from the
 * declaring type, and its sort order is fixed at 1.
 */
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models.Registers;

namespace PelveTix.Shared.Core.Code.RegisterUser
{
    public class RegisterUserDoNothingAppendProvider : IRegisterUserAppendProvider, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 1;
        }

        public RegisterUserModel Modify(RegisterUserModel registerUser, bool isPublicRegistration)
        {
            return registerUser;
        }
    }
}
