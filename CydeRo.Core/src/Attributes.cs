/*
 * Shared string constants used as attribute keys, each value carrying the same prefix.
 */
using MvvmCross.Platform;

namespace CydeRo.Core {
	public class Attributes {
		public const string Language = "CymeRenLanguage";
		public const string IsGlutenFree = "CymeRenIsGlutenFree";
		public const string IsLoggedIn = "CymeRenIsLoggedIn";
		public const string IsPremium = "CymeRenIsPremium";
	}
}
