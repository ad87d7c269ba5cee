/*
 * Display names of print subscriptions in German and French, including legacy gluten-free names;
 * the class is marked Obsolete, so each use raises a compiler warning.
 */
using System;

namespace CydeRo.Core
{
	[Obsolete("These are preliminary identifiers, until SubscriptionOids are available.")]
	public static class SubscriptionTypeIdentifiers
	{
		public const string PrintDe = "Cucina Verde Zeitung";
		/// <summary>
		/// The text is the same as PrintThermomixFr, so matching on this value cannot tell German
		/// from French.
		/// </summary>
		public const string PrintThermomixDe = "«Cucina Verde mix»";
		public const string PrintGlutenfreeLegacyDe = "Cucina Verde Zeitung «Glutenfrei»";
		public const string PrintGlutenfreeDe = "Glutenfrei leben";

		public const string PrintFr = "Journal Cucina Verde";
		/// <summary>
		/// The text is the same as PrintThermomixDe, so a match on it does not show the language.
		/// </summary>
		public const string PrintThermomixFr = "«Cucina Verde mix»";
		public const string PrintGlutenfreeLegacyFr = "Journal Cucina Verde  «Sans gluten»";
		public const string PrintGlutenfreeFr = "Vivre sans gluten";
	}
}
