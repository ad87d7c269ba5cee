/*
 * Lists the languages the app knows: German and French.
 */
namespace CydeRo.Core
{
	public enum LanguageCode
	{
		/// <summary>
		/// This is the first member, with value zero, so an unset LanguageCode is Unknown.
		/// </summary>
		Unknown,
		De,
		Fr
	}
}
