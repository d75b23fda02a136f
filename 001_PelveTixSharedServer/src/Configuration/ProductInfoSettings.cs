namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Values are kept as given; this class checks nothing.
    /// </summary>
    public class ProductInfoSettings
    {
        /// <summary>
        /// Fullname of project
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// License Key
        /// </summary>
        public string LicenseKey { get; set; }

        /// <summary>
        /// Project description
        /// </summary>
        public string SystemDescription { get; set; }
    }
}
