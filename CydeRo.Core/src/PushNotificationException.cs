/*
 * Registration failure exception that prefixes its message and sets ShouldShowAlertMessage to
 * false.
 */
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
	public class PushNotificationException : NMException
	{

		public PushNotificationException(string message) : base("Failed to register for push notifications: " + message)
		{
		}

		public override bool ShouldShowAlertMessage => false;
	}
}
