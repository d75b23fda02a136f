/*
 * Change-tracked entity keyed by string Id that stores a named configuration item of a given
 * ConfigInfoType as JSON text, alongside an external id and a checksum.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities;


public class ConfigInfoSaveData : ChangeEntity
{
    #region Properties

    [Key]
    public string? Id { get; set; }
    public string? ExternalId { get; set; }
    public string? Name { get; set; }
    public ConfigInfoType ConfigInfoType { get; set; }
    public string? CheckSum { get; set; }
    public string? JsonData { get; set; }

    #endregion
}
