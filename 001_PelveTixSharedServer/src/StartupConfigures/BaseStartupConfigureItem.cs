using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.StartupConfigures
{
    public class BaseStartupConfigureItem
    {
        /// <summary>
        /// Double allows an item to be placed between two existing orders, e.g. 1.5 between 1 and
        /// 2.
        /// </summary>
        public double SortOrder { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The IConfigSortable members of a startup step, read from the properties above; the
        /// class name stands in for an unset Name.
        /// </summary>
        public string GetName()
        {
            return Name ?? GetType().Name;
        }

        public string GetModuleName()
        {
            return SettingsHelper.GetModuleName();
        }

        public double GetSortOrder()
        {
            return SortOrder;
        }
    }
}
