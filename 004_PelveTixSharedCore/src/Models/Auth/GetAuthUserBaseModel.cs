namespace PelveTix.Shared.Core.Models.Auth
{
    /// <summary>
    /// Minimal user identity shared by the auth user models.
    /// </summary>
    public class GetAuthUserBaseModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
