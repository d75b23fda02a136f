/*
 * Describes one file to store: its content stream, name, storage type and tenant. The tenant id
 * comes from the primary constructor but can still be changed later.
 */
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Models.FileStorage;

public class FileStorageParam(string tenantId)
{
  public Stream Content { get; set; }

  public string FileName { get; set; }

  public FileStorageType FileStorageType { get; set; }

  public string TenantId { get; set; } = tenantId;
}
