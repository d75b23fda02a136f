// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.Password
{
    public enum PasswordResetFlowType
    {
        None = 0,
        InAppToken = 1,
    }

    /// <summary>
    /// Whether, and how, the auth service resets passwords for a client.
    /// </summary>
    public class PasswordResetCapabilitiesModel
    {
        public bool IsSupported { get; set; }
        public PasswordResetFlowType FlowType { get; set; }
    }

    public class RequestPasswordResetModel
    {
        public string ClientId { get; set; }
        public string UserNameOrEmail { get; set; }
        public string Culture { get; set; }
    }

    /// <summary>
    /// A reset token for the user and the address to send it to.
    /// </summary>
    public class RequestPasswordResetReturnModel
    {
        public bool IsSuccess { get; set; }
        public string UserId { get; set; }
        public string Email { get; set; }
        public string Token { get; set; }
    }

    public class ValidatePasswordResetTokenModel
    {
        public string ClientId { get; set; }
        public string Token { get; set; }
    }

    public class ValidatePasswordResetTokenReturnModel
    {
        public bool IsValid { get; set; }
    }

    public class ResetPasswordModel
    {
        public string ClientId { get; set; }
        public string Token { get; set; }
        public string NewPassword { get; set; }
    }

    /// <summary>
    /// The outcome of a reset: the errors, or none when it succeeded.
    /// </summary>
    public class ResetPasswordReturnModel
    {
        public List<string> Errors { get; set; } = new List<string>();
    }
}
