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
    }
}
