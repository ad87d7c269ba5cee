/*
 * Tells whether a screen opens through default navigation or as a pop-up.
 */
namespace CydeRo.Core
{
	public enum NavigationType
	{
		Default,
		PopUp
	}
}
