/*
 * A sortable hook that receives a report system info contract together with the
 * ReportSystemInfoService and returns the contract to use in its place.
 */
using PelveTix.Auth.Client.Code.Services;
using PelveTix.Auth.Client.Models.ReportInfos;
using PelveTix.Auth.Contract.Definitions;
namespace PelveTix.Shared.Core.Code.ReportSystem
{
    public interface IReportSystemAppendProvider : IConfigSortable
    {
        ReportSystemInfoContract Modify(ReportSystemInfoContract reportSystemInfoContract, ReportSystemInfoService reportSystemInfoService);
    }
}
