/*
 * Extends INMUrlHelperService with opening a url either inside the app or outside it.
 */
using QuasaDex.Misc.Core.Url;

namespace CydeRo.Core
{
	public interface IUrlHelperService : INMUrlHelperService
	{
		void OpenUrl(string url, bool internally);
	}
}
