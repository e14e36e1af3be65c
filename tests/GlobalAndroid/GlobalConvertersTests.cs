/*
 * Calls each converter used by the global screens directly, through IMvxValueConverter with the
 * invariant culture, and checks what it returns: colours, dates, text taken from HTML, commands
 * that open the mail app or the dialler, and drawable ids. Tests that need services first reset
 * the MvvmCross IoC container and register fakes. Intents that leave the app are read from
 * ActivityHost's list of external intents. The "Global" collection keeps these tests from running
 * in parallel with the other tests in that collection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Android.App;
using Android.Graphics;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.IoC;
using Global.AppAndroid.Core.Converters;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Recap;
using Global.Core.Domains.Language;
using Global.Core.Infrastructure.Ui.Html;
using Global.Core.ViewModels.Auth.Recap;
using Tests.Support;
using Xunit;
using Drawable = Global.AppAndroid.Core.Resource.Drawable;

namespace Tests.GlobalAndroid
{
    /// <summary>
    /// The converters that the global screens' bindings name.
    /// </summary>
    [Collection("Global")]
    public class GlobalConvertersTests
    {
        /// <summary>
        /// Passes object as the target type, no parameter and the invariant culture. Whatever
        /// language appears in a result therefore comes from the converter itself, not from the
        /// culture argument.
        /// </summary>
        private static object Convert(IMvxValueConverter converter, object value)
        {
            return converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void MessageAmountsAreBlackWithoutAmountRedBelowZeroAndGreenOtherwise()
        {
            // The colour depends only on the message's amount, so each case wraps an amount in a
            // pending message dated today.
            Func<decimal?, object> colour = amount => Convert(new ArjelMessageAmountColorConverter(),
                new ArjelMessageDetailViewModel(DateTime.Today, new PendingMessageDetail { Amount = amount }));

            Assert.Equal(Color.Black, colour(null));
            Assert.Equal(Color.DarkRed, colour(-5m));
            // Zero counts as a gain: only amounts below zero turn red, and a missing amount stays
            // black.
            Assert.Equal(Color.DarkGreen, colour(0m));
        }

        [Fact]
        public void DatesAreWrittenInTheUsersLanguage()
        {
            // A fresh container drops the singletons left by earlier tests before the French user
            // context is registered.
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton(Fake<IUserContext>.Make().Set("Language", new LanguageModel("frfr", "fr", "fr-FR")).Object);
            var date = new DateTime(2021, 3, 4);

            // Although the invariant culture is passed, the date comes out day first and the long
            // form is in French. The converters therefore take the language from the registered
            // user context.
            Assert.Equal("04/03/2021", Convert(new DateToShortStringConverter(), date));
            Assert.Equal("jeudi, mars 04, 2021", Convert(new DateToLongDateStringConverter(), date));
            // A null date gives an empty string, not null.
            Assert.Equal(string.Empty, Convert(new DateToLongDateStringConverter(), null));
        }

        [Fact]
        public void HtmlIsShownAsItsText()
        {
            // The tags are dropped and the &amp; entity is decoded to a plain ampersand.
            Assert.Equal("Bonjour Paul & bienvenue", Convert(new FromHtmlValueConverter(), "Bonjour <b>Paul</b> &amp; bienvenue").ToString());
            // Empty HTML gives null, not empty text.
            Assert.Null(Convert(new FromHtmlValueConverter(), ""));
        }

        [Fact]
        public void EmailAndPhoneLinksOpenTheMailAndTheDialler()
        {
            MvxSimpleIoCContainer.Initialize();
            HtmlHyperText opened = null;
            // The fake hyper-text service keeps the link it is asked to open, so the test can read
            // back the mail link. A plain Activity is registered as the top activity for the
            // converters that need one.
            Mvx.RegisterSingleton(Fake<IHyperTextService>.Make().On("Open", a => opened = (HtmlHyperText)a[0]).Object);
            Mvx.RegisterSingleton(Fake<IMvxAndroidCurrentTopActivity>.Make().Set("Activity", new Activity()).Object);

            ((ICommand)Convert(new HandleEmailConverter(), "paul@mail.fr")).Execute(null);
            ((ICommand)Convert(new HandlePhoneConverter(), "0102030405")).Execute(null);

            // The email goes through the hyper-text service as an HtmlMailTo, while the phone
            // number leaves the app as a DIAL intent with a tel: URI.
            Assert.Equal("paul@mail.fr", ((HtmlMailTo)opened).Email);
            Assert.Contains("act=android.intent.action.DIAL dat=tel:0102030405", ActivityHost.Current.ExternalIntents.Last().ToString());
            // A null address gives no command at all.
            Assert.Null(Convert(new HandleEmailConverter(), null));
        }

        [Fact]
        public void ANullNumberGivesNoCommandEvenAfterARealOne()
        {
            // The same instance is used for both calls. This shows that a null coming after a real
            // number is not answered with the earlier command.
            var converter = new HandlePhoneConverter();

            Assert.NotNull(Convert(converter, "0102030405"));
            Assert.Null(Convert(converter, null));
        }

        [Fact]
        public void AMailLinkGivesItsSubjectAndBodyDecodedAndKeepsTheFirstOfARepeatedParameter()
        {
            // The address is the part before the query. Subject and body are percent-decoded (%20
            // becomes a space, %C3%A9 becomes é, %2C a comma, %0A a newline). The second "Subject"
            // differs only in case and is ignored, so the first subject wins.
            var mail = (HtmlMailTo)HtmlHyperText.Create("mailto:aide@evsavel.fr?subject=Mot%20de%20passe%20oubli%C3%A9&Subject=Autre&body=Bonjour%2C%0Amerci", "aide");

            Assert.Equal("aide@evsavel.fr", mail.Email);
            Assert.Equal("Mot de passe oublié", mail.Subject);
            Assert.Equal("Bonjour,\nmerci", mail.Body);
        }

        [Fact]
        public void DocumentsShowThePendingOrValidatedIconAndOtherwiseTheRefusedOne()
        {
            var converter = new DocumentToStatusIconConverter();

            // Status 0 maps to pending and 1 to validated. Any other value, 2 and 9 here, maps to
            // refused. The converter takes a byte and returns an int drawable id.
            Assert.Equal(new[] { Drawable.global_documents_document_status_pending, Drawable.global_documents_document_status_validated,
                    Drawable.global_documents_document_status_refused, Drawable.global_documents_document_status_refused },
                new byte[] { 0, 1, 2, 9 }.Select(statut => (int)Convert(converter, statut)).ToArray());
        }
    }
}
