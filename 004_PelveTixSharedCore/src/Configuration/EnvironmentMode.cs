/*
 * Environment kinds, with None as the zero default.
 */
namespace PelveTix.Shared.Core.Configuration
{
    public enum EnvironmentMode
    {
        None = 0,
        Demo = 1,
        Development = 2,
        /// <summary>
        /// Aliases share a number with another member, so ToString of such a value may return
        /// either name.
        /// </summary>
        DebugEnvironment = Development,
        Staging = 3,
        Production = 4,
        AzureLive = Production,
        Test = 5,
        TestEnvironment = Test
    }
}
