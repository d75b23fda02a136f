// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Auth.Contract.Models.Registers
{
    /// <summary>
    /// A request to register a user account in a tenant.
    /// </summary>
    public class RegisterUserModel
    {
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public AccountType AccountType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string OtherEmail { get; set; }
        public string MainPhone { get; set; }
        public string WorkPhone { get; set; }
        public string Website { get; set; }
        public List<AuthRoleModel> Roles { get; set; }
        public List<AuthClaimModel> Claims { get; set; }
        public List<RegisterUserCustomFieldValueModel> CustomFieldValues { get; set; }
    }

    public class RegisterUserCustomFieldValueModel
    {
        public string CustomFieldValueId { get; set; }
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string StringValue { get; set; }
    }

    /// <summary>
    /// The outcome of a registration: the errors, or none when it succeeded.
    /// </summary>
    public class RegisterUserReturnModel
    {
        public bool IsSuccess { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
    }

    /// <summary>
    /// A request to register a tenant.
    /// </summary>
    public class RegisterTenantModel
    {
    }

    /// <summary>
    /// The outcome of a tenant registration.
    /// </summary>
    public class RegisterTenantReturnModel
    {
    }
}
