/*
 * Exposes the CrudMode values to GraphQL as the enum CrudModeEnum; clients send the upper-case
 * names such as ADD_UPDATE, and resolvers receive the matching CrudMode value.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Models
{
    public class CrudModeTypeEnum : EnumerationGraphType
    {
        public CrudModeTypeEnum()
        {
            Name = "CrudModeEnum";
            Description = "Create, update, delete mode";

            AddValue("ADD_UPDATE_DELETE", "AddUpdateDelete", PelveTix.Shared.Core.Types.CrudMode.AddUpdateDelete);
            AddValue("ADD_UPDATE", "AddUpdate", PelveTix.Shared.Core.Types.CrudMode.AddUpdate);
            AddValue("DELETE", "Delete", PelveTix.Shared.Core.Types.CrudMode.Delete);
        }
    }
}
