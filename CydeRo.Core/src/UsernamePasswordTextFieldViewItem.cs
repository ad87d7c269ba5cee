/*
 * Holds the typed username and password, plus placeholder and hint texts; the login flow reads the
 * credentials back from here.
 */
namespace CydeRo.Core
{
	public class UsernamePasswordTextFieldViewItem : ViewItem
	{
		public string Username { get; set; }
		public string UsernamePlaceholder { get; set; }
		public string Password { get; set; }
		public string PasswordPlaceholder { get; set; }
		public string ForgotPasswordHintTitle { get; set; }
	}
}
