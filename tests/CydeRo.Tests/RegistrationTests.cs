using System.Linq;
using System.Threading.Tasks;
using CydeRo.Core;
using MvvmCross.Platform;
using Xunit;

namespace CydeRo.Tests
{
    /// <summary>Register (A.13): the form, the code confirmation and the error screen.</summary>
    public class RegistrationTests
    {
        // The backend stand-in lives for the whole run: each test registers its own address.
        private const string Email = "nina@example.ch";
        private const string Password = "Kochen2024";

        /// <summary>The registration form from the login screen's "no login yet" button, filled in validly but for the terms.</summary>
        private static async Task<RegistrationViewModel> OpenAndFillRegistration(string email = Email, string firstName = "Nina")
        {
            var login = await AccountTests.OpenLoginFromProfile();
            login.NoLoginInfoCommand.Execute(null);
            var registration = await TestApp.Shown<RegistrationViewModel>();
            registration.Email = email;
            registration.Validate(registration.Email, isEmailField: true);
            registration.Password = Password;
            registration.UpdateSalutation(2);
            registration.FirstName = firstName;
            registration.LastName = "Neu";
            return registration;
        }

        [Fact]
        public async Task RegisteringSendsACodeThatConfirmsTheNewAccount()
        {
            var presenter = await AccountTests.StartApp();
            var registration = await OpenAndFillRegistration();
            // Every other field is valid, so the unaccepted terms alone keep registering disabled.
            Assert.False(registration.RegisterUserCommand.CanExecute(null));
            registration.UpdateTermsSelection(true);
            registration.RegisterUserCommand.Execute(null);

            var confirmation = await TestApp.Shown<RegistrationConfirmationViewModel>();
            confirmation.Code = TestApp.Users.PendingCode(Email);
            confirmation.RegisterUserCommand.Execute(null);
            // With the right code the confirmation closes with no code error, and the registration
            // is flagged to close as well.
            await TestApp.Until(() => !presenter.ShownViewModels.Contains(confirmation));
            Assert.False(confirmation.ShouldShowCodeError);
            Assert.True(registration.ShouldCloseTheViewModelForAndroidWorkAround);

            var auth = Mvx.Resolve<IAuthenticationProcessService>();
            // Logging in with the new credentials and reading back the first name proves the
            // account exists.
            await auth.AuthenticateUser(Email, Password);
            Assert.Equal("Nina", await auth.GetFirstName());
        }

        [Fact]
        public async Task RegisterIsEnabledOnlyWhileEveryFieldIsValid()
        {
            await AccountTests.StartApp();
            var registration = await OpenAndFillRegistration();
            registration.UpdateTermsSelection(true);
            Assert.True(registration.RegisterUserCommand.CanExecute(null));

            // An address with no dot after the @ gets the format message, and the valid address is
            // then validated again so that the later checks concern only the other fields.
            registration.Validate("nina@example", isEmailField: true);
            Assert.False(registration.RegisterUserCommand.CanExecute(null));
            Assert.Equal(QuasaDex.Resources.Core.NMResources.GetString("RegistrationEmailFormatErrorMessage"), registration.EmailErrorDescription);
            registration.Validate(registration.Email, isEmailField: true);

            // A short password, letters only and digits only are each refused, while kochen-lernen
            // passes with no capital and no digit, so neither is required.
            foreach (var weak in new[] { "Kochen1", "kochenkochen", "12345678" })
            {
                registration.Password = weak;
                Assert.False(registration.RegisterUserCommand.CanExecute(null), weak);
            }
            registration.Password = "kochen-lernen";
            Assert.True(registration.RegisterUserCommand.CanExecute(null));

            registration.UpdateSalutation(0);
            // Salutation 0 disables registering, and after choosing 1 an empty last name disables
            // it too.
            Assert.False(registration.RegisterUserCommand.CanExecute(null));
            registration.UpdateSalutation(1);
            registration.LastName = "";
            Assert.False(registration.RegisterUserCommand.CanExecute(null));
        }

        [Fact]
        public async Task AWrongCodeShowsTheCodeErrorAndKeepsTheConfirmationOpen()
        {
            var presenter = await AccountTests.StartApp();
            var registration = await OpenAndFillRegistration("nina.code@example.ch");
            registration.UpdateTermsSelection(true);
            registration.RegisterUserCommand.Execute(null);
            var confirmation = await TestApp.Shown<RegistrationConfirmationViewModel>();

            confirmation.Code = "123456";
            // Six characters do not enable confirming, and the pending code is longer, since its
            // seventh character is read below.
            Assert.False(confirmation.RegisterUserCommand.CanExecute(null));
            var code = TestApp.Users.PendingCode("nina.code@example.ch");
            // Keeps the first six characters and changes the seventh, 0 to 1 and anything else to
            // 0, so a pending 4820917 becomes the wrong 4820910.
            confirmation.Code = code.Substring(0, 6) + (code[6] == '0' ? '1' : '0');
            confirmation.RegisterUserCommand.Execute(null);

            await TestApp.Until(() => confirmation.ShouldShowCodeError);
            Assert.Contains(confirmation, presenter.ShownViewModels);
            // The error shows, the confirmation stays shown, and no user exists for the address.
            Assert.Null(TestApp.Users.FindUser("nina.code@example.ch"));
        }

        [Fact]
        public async Task TheBackendsRefusalsShowUnderTheEmailOrOnTheErrorScreen()
        {
            var presenter = await AccountTests.StartApp();
            TestApp.Users.AddUser("nina.alt@example.ch", "Alt12345", "Nina", "Neu");
            // A blank first name passes the form, but the backend's message about the missing
            // names shows under the email field while the form stays current.
            var registration = await OpenAndFillRegistration("nina.alt@example.ch", " ");
            registration.UpdateTermsSelection(true);
            registration.RegisterUserCommand.Execute(null);
            await TestApp.Until(() => registration.EmailErrorDescription != null);
            Assert.Equal("Vor- und Nachname fehlen.", registration.EmailErrorDescription);
            Assert.Same(registration, presenter.CurrentViewModel);

            registration.FirstName = "Nina";
            registration.RegisterUserCommand.Execute(null);
            // Once the name is filled in, the already existing account leads to the error screen,
            // which offers to complete via email.
            var error = await TestApp.Shown<RegistrationErrorViewModel>();
            Assert.Equal("Konto existiert bereits", error.HeaderTitle);
            Assert.Equal("Für diese E-Mail-Adresse gibt es schon ein Konto. Setze dein Passwort zurück.", error.Description);
            Assert.True(error.ShouldShowCompleteViaEmail);

            // Resetting closes the error screen and changes the stored password of the existing
            // account.
            error.ResetPasswordCommand.Execute(null);
            await TestApp.Until(() => !presenter.ShownViewModels.Contains(error));
            Assert.NotEqual("Alt12345", TestApp.Users.FindUser("nina.alt@example.ch").Password);
        }
    }
}
