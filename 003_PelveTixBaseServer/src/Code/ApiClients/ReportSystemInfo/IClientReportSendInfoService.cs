/*
 * Sends report info on each call and returns a ReportSendInfoResult.
 */
namespace PelveTix.Base.Server.Code.ApiClients.ReportSystemInfo;

public interface IClientReportSendInfoService
{
    ReportSendInfoResult SendInfo();
}
