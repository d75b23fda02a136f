using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Core.Definitions
{
	public class FileStorageDefinition
	{
		public class Transformations  //this class makes it easy to just use the name of the transformation
		{
			/// <summary>
			/// This is a name that is looked up, so it has to match the registered transformation
			/// name exactly.
			/// </summary>
			public const string Name_UserProfileImage = "UserProfileImage";
		}
	}
}
