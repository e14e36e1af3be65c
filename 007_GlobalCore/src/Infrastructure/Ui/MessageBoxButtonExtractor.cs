/*
 * Parses message text that embeds bracketed codes such as "[CS]". It returns the text with every
 * bracketed segment removed, together with a button for each known code found. Legacy "{{...}}"
 * markers are converted to brackets first. Each button's action asks the view dispatcher to show a
 * view model. SuppressPatterns is narrower and removes only the three known codes.
 */
namespace Global.Core.Infrastructure.Ui
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Cirrious.MvvmCross.ViewModels;
	using Cirrious.MvvmCross.Views;
	using ViewModels;
	using ViewModels.SideMenu.Other;

	public class MessageBoxButtonExtractor : IMessageBoxButtonExtractor
	{
		private readonly IMvxViewDispatcher _viewDispatcher;

		public MessageBoxButtonExtractor(IMvxViewDispatcher viewDispatcher)
		{
			_viewDispatcher = viewDispatcher;
		}

		protected const string patternCS = "[CS]";
		protected const string patternMailSupport = "[mail_support]";
		protected const string patternForgot = "[Forgot]";

		protected string[] allPatterns =
		{
			patternCS,
			patternMailSupport,
			patternForgot
		};

		public Tuple<string, List<MessageBoxButton>> ExtractButtons(string input)
		{
			input = SanitizeInput(input);
			// Both parts come from the same sanitized string. For example, "Call [CS] or
			// {{Forgot}}" becomes "Call [CS] or [Forgot]", which yields the text "Call  or " and
			// the CS and Forgot buttons.
			return Tuple.Create(RemoveCodes(input), GetMessageBoxButtonsFrom(input));
		}

		private static string SanitizeInput(string input)
		{
			input = input ?? "";
			// Replaces each brace pair independently, so a lone "{{" still becomes "[".
			input = input.Replace("{{", "[").Replace("}}", "]"); //Sanitize legacy
			return input;
		}

		public string SuppressPatterns(string input)
		{
			input = SanitizeInput(input);

			foreach (string p in allPatterns)
			{
				input = input.Replace(p, string.Empty);
			}

			return input;
		}

		private static string RemoveCodes(string input)
		{
			// Removes any bracketed segment, known or not, but leaves an unclosed "[" in place.
			return new Regex(@"\[[^\]]*\]").Replace(input, "");
		}

		private List<MessageBoxButton> GetMessageBoxButtonsFrom(string input)
		{
            // The match is a case-insensitive substring test, so "[cs]" also counts, and buttons
            // come out in list order rather than in text order.
            Func<MessageBoxButton, bool> filterButtons = (MessageBoxButton x) => input.IndexOf(x.Code, StringComparison.OrdinalIgnoreCase) != -1;

			return GetMessageBoxButtons().Where(filterButtons).ToList();
		}

		private IEnumerable<MessageBoxButton> GetMessageBoxButtons()
		{
			// Built fresh on each call. Both the CS and mail_support codes open ContactViewModel.
			return new List<MessageBoxButton>
			{
				new MessageBoxButton(patternCS, "contactUsTitle", NavigateTo<ContactViewModel>),
				new MessageBoxButton(patternMailSupport, "contactUsTitle", NavigateTo<ContactViewModel>),
				new MessageBoxButton(patternForgot, "login_forgotpwd", NavigateTo<ForgottenPasswordViewModel>)
			};
		}

		private void NavigateTo<TViewModel>() where TViewModel : IMvxViewModel
		{
			_viewDispatcher.ShowViewModel(new MvxViewModelRequest<TViewModel>(null, null, null));
		}
	}

	public class MessageBoxButton
	{
		public string Code { get; set; }
		public string LabelKey { get; set; }
		public Action OpenAction { get; set; }

		public MessageBoxButton(string code, string labelKey, Action openAction)
		{
			Code = code;
			LabelKey = labelKey;
			OpenAction = openAction;
		}
	}
}
