/*
 * Gives callers of this interface read-only access to an Android Application object.
 */
using Android.App;

namespace CydeRo.UI.Droid
{
    public interface INMAndroidApplicationService
    {
        Application Application { get; }
    }
}
