namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Unset values keep type defaults, so refresh and transformation are off and the refresh time
    /// is 0.
    /// </summary>
    public class ClaimsSettings
    {
        /// <summary>
        /// This decides if we are going to refresh the user's claims in ClaimsPrincipal (ONLY works with cookie based authentication)
        /// </summary>
        public bool RefreshThreadEnabled { get; set; }

        /// <summary>
        /// This decide's time in minutes if we are to refresh the user's claims in ClaimsPrincipal (ONLY works with cookie based authentication)
        /// </summary>
        public int RefreshTimeInMinutes { get; set; }

        /// <summary>
        /// This decides if we are going to be doing claims transformation, meaning fetching the user's claims from the database
        /// </summary>
        public bool ClaimsTransformationEnabled { get; set; }
    }
}
