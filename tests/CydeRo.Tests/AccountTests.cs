/*
 * Drives the running app through its view models against the backend held by TestApp. Each test
 * starts the app with StartApp, creates its own user through TestApp.Users, then works the login,
 * token, password-reset or logout flow. It then checks the screens, alerts and stored login state.
 * TestApp.Shown, Alert and Until wait for asynchronous results, so each step that follows a
 * command awaits one of them before asserting. OpenLoginFromProfile relies on the login row being
 * the first item of the Profile tab's first section.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CydeRo.Core;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using QuasaDex.Resources.Core;
using Xunit;

namespace CydeRo.Tests
{
    /// <summary>Log in (A.11), the token lifecycle (N.4), password reset (A.12) and the user profile (A.14).</summary>
    public class AccountTests
    {
        // An account of its own for each test: the app of an earlier test may still be at work with its own.
        private readonly string Email = "anna." + Guid.NewGuid().ToString("N") + "@example.ch";
        private const string Password = "Geheim123";

        /// <summary>The app started, with the what's-new pop-up of a fresh installation closed as a user would.</summary>
        internal static async Task<MvxAndroidViewPresenter> StartApp()
        {
            // Start hands back the presenter, which later tests use to see which view models are
            // shown or current.
            var presenter = await TestApp.Start();
            await TestApp.CloseWhatsNew();
            return presenter;
        }

        /// <summary>The login screen, opened from the Profile tab's login row.</summary>
        internal static async Task<LoginViewModel> OpenLoginFromProfile()
        {
            var profile = await TestApp.Shown<ProfileViewModel>();
            // The profile rows arrive asynchronously, and indexing ViewItems before they exist
            // would throw.
            await TestApp.Until(() => profile.ViewItems.Count > 0);
            // Executes the first row of the first section, which opens the login screen awaited
            // below.
            profile.ViewItems[0].Items[0].ItemSelectedCommand.Execute(null);
            return await TestApp.Shown<LoginViewModel>();
        }

        [Fact]
        public async Task TheProfileLoginRowLogsInAndShowsTheUserProfileWithTheFirstName()
        {
            await StartApp();
            // The user is added to the backend only after start-up, under this instance's unique
            // Email.
            TestApp.Users.AddUser(Email, Password, "Anna", "Muster");

            var login = await OpenLoginFromProfile();
            login.Username = Email;
            login.Password = Password;
            login.LoginCommand.Execute(null);

            var profile = await TestApp.Shown<UserProfileViewModel>();
            await TestApp.Until(() => profile.WelcomeText != null && profile.LoggedInAsText != null);
            // The welcome text is the resource's format string with the first name, here Anna, put
            // in its placeholder.
            Assert.Equal(string.Format(NMResources.GetString("UserProfileViewWelcomeText"), "Anna"), profile.WelcomeText);
            Assert.Contains(Email, profile.LoggedInAsText);
            Assert.True(await Mvx.Resolve<IAuthenticationProcessService>().IsUserLoggedIn());
        }

        [Fact]
        public async Task LoginShowsAnAlertForEmptyFieldsAndTheHintForAWrongPassword()
        {
            var presenter = await StartApp();
            TestApp.Users.AddUser(Email, Password, "Anna", "Muster");
            Mvx.Resolve<IAuthenticationProcessService>().ShowLogin();
            var login = await TestApp.Shown<LoginViewModel>();

            login.Username = Email;
            // Only the username is set and the password is still empty, so the empty-fields alert
            // must appear.
            login.LoginCommand.Execute(null);
            var alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("LoginUsernameAndPasswordEmptyAlertTitle"), alert.Title);
            Assert.Equal(NMResources.GetString("LoginUsernameAndPasswordEmptyAlertMessage"), alert.Message);
            alert.Click(DialogButtonType.Positive);

            // A wrong password gives no dialog. The login screen stays current and shows its hint,
            // and the user stays logged out.
            login.Password = "Falsch123";
            login.LoginCommand.Execute(null);
            await TestApp.Until(() => login.ShouldShowHintError);
            Assert.Null(Dialog.Shown);
            Assert.Same(login, presenter.CurrentViewModel);
            Assert.False(await Mvx.Resolve<IAuthenticationProcessService>().IsUserLoggedIn());

            // Changing the password alone clears the hint, with no new login attempt.
            login.Password = Password;
            Assert.False(login.ShouldShowHintError);
        }

        [Fact]
        public async Task TheAuthenticationTokenIsTheAppsWhenLoggedOutAndTheUsersWithItsClaimsWhenLoggedIn()
        {
            await StartApp();
            // The fifth argument gives the user the subscription that the token below reports as
            // Premium.
            var user = TestApp.Users.AddUser(Email, Password, "Anna", "Muster", "Journal CyvaVio");
            var auth = Mvx.Resolve<IAuthenticationProcessService>();
            var tokens = Mvx.Resolve<IBBTokenService>();

            // Before any login, EnsureAuthenticationToken returns the app's own token, which is
            // valid but carries no upn and no subscription.
            var appToken = tokens.ParseToken(await auth.EnsureAuthenticationToken());
            Assert.True(appToken.IsValid);
            Assert.Null(appToken.Upn);
            Assert.Equal(SubscriptionType.None, appToken.SubscriptionType);

            await auth.AuthenticateUser(Email, Password);
            var userToken = tokens.ParseToken(await auth.EnsureAuthenticationToken());
            Assert.True(userToken.IsValid);
            Assert.Equal(user.Id, userToken.Upn);
            Assert.Equal("Anna", userToken.FirstName);
            Assert.Equal(SubscriptionType.Premium, userToken.SubscriptionType);
        }

        [Fact]
        public async Task AnExpiredUserTokenIsRenewedAndAChangedPasswordLogsTheUserOut()
        {
            await StartApp();
            var user = TestApp.Users.AddUser(Email, Password, "Anna", "Muster");
            var auth = Mvx.Resolve<IAuthenticationProcessService>();
            await auth.AuthenticateUser(Email, Password);

            // A token for the same upn whose validity ended an hour ago. It has no signing
            // credentials, so it is written unsigned.
            var expired = new JwtSecurityToken(claims: new[] { new Claim("upn", user.Id) },
                notBefore: DateTime.UtcNow.AddHours(-2), expires: DateTime.UtcNow.AddHours(-1));
            // Storing it as the user token makes EnsureAuthenticationToken meet an expired token,
            // which it has to renew for the same user.
            await Mvx.Resolve<ISecureDataStorageService>().SetUserAuthenticationToken(new JwtSecurityTokenHandler().WriteToken(expired));
            var renewed = Mvx.Resolve<IBBTokenService>().ParseToken(await auth.EnsureAuthenticationToken());
            Assert.True(renewed.IsValid);
            Assert.Equal(user.Id, renewed.Upn);

            // Resetting the password in the backend makes the stored password wrong. The refresh
            // must then throw, log the user out and drop the stored password.
            TestApp.Users.ResetPassword(Email);
            await Assert.ThrowsAsync<InvalidCredentialsException>(() => auth.RefreshAuthenticationTokens());
            Assert.False(await auth.IsUserLoggedIn());
            Assert.Null(await auth.GetPassword());
        }

        [Fact]
        public async Task ALoginWhileTheTokensAreRefreshedFinishesAfterTheRefresh()
        {
            await StartApp();
            TestApp.Users.AddUser(Email, Password, "Anna", "Muster");
            var auth = Mvx.Resolve<IAuthenticationProcessService>();
            await auth.AuthenticateUser(Email, Password);

            // The refresh signs the stored user in again while the new login waits for it.
            var both = Task.WhenAll(auth.RefreshAuthenticationTokens(), auth.AuthenticateUser(Email, Password));
            // WhenAny returns the delay task if the refresh and the login have not both completed
            // within 15 seconds, and then the Same check fails.
            Assert.Same(both, await Task.WhenAny(both, Task.Delay(TimeSpan.FromSeconds(15))));
            Assert.True(await auth.IsUserLoggedIn());
        }

        [Fact]
        public async Task ResetPasswordForAKnownEmailConfirmsAndCloses()
        {
            var presenter = await StartApp();
            TestApp.Users.AddUser(Email, Password, "Anna", "Muster");
            var login = await OpenLoginFromProfile();
            login.ForgotPasswordCommand.Execute(null);
            var reset = await TestApp.Shown<ResetPasswordViewModel>();

            reset.Email = Email;
            reset.ResetPasswordCommand.Execute(null);
            var alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("ResetPasswordSuccessfulAlertTitle"), alert.Title);
            // The message is the backend's own text, so it is compared literally and not through a
            // resource.
            Assert.Equal("Wir haben dir ein neues Passwort geschickt.", alert.Message);
            alert.Click(DialogButtonType.Positive);

            // After the alert is confirmed, the reset screen closes itself, and this waits until
            // the presenter no longer lists it.
            await TestApp.Until(() => !presenter.ShownViewModels.Contains(reset));
            // The backend now holds a new password for the user.
            Assert.NotEqual(Password, TestApp.Users.FindUser(Email).Password);
        }

        [Fact]
        public async Task ResetPasswordAsksForTheEmailAndShowsTheBackendsErrorForAnUnknownOne()
        {
            var presenter = await StartApp();
            var login = await OpenLoginFromProfile();
            login.ForgotPasswordCommand.Execute(null);
            var reset = await TestApp.Shown<ResetPasswordViewModel>();

            // With Email still unset, the screen asks for an address before anything else.
            reset.ResetPasswordCommand.Execute(null);
            var alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("ResetPasswordEmailRequiredAlertTitle"), alert.Title);
            alert.Click(DialogButtonType.Positive);

            reset.Email = "niemand@example.ch";
            reset.ResetPasswordCommand.Execute(null);
            alert = await TestApp.Alert();
            Assert.Equal(NMResources.GetString("ResetPasswordErrorAlertTitle"), alert.Title);
            Assert.Equal("Diese E-Mail-Adresse ist nicht registriert.", alert.Message);
            alert.Click(DialogButtonType.Positive);
            // After an error the reset screen stays open, so the user can correct the address.
            Assert.Contains(reset, presenter.ShownViewModels);
        }

        [Fact]
        public async Task LogoutClearsTheLoginAndTheFavouritesAndCloses()
        {
            var presenter = await StartApp();
            var user = TestApp.Users.AddUser(Email, Password, "Anna", "Muster");
            // SaveList creates a list for the user, and SetFavorite marks recipe 100101 in it, so
            // after login the app reports that recipe as a favourite.
            TestApp.Users.SetFavorite(TestApp.Users.SaveList(user.Id, 0, "CyvaVio App", ""), "100101", true);
            var recipes = Mvx.Resolve<IRecipeProcessService>();
            var login = await OpenLoginFromProfile();
            login.Username = Email;
            login.Password = Password;
            login.LoginCommand.Execute(null);
            var profile = await TestApp.Shown<UserProfileViewModel>();
            Assert.True(await recipes.IsRecipeFavorite("100101"));

            profile.LogoutCommand.Execute(null);
            // The hosting screen's close (CloseLoginHostingViewModelMessage) is not checked: the harness
            // lets the host disappear under its child, so it has unsubscribed by then.
            await TestApp.Until(() => !presenter.ShownViewModels.Contains(profile));
            // Logout clears the favourites fetched for the user as well as the login itself.
            Assert.False(await Mvx.Resolve<IAuthenticationProcessService>().IsUserLoggedIn());
            Assert.False(await recipes.IsRecipeFavorite("100101"));
        }
    }
}
