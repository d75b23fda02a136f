/*
 * Holds a mutable integer width and height for an image, with no range check in either setter.
 */
using System.ComponentModel;

namespace PelveTix.Shared.Core.Models.Image;

public class ImageSize
{
    private int _width;
    private int _height;

    /// <summary>
    /// True only when both sides are zero: 0 by 0 is empty, while 0 by 10 is not. Browsable(false)
    /// hides it from property grids.
    /// </summary>
    [Browsable(false)]
    public bool IsEmpty
    {
        get
        {
            return (_width == 0) && (_height == 0);
        }
    }

    public int Width
    {
        get
        {
            return _width;
        }
        set
        {
            _width = value;
        }
    }

    public int Height
    {
        get
        {
            return _height;
        }
        set
        {
            _height = value;
        }
    }

    public ImageSize(int width, int height)
    {
        _width = width;
        _height = height;
    }
}
