/*
 * Flattens a mixed list of setting sources into one list of SharedCustomFieldSetting, keeping
 * input order.
 */
namespace PelveTix.Shared.Core.Definitions
{
    public class SharedCustomFieldSettingHelper
    {
        /// <summary>
        /// Each item is matched in this order: ISharedCustomFieldBaseClass first, then
        /// ISharedCustomFieldClass, then a single setting, so an item implementing both interfaces
        /// is read through the base-class one. Duplicates are kept, and any other item type throws
        /// NotImplementedException, which ends the whole call.
        /// </summary>
        public static List<SharedCustomFieldSetting> AddSettings(List<object>? sharedCustomBaseFieldClasses)
        {
            var returnValue = new List<SharedCustomFieldSetting>();
            foreach (var sharedCustomFieldSettings in sharedCustomBaseFieldClasses)
            {
                if (sharedCustomFieldSettings is ISharedCustomFieldBaseClass)
                {
                    returnValue.AddRange((sharedCustomFieldSettings as ISharedCustomFieldBaseClass).GetCustomFieldsSettings());
                }
                else if (sharedCustomFieldSettings is ISharedCustomFieldClass)
                {
                    returnValue.AddRange((sharedCustomFieldSettings as ISharedCustomFieldClass).GetCustomFieldsSettings());
                }
                else if (sharedCustomFieldSettings is SharedCustomFieldSetting)
                {
                    returnValue.Add(sharedCustomFieldSettings as SharedCustomFieldSetting);
                }
                else
                {
					throw new NotImplementedException("Cannot add this setting custom field type.");
				}
            }
            return returnValue;
        }
    }
}
