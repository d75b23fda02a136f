/*
 * Data model for a personal-data specification: a labelled, timestamped set of person categories.
 * Each person category groups properties into named personal-data categories or leaves them
 * uncategorised. The renderers walk this tree. Collections are public fields that start as empty
 * lists, so renderers can enumerate them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PelveTix.Base.Core.Services.Gdpr
{
    public class GdprSpecification
    {

        public string Label { get; set; }

        public string Checksum { get; set; }

        public DateTime GeneratedTimeStamp { get; set; }

        public IList<PersonCategory> PersonCategories = new List<PersonCategory>();
        
        public class PersonCategory
        {

            public string Name { get; set; }

            public string Description { get; set; }

            public IList<PersonalDataCategory> PersonalDataCategories = new List<PersonalDataCategory>();

            public IList<Property> UncategorisedProperties = new List<Property>();

        }

        public class PersonalDataCategory
        {

            public string Name { get; set; }

            public IList<Property> Properties = new List<Property>();

        }

        public class Property
        {

            /// <summary>
            /// The renderers print this type's Name beside each property, so it must be set.
            /// </summary>
            public Type PropertyType { get; set; }

            public string Name { get; set; }

            public Type Class { get; set; }
        }

    }
}
