// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// An activity (a permission) of an application. Ids are built as App_Service_Type_Name.
    /// </summary>
    public class ActivityConfig
    {
        public string ActivityId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int SortOrder { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// The value of the "activity" claim that grants this activity.
        /// </summary>
        public string ClaimValue { get; set; }
    }

    /// <summary>
    /// The roles an activity is given by default.
    /// </summary>
    public class ActivityRolesConfig
    {
    }
}
