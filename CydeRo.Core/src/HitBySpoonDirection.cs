/*
 * Gives two horizontal directions: right to left, or left to right.
 */
namespace CydeRo.Core
{
    public enum HitBySpoonDirection
    {
        RightToLeft,
        LeftToRight
    }
}
