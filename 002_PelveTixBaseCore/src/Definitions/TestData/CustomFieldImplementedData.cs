/*
 * A static catalogue of thirteen custom-field test items, one per data-type and field-type
 * pairing, built once in the static constructor. GetAll returns them in a fixed order. The items
 * are shared mutable instances, so a change made through one reference is seen by every other
 * reader. Option lists for drop and multi fields are stored as JSON strings produced by the auth
 * contract serializer.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Core.Definitions.TestData
{
    public static class CustomFieldImplementedData
    {
        /// <summary>
        /// Each field is assigned in the static constructor before any static member is first used.
        /// GetAll reads the fields at call time, so reassigning one changes what later GetAll calls
        /// return.
        /// </summary>
        public static CustomFieldImplementedDataItem StringInput;
        public static CustomFieldImplementedDataItem StringEmail;
        public static CustomFieldImplementedDataItem StringPhone;
        public static CustomFieldImplementedDataItem BoolCheck;
        public static CustomFieldImplementedDataItem StringDrop;
        public static CustomFieldImplementedDataItem StringMulti;
        public static CustomFieldImplementedDataItem IntMulti;
        public static CustomFieldImplementedDataItem IntInput;
        public static CustomFieldImplementedDataItem IntDrop;
        public static CustomFieldImplementedDataItem DateInput;
        public static CustomFieldImplementedDataItem TimeInput;
        public static CustomFieldImplementedDataItem DecimalInput;
        public static CustomFieldImplementedDataItem DateTimeInput;

        /// <summary>
        /// A new list is built on each call, so adding to or removing from the returned list leaves
        /// the catalogue alone. Its elements are still the shared static instances.
        /// </summary>
        public static List<CustomFieldImplementedDataItem> GetAll()
        {
            return new List<CustomFieldImplementedDataItem>()
            {
                StringInput,
                StringEmail,
                StringPhone,
                BoolCheck,
                StringDrop,
                StringMulti,
                IntMulti,
                IntInput,
                IntDrop,
                DateInput,
                TimeInput,
                DecimalInput,
                DateTimeInput,
            };
        }

        /// <summary>
        /// Gets a serializer from AuthContractJsonConverterFactory on each call. The static
        /// constructor uses it to fill OptionFieldsJson and OptionValuesJson, so the option JSON
        /// follows that serializer's format.
        /// </summary>
        public static string SerializeObject(object value)
        {
            return AuthContractJsonConverterFactory.Create().SerializeObject(value);
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member. Every field is
        /// therefore set by the time GetAll or any field is read.
        /// </summary>
        static CustomFieldImplementedData()
        {
            // StringInput is the only item that sets Encrypted; every other item keeps the default
            // of false. Together with StringEmail and StringPhone, it is one of the three items
            // marked for anonymisation.
            StringInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_1",
                Title = "Field One (String/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Input,
				FieldNeedToBeAnonymized = true,
				Encrypted = true,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            // Email and phone differ from StringInput only in FieldType and in not being
            // encrypted. Both are still marked for anonymisation.
            StringEmail = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_2",
                Title = "Field Two (String/Email)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Email,
                FieldNeedToBeAnonymized = true,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            StringPhone = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_3",
                Title = "Field Three (String/Phone)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Phone,
                FieldNeedToBeAnonymized = true,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            // From here on every item has FieldNeedToBeAnonymized set to false.
            BoolCheck = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_4",
                Title = "Field Four (Bool/Check)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Bool,
                FieldType = CustomFieldType.Check,
                FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            // Both option lists have three entries in matching positions; for example, the second
            // entries are "Option 2" and "Opt2". Items without options leave both JSON properties
            // null.
            StringDrop = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_5",
                Title = "Field Five (String/Drop)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Drop,
                FieldNeedToBeAnonymized = false,
                CustomFieldEntityId = "Test", // Will be overridden in the test
                OptionFieldsJson = SerializeObject(new List<string>(["Option 1", "Option 2", "Option 3"])),
                OptionValuesJson = SerializeObject(new List<string>(["Opt1", "Opt2", "Opt3"]))
            };

            // The options match StringDrop exactly, so the two items differ only in FieldType and
            // id.
            StringMulti = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_6",
                Title = "Field Six (String/Multi)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Multi,
                FieldNeedToBeAnonymized = false,
                CustomFieldEntityId = "Test", // Will be overridden in the test
                OptionFieldsJson = SerializeObject(new List<string>(["Option 1", "Option 2", "Option 3"])),
                OptionValuesJson = SerializeObject(new List<string>(["Opt1", "Opt2", "Opt3"]))
            };

            // OptionValuesJson is serialised from a List<int>, so the stored values are the
            // numbers 1, 2 and 3 rather than strings, while the field texts stay strings.
            IntMulti = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_7",
                Title = "Field Seven (Int/Multi)",
                TabName = "Custom",
                DataType = CustomFieldDataType.String,
                FieldType = CustomFieldType.Multi,
                FieldNeedToBeAnonymized = false,
                CustomFieldEntityId = "Test", // Will be overridden in the test
                OptionFieldsJson = SerializeObject(new List<string>(["Option 1", "Option 2", "Option 3"])),
                OptionValuesJson = SerializeObject(new List<int>([1, 2, 3]))
            };

            IntInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_8",
                Title = "Field Eight (Int/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Int,
                FieldType = CustomFieldType.Input,
                FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            // The int values 1, 2 and 3 line up by position with "Option 1" to "Option 3".
            IntDrop = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_9",
                Title = "Field Nine (Int/Drop)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Int,
                FieldType = CustomFieldType.Drop,
                FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test", // Will be overridden in the test
				OptionFieldsJson = SerializeObject(new List<string>(["Option 1", "Option 2", "Option 3"])),
				OptionValuesJson = SerializeObject(new List<int>([1, 2, 3]))
			};

            // Date, Time, Decimal and DateTime are all plain Input fields with no option JSON, and
            // each covers one remaining data type.
            DateInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_10",
                Title = "Field Ten (Date/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Date,
                FieldType = CustomFieldType.Input,
				FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            TimeInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_11",
                Title = "Field Eleven (Time/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Time,
                FieldType = CustomFieldType.Input,
                FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            DecimalInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_12",
                Title = "Field Twelve (Decimal/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.Decimal,
                FieldType = CustomFieldType.Input,
                FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};

            DateTimeInput = new CustomFieldImplementedDataItem()
            {
                CustomFieldId = "CUSTOM_FIELD_13",
                Title = "Field Thirteen (DateTime/Input)",
                TabName = "Custom",
                DataType = CustomFieldDataType.DateTime,
                FieldType = CustomFieldType.Input,
				FieldNeedToBeAnonymized = false,
				CustomFieldEntityId = "Test" // Will be overridden in the test
			};
        }

        /// <summary>
        /// A plain mutable holder for one custom field's settings. Properties left out of an
        /// initializer keep their defaults: null for the strings and false for the bools.
        /// </summary>
        public class CustomFieldImplementedDataItem
        {
            public string CustomFieldId { get; set; }
            /// <summary>
            /// Settable, so a test can point an item at its own entity. Because the items are
            /// shared statics, the last assignment is what every reader sees.
            /// </summary>
            public string CustomFieldEntityId { get; set; }
            public CustomFieldDataType DataType { get; set; }
            public string Title { get; set; }
            public string TabName { get; set; }
            public bool FieldNeedToBeAnonymized { get; set; }
            public CustomFieldType FieldType { get; set; }
            public string OptionFieldsJson { get; set; }
            public string OptionValuesJson { get; set; }
			public bool Encrypted { get; set; }
		}
    }
}
