namespace PelveTix.Base.Server.Code.Bundler
{
    /// <summary>
    /// One bundle of a bundleconfig file: the minified output file and the source files it is built
    /// from (paths starting with "wwwroot/").
    /// </summary>
    public class Bundle
    {
        public string OutputFileName { get; set; }

        public List<string> InputFiles { get; set; } = new List<string>();

        /// <summary>
        /// The output file's name without its folder.
        /// </summary>
        public string FileName { get; set; }
    }
}
