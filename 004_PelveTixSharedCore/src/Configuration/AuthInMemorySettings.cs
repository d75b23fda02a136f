/*
 * In-memory auth settings. DeveloperUserNameList re-splits DeveloperUserNames on every read and
 * never returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Shared.Core.Configuration;

public class AuthInMemorySettings
{
    public string DeveloperUserNames { get; set; }

    public string DeveloperDisplayName { get; set; }

    public List<string> DeveloperUserNameList
    {
        get
        {
            if (!string.IsNullOrEmpty(DeveloperUserNames))
            {
                // Splits on ';' or ',' and drops empty pieces but does not trim them: "a; b,,c"
                // gives "a", " b", "c". Null or empty input gives an empty list.
                var items = DeveloperUserNames.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if(items!= null && items.Length > 0)
                {
                    return items.ToList();
                }
            }

            return new List<string>();
        }
    }
}
