/*
 * Appends two random test-data items to a report system info contract. One is an integer and one
 * is a decimal. Each comes from a definition made by ReportSystemInfoDefintionFactory and is
 * turned into an item by the given ReportSystemInfoService, and the same contract instance is
 * returned. The random source is created inside Modify, so the two public getters only work after
 * Modify has run at least once.
 */
using System;
using System.Reflection;
using PelveTix.Auth.Client.Code.Services;
using PelveTix.Auth.Client.Models.ReportInfos;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Shared.Core.Code.ReportSystem
{
    public class ReportSystemBaseAppendProvider : IReportSystemAppendProvider, IConfigSortable
    {
        private Random _random;
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return MethodBase.GetCurrentMethod().DeclaringType.Name;
        }
        public double GetSortOrder()
        {
            return 1;
        }
        public ReportSystemInfoContract Modify(ReportSystemInfoContract reportSystemInfoContract, ReportSystemInfoService reportSystemInfoService)
        {
            // Reseeded on every call from a new Guid's hash. Before the first Modify the field is
            // null, so calling either getter directly throws.
            _random = new Random(Guid.NewGuid().GetHashCode());

            var systemInfoDefintionTestInt = ReportSystemInfoDefintionFactory.CreateInstance<PelveTixReportSystemInfoTestDataDefintions.PelveTixTestDataInt>();
            var systemInfoItemTestInt = reportSystemInfoService.GetSystemInfoItem(systemInfoDefintionTestInt, GetRandomTestDataInt());

            reportSystemInfoContract.SystemInfoItems.Add(systemInfoItemTestInt);

            var systemInfoDefintionTestDecimal = ReportSystemInfoDefintionFactory.CreateInstance<PelveTixReportSystemInfoTestDataDefintions.PelveTixTestDataDecimal>();
            var systemInfoItemTestDecimal = reportSystemInfoService.GetSystemInfoItem(systemInfoDefintionTestDecimal, GetRandomTestDataDecimal());

            reportSystemInfoContract.SystemInfoItems.Add(systemInfoItemTestDecimal);
            return reportSystemInfoContract;
        }

        public int GetRandomTestDataInt()
        {
            // The upper bound of Next is exclusive, so the values run from 1 to 199.
            return _random.Next(1, 200);
        }

        public decimal GetRandomTestDataDecimal()
        {
            var number0 = _random.Next(2, 20);
            decimal returnValue = number0;
            var number1 = _random.Next(1, 99);
            // For example, 5 and 3 give 5 + 0.3333 and round to 5.33. The results range from 2.01
            // (2 + 1/98) to 20.00 (19 + 1/1).
            return Math.Round(returnValue + 1.0m / number1, 2, MidpointRounding.ToEven);
        }
    }
}
