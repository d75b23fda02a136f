/*
 * Holds a mutable pair of integer image coordinates set by the constructor. Neither setter checks
 * its value, so negative coordinates are kept as given.
 */
namespace PelveTix.Shared.Core.Models.Image;

public class ImagePoint
{
    private int _x;
    private int _y;

    public int X
    {
        get
        {
            return _x;
        }
        set
        {
            _x = value;
        }
    }

    public int Y
    {
        get
        {
            return _y;
        }
        set
        {
            _y = value;
        }
    }

    public ImagePoint(int x, int y)
    {
        _x = x;
        _y = y;
    }
}
