using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
	/// <summary>
	/// An authentication did occur and the authentication information has been updated within the app.
	/// </summary>
	public class UserAuthenticationRefreshedMessage : MvxMessage
	{
		public UserAuthenticationRefreshedMessage(object sender) : base(sender) { }
	}
}
