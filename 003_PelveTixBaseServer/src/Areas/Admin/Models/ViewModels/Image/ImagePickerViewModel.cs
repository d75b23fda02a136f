/*
 * Image picker data: the input name, the initial URL, the delete URL and a fixed placeholder
 * markup.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Image;

public class ImagePickerViewModel
{
    public static string NoImageContent => @"<div class=""no-image"">Add<br />image</div>";

    public string FormInputName { get; set; }
    public string InitialImageUrl { get; set; }
    /// <summary>
    /// Appends "-handler" to the input name, so "logo" gives "logo-handler" and null gives
    /// "-handler".
    /// </summary>
    public string IdOfHandler => FormInputName + "-handler";

    public string DeleteActionUrl { get; set; }
}
