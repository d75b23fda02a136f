/*
 * Sample item with annotations marking Id, Name and IsComplete as required. DefaultValue only adds
 * metadata and does not initialize any property.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Models.ApiExample;

public class BaseSampleItem
{
    [Required, DefaultValue(1)]
    public long Id { get; set; }

    [Required, DefaultValue("Name")]
    public string Name { get; set; }

    [Required, DefaultValue(true)]
    public bool IsComplete { get; set; }

    [DefaultValue("")]
    public string Description { get; set; }
}
