namespace PelveTix.Base.Server.Code.Bundler
{
    /// <summary>
    /// The tags of a set of minified bundle files, one info per file.
    /// </summary>
    public class OutputHtmlData
    {
        public List<OutputHtmlDataInfo> OutputHtmlDataInfos { get; } = new List<OutputHtmlDataInfo>();

        public List<string> OutputHtmlStrings => OutputHtmlDataInfos.Select(x => x.HtmlString).ToList();

        /// <summary>
        /// Valid when every file lies under the bundles folder, so each got a URL.
        /// </summary>
        public bool IsValid => OutputHtmlDataInfos.All(x => !string.IsNullOrEmpty(x.FileName));
    }

    /// <summary>
    /// One minified bundle file: the path it was found at, the URL it is served at and its tag.
    /// </summary>
    public class OutputHtmlDataInfo
    {
        public string SplitSeparator { get; set; }

        public string FileName { get; set; }

        public string ConfigFile { get; set; }

        public string HtmlString { get; set; }
    }
}
