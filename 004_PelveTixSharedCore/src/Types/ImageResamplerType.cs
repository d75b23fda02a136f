namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Resampling algorithm for image resizing; ImageResize maps each member to the known resampler
    /// of the same name.
    /// </summary>
    public enum ImageResamplerType
    {
        Bicubic = 0,
        Box = 1,
        CatmullRom = 2,
        Hermite = 3,
        Lanczos2 = 4,
        Lanczos3 = 5,
    }
}
