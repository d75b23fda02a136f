/*
 * Holds a string-to-string dictionary of infos, which is null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Code.ReportSystem
{
    public class TestDataList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
