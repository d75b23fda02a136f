/*
 * Two static test users whose ids are built by ConfigIdHelper from the same prefix, module and
 * entity type. The ids differ only in the last part, so they stay distinct.
 */
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Users;

namespace PelveTix.Base.Core.Definitions.TestData;

public class TestUserConfigDefintions
{
	/// <summary>
	/// The nested UserDetails initializer has no new, so it sets properties on the instance
	/// UserConfig already holds; that instance must therefore be non-null after construction.
	/// </summary>
	public static UserConfig TestDefaultUser = new()
	{
		UserId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Auth, ConfigEntityType.User, "999999"),
		Username = "vptest",
		UserDetails =
		{
			FirstName = "Test",
			LastName = "Testsson",
			Description = "The Test User"
		}
	};

	public static UserConfig TestDefaultUser2 = new()
	{
		UserId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.Auth, ConfigEntityType.User, "999998"),
		Username = "vptest2",
		UserDetails =
		{
			FirstName = "Test2",
			LastName = "Testsson2",
			Description = "The Test User 2"
		}
	};
}
