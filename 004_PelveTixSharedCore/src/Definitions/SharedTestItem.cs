/*
 * Identifier definition whose counter "STI" formats as, say, 42 → "STI00042".
 */
namespace PelveTix.Shared.Core.Definitions
{
    public class SharedTestItem : ISharedIdDefinition
    {
        public string Name => "SharedTestItem";

        public string CounterId => "STI";

        public string FormatString => "STI{0:00000}";
    }
}
