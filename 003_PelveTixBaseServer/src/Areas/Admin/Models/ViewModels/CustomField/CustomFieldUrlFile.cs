/*
 * Describes one file or link tied to a custom field for admin views, with its name, URL, category,
 * relation and image or internal flags.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;


public class CustomFieldUrlFile
{

    /// <summary>
    /// Only InternalInfo is created here, so it is non-null on new instances while the strings stay
    /// null until set.
    /// </summary>
    public CustomFieldUrlFile()
    {

        InternalInfo = new CustomFieldInternalInfo();
    }
    public string Name { get; set; }
    public string Url { get; set; }

    public string Category { get; set; }
    public string RelationName { get; set; }
    public bool IsInternal { get; set; }
    public string FileImageThumbUrl { get; set; }
    public bool IsRelation { get; set; }

    public CustomFieldInternalInfo InternalInfo { get; set; }
    public bool IsImage { get; set; }
    public string FileExtension { get; set; }
}
