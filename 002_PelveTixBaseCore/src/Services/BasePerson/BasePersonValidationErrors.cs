/*
 * Holds fixed English messages for base person validation failures: a missing display name or
 * email, an invalid primary or other email, a duplicate email address, and edit or delete attempts
 * on persons not created by a user.
 */
namespace PelveTix.Base.Core.Services.BasePerson
{
    public static class BasePersonValidationErrors
    {
        public const string DisplayNameRequired = "Display name is required.";
        public const string EmailRequired = "Email is required.";
        public const string EmailInvalid = "Email must be a valid email address.";
        public const string OtherEmailInvalid = "Other email must be a valid email address.";
        public const string EmailAlreadyExists = "A person with this email address already exists.";
        public const string UserEnteredOnly = "Only persons created by a user can be edited.";
        public const string UserEnteredDeleteOnly = "Only persons created by a user can be deleted.";
    }
}
