/*
 * Content presence states; HasNoContent is an alias sharing NoContent's value.
 */
namespace CydeRo.Core
{
    public enum ContentState
    {
        Unknown,
        NoContent,
        HasContent,
        HasNoContent = NoContent
    }
}
