/*
 * Environment settings whose Mode string is parsed into EnvironmentMode on each read of that
 * property.
 */
using System;

namespace PelveTix.Shared.Core.Configuration;

public class EnvironmentSettings
{
    public bool Enabled { get; set; } = false;
    
    public string Mode { get; set; }

    public EnvironmentMode EnvironmentMode
    {
        get
        {
            // The parse is case-sensitive, and null, empty or unknown text falls back to None.
            if (Enum.TryParse(Mode, out EnvironmentMode environmentMode))
            {
                return environmentMode;
            }

            return EnvironmentMode.None;
        }
    }
}
