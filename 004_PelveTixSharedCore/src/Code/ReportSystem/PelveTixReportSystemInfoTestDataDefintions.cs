/*
 * Declares two report system info definitions, one for integer and one for decimal test data. Each
 * gives a fixed key and a display title.
 */
using PelveTix.Auth.Client.Code.Services;

namespace PelveTix.Shared.Core.Code.ReportSystem;

public class PelveTixReportSystemInfoTestDataDefintions
{
    public class PelveTixTestDataInt : IReportSystemInfoDefintion
    {
        public string Key => "PelveTixTestDataInt";
        public string FriendlyTitle => "PelveTix Test Data Integer";
    }

    public class PelveTixTestDataDecimal : IReportSystemInfoDefintion
    {
        public string Key => "PelveTixTestDataDecimal";
        public string FriendlyTitle => "PelveTix Test Data Decimal";
    }
}
