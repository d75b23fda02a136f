namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// How an image is fitted to a target size; ImageResize maps each member to the resize mode of
    /// the same name.
    /// </summary>
    public enum ImageResizeModeType
    {
        Crop = 0,
        Pad = 1,
        BoxPad = 2,
        Max = 3,
        Min = 4,
        Stretch = 5,
    }
}
