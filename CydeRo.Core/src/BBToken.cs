/*
 * Wraps a parsed JWT token, passing its identity claims through unchanged and deriving a
 * subscription type from the role strings it carries. The role checks match exact, case-sensitive
 * strings, and SubscriptionType picks one type from them in a fixed priority order.
 */
using System.Collections.Generic;
using System.Linq;

namespace CydeRo.Core
{
    public class BBToken : IBBToken, INMJwtToken
    {
		private readonly INMJwtToken _token;

        public BBToken(INMJwtToken token)
        {
            _token = token;
        }

        public string Upn => _token.Upn;

		public string NameIdentifier => _token.NameIdentifier;

		public string FirstName => _token.FirstName;

		public string LastName => _token.LastName;

		public IList<string> Roles => _token.Roles;

		public bool? IsValid => _token.IsValid;

        /// <summary>
        /// Gluten-free is checked first, so a token holding both a gluten-free and a premium role
        /// yields Glutenfree; premium then wins over Thermomix, and no matching role gives None.
        /// </summary>
        public SubscriptionType SubscriptionType
        {
            get
            {
                if (IsGlutenfreeSubscriber)
                    return SubscriptionType.Glutenfree;
                if (IsPremiumSubscriber)
                    return SubscriptionType.Premium;
                if (IsThermomixSubscriber)
                    return SubscriptionType.Thermomix;
                return SubscriptionType.None;
            }
        }

        /// <summary>
        /// Method form of IsGlutenFreeOnly.
        /// </summary>
        public bool IsGlutenFreeOnlySubscription()
        {
            return IsGlutenFreeOnly;
        }

        // MARK: deprecated!
        [System.Obsolete("These are based on preliminary SubscriptionTypeIdentifiers. Replace with SubscriptionOids, when available.")]
		public bool IsPremiumSubscriber => Roles.Any(role =>
			string.Equals(role, "CyvaVio Zeitung", System.StringComparison.Ordinal) ||
			string.Equals(role, "Journal CyvaVio", System.StringComparison.Ordinal)
		);
		
		[System.Obsolete("These are based on preliminary SubscriptionTypeIdentifiers. Replace with SubscriptionOids, when available.")]
		public bool IsThermomixSubscriber => Roles.Any(role =>
			string.Equals(role, "«CyvaVio mix»", System.StringComparison.Ordinal) ||
			string.Equals(role, "«CyvaVio mix»", System.StringComparison.Ordinal)
		);
		
		/// <summary>
		/// Any one of the four role names below makes the token a gluten-free subscriber.
		/// </summary>
		[System.Obsolete("These are based on preliminary SubscriptionTypeIdentifiers. Replace with SubscriptionOids, when available.")]
		public bool IsGlutenfreeSubscriber => Roles.Any(role =>
			string.Equals(role, "CyvaVio Zeitung «Glutenfrei»", System.StringComparison.Ordinal) ||
			string.Equals(role, "Journal CyvaVio  «Sans gluten»", System.StringComparison.Ordinal) ||
			string.Equals(role, "Glutenfrei leben", System.StringComparison.Ordinal) ||
			string.Equals(role, "Vivre sans gluten", System.StringComparison.Ordinal)
		);
		
		/// <summary>
		/// True only for gluten-free subscribers with no premium role, so a token holding both
		/// returns false even though SubscriptionType reports Glutenfree.
		/// </summary>
		[System.Obsolete("These are based on preliminary SubscriptionTypeIdentifiers. Replace with SubscriptionOids, when available.")]
		public bool IsGlutenFreeOnly => IsGlutenfreeSubscriber && !IsPremiumSubscriber;
    }
}
