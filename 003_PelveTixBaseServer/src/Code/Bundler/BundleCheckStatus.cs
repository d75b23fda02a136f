namespace PelveTix.Base.Server.Code.Bundler
{
    /// <summary>
    /// The outcome of the bundle check: successful when it found no error.
    /// </summary>
    public class BundleCheckStatus
    {
        public bool IsSuccessful => !Errors.Any();

        public List<string> Errors { get; } = new List<string>();

        public bool IsStagingOrProduction { get; set; }

        /// <summary>
        /// A listing of the layout bundle's output files and their tags.
        /// </summary>
        public string BundleLayoutOutFileMessage { get; set; }
    }
}
