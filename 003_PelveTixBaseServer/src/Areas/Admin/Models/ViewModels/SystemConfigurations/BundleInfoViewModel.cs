/*
 * Reports the environment flag and two executing paths.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.SystemConfigurations;

public class BundleInfoViewModel
{
    public bool IsStagingOrProduction { get; set; }
    public string ExecutingPath { get; set; }
    public string ExecutingBundlesPath { get; set; }
}
