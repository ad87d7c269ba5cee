/*
 * Declares one asynchronous method that returns a Context built from the given Android Context.
 */
using System.Threading.Tasks;
using Android.Content;

namespace CydeRo.UI.Droid
{
	public interface IAndroidLanguageService
	{
		Task<Context> GetContextWithLocaleSet(Context context);
	}
}
