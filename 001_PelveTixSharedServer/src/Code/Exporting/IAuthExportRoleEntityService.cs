/*
 * Supplies the role entities to export and the id of the role they are connected to.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Server.Code.Exporting;

public interface IAuthExportRoleEntityService
{
    List<RoleEntityModel> GetRoleEntitiesToExport();
    string RoleIdToConnectTheEntitiesTo { get; }
}
