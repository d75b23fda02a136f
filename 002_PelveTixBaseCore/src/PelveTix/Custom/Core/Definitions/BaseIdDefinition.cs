/*
 * Declares the id definitions that pair an entity with the counter that numbers it and the pattern
 * that turns a count into a friendly id. Each nested class exposes a CounterId and a FormatString.
 * The counter service keeps one sequence per tenant under each CounterId. In each FormatString the
 * literal part equals the CounterId, and the run of zeros sets the minimum digit count. Classes
 * implementing IBaseIdDefinition also carry a BaseIdEntityType value, which BaseIdHelper turns
 * into the entity part of a unique id. Classes implementing ISharedIdDefinition carry a Name
 * instead, and CustomFieldValue and CustomField carry both.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Custom.Core.Definitions
{
    public class BaseIdDefinition
    {
        public const string GeneralTenantId = "PelveTix_Base_Tenant_PelveTixCompany";

        public class FileItem : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.FileItem;

            /// <summary>
            /// The counter is looked up by tenant and this value, so every CounterId here is
            /// distinct; reusing one would make two entities draw numbers from the same sequence.
            /// </summary>
            public string CounterId => "FII";
            /// <summary>
            /// A count of 42 formats as FII00042. The zero pattern is a minimum width, so 123456
            /// becomes FII123456 rather than being cut. BaseIdHelper strips the text before the
            /// brace, here FII, to get the bare digits back.
            /// </summary>
            public string FormatString => "FII{0:00000}";
        }

        public class FileMetaItem : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.FileMetaItem;

            public string CounterId => "FMI";
            public string FormatString => "FMI{0:000000}";
        }

        public class FileArchiveItem : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.FileArchiveItem;

            public string CounterId => "FAI";
            public string FormatString => "FAI{0:000000}";
        }

        public class FileTransformation : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.FileTransformation;

            public string CounterId => "FIT";
            public string FormatString => "FIT{0:000000}";
        }

        public class RegisteredStartupConfigureItem : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.RegisteredStartupConfigureItem;

            public string CounterId => "RSCI";
            public string FormatString => "RSCI{0:0000}";
        }

        public class CustomStartupExecutor : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.CustomStartupExecutor;

            public string CounterId => "CSE";
            public string FormatString => "CSE{0:0000}";
        }

        public class EmailQueue : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.EmailQueue;

            public string CounterId => "EMQ";
            public string FormatString => "EMQ{0:0000}";
        }

        public class EmailQueueFile : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.EmailQueueFile;

            public string CounterId => "EMQF";
            /// <summary>
            /// EMQ is a prefix of EMQF, but cleaning with this pattern strips EMQF as a whole, so
            /// EMQF00003 gives 00003.
            /// </summary>
            public string FormatString => "EMQF{0:00000}";
        }

        public class SettingEntityDefinition : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.SettingEntityDefinition;

            public string CounterId => "SED";
            public string FormatString => "SED{0:0000}";
        }

        public class SettingEntityValue : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.SettingEntityValue;

            public string CounterId => "SEV";
            public string FormatString => "SEV{0:00000}";
        }

        public class CustomFieldValue : IBaseIdDefinition, ISharedIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.CustomFieldValue;
            /// <summary>
            /// Name comes from nameof, so renaming the class changes this value as well.
            /// </summary>
            public string Name => nameof(CustomFieldValue);

            public string CounterId => "CFV";
            public string FormatString => "CFV{0:000000}";
        }

        public class CustomFieldEntity : IBaseIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.CustomFieldEntity;

            public string CounterId => "CFE";
            public string FormatString => "CFE{0:0000}";
        }

        public class CustomField : IBaseIdDefinition, ISharedIdDefinition
        {
            public BaseIdEntityType EntityType => BaseIdEntityType.CustomField;
            public string Name => nameof(CustomField);

            public string CounterId => "CFI";
            public string FormatString => "CFI{0:00000}";
        }

        // The definitions below are read through SharedIdHelper, which takes an ISharedIdDefinition.
        public class BasePerson : ISharedIdDefinition
        {
            public string Name => nameof(BasePerson);
            public string CounterId => "BPE";
            public string FormatString => "BPE{0:00000}";
        }

        public class FieldKey : ISharedIdDefinition
        {
            public string Name => nameof(FieldKey);
            public string CounterId => "FKE";
            public string FormatString => "FKE{0:00000}";
        }

        public class AuthSimpleUser : ISharedIdDefinition
        {
            public string Name => nameof(AuthSimpleUser);
            public string CounterId => "ASU";
            public string FormatString => "ASU{0:00000}";
        }

        /// <summary>
        /// Test value ids read like VP_Base_TestValue_0001.
        /// </summary>
        public class InMemoryTestValue : ISharedIdDefinition
        {
            /// <summary>
            /// Unlike the other definitions, Name is a fixed string that differs from the class
            /// name, so renaming this class leaves the name unchanged.
            /// </summary>
            public string Name => "TestValue";
            public string CounterId => "TV";
            public string FormatString => "TV{0:0000}";
        }

    }
}
