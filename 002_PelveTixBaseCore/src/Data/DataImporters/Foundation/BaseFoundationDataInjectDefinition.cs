/*
 * Exposes one constant prefix string, IdPrefix, for other code to reference.
 */
namespace PelveTix.Base.Core.Data.DataImporters.Foundation
{
	public class BaseFoundationDataInjectDefinition
	{
		public const string IdPrefix = "BFD";
	}
}
