/*
 * Plain holder for source control and build details; every value is a string, including the build
 * date, and none is checked.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public class CodeRepoInfoSettings
    {
        public string ShortVersionHash { get; set; }

        public string BranchName { get; set; }

        public string RepoUrl { get; set; }

        public string BuildDate { get; set; }

        public string BuildUser { get; set; }

        public string Tag { get; set; }

        public string LastCommitMessage { get; set; }
    }
}
