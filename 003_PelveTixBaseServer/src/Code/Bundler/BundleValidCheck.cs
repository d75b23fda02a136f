namespace PelveTix.Base.Server.Code.Bundler
{
    /// <summary>
    /// Whether a bundle path names a usable bundle of a config file, and why not.
    /// </summary>
    public class BundleValidCheck
    {
        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public string OutputFileName { get; set; }

        public List<string> InputFiles { get; set; }
    }
}
