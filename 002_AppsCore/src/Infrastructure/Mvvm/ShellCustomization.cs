/*
 * Immutable set of shell options for a screen: the constructor fills every property once, and Copy
 * builds a new instance instead of changing one. Copy takes nullable values where null keeps the
 * source's value, so a variant of a shared customization differs only in the options it names.
 */
using System;

namespace Apps.Core.Infrastructure.Mvvm
{
    /// <summary>
    /// What the shell (header, menu, back and close buttons) shows around a screen. Every flag is
    /// off unless given.
    /// </summary>
    public class ShellCustomization
    {
        /// <summary>
        /// Three parameters fill properties with other names: hasDeferredConfiguration gives
        /// IsBackToRoot, clearOnNavigate gives HideBanner, and gotoHome gives WithoutHeader.
        /// </summary>
        public ShellCustomization(bool hasMenu = false, bool isClosable = false, bool canGoBackInScope = false, bool isBackToHome = false,
            bool isRestricted = false, bool hideAccount = false, bool hideShell = false, Func<bool> hasDeferredConfiguration = null,
            bool GoBackOnAccountClick = false, bool clearOnNavigate = false, bool hideBack = false, bool isBrandLogoClickable = false,
            bool gotoHome = false)
        {
            IsClosable = isClosable;
            HasMenu = hasMenu;
            CanGoBackInScope = canGoBackInScope;
            IsBackToHome = isBackToHome;
            IsRestricted = isRestricted;
            HideAccount = hideAccount;
            HideShell = hideShell;
            IsBackToRoot = hasDeferredConfiguration;
            // The parameter has the same name as the property, so this. is needed to reach the
            // property.
            this.GoBackOnAccountClick = GoBackOnAccountClick;
            HideBanner = clearOnNavigate;
            HideBack = hideBack;
            IsBrandLogoClickable = isBrandLogoClickable;
            WithoutHeader = gotoHome;
        }

        public bool IsClosable { get; private set; }

        public bool HasMenu { get; private set; }

        public bool CanGoBackInScope { get; private set; }

        public bool IsBackToHome { get; private set; }

        public bool IsRestricted { get; private set; }

        public bool HideAccount { get; private set; }

        public bool HideShell { get; private set; }

        /// <summary>
        /// When set and true, back goes to the root of the screen's host.
        /// </summary>
        public Func<bool> IsBackToRoot { get; private set; }

        public bool GoBackOnAccountClick { get; private set; }

        /// <summary>
        /// Filled from the clearOnNavigate parameter in both the constructor and Copy.
        /// </summary>
        public bool HideBanner { get; private set; }

        public bool HideBack { get; private set; }

        public bool IsBrandLogoClickable { get; private set; }

        /// <summary>
        /// Filled from the gotoHome parameter in both the constructor and Copy.
        /// </summary>
        public bool WithoutHeader { get; private set; }

        /// <summary>
        /// This overload lists isClosable before hasMenu, the reverse of the constructor, so
        /// positional callers must follow each signature's own order.
        /// </summary>
        public ShellCustomization Copy(bool? isClosable = null, bool? hasMenu = null, bool? canGoBackInScope = null, bool? isBackToHome = null,
            bool? isRestricted = null, bool? hideAccount = null, bool? hideShell = null, Func<bool> hasDeferredConfiguration = null,
            bool? GoBackOnAccountClick = null, bool? clearOnNavigate = null, bool? hideBack = null, bool? isBrandLogoClickable = null,
            bool? gotoHome = null)
        {
            return Copy(this, isClosable, hasMenu, canGoBackInScope, isBackToHome, isRestricted, hideAccount, hideShell,
                hasDeferredConfiguration, GoBackOnAccountClick, clearOnNavigate, hideBack, isBrandLogoClickable, gotoHome);
        }

        /// <summary>
        /// A copy of the source where each given value replaces the source's one.
        /// </summary>
        public static ShellCustomization Copy(ShellCustomization source, bool? isClosable = null, bool? hasMenu = null, bool? canGoBackInScope = null,
            bool? isBackToHome = null, bool? isRestricted = null, bool? hideAccount = null, bool? hideShell = null, Func<bool> hasDeferredConfiguration = null,
            bool? GoBackOnAccountClick = null, bool? clearOnNavigate = null, bool? hideBack = null, bool? isBrandLogoClickable = null,
            bool? gotoHome = null)
        {
            // Arguments go in the constructor's order, with hasMenu first. Because the delegate
            // also falls back with ??, a copy can never clear IsBackToRoot to null once the source
            // has one. Example: a source with HasMenu true and IsClosable false, copied with
            // isClosable: true, gives HasMenu true and IsClosable true.
            return new ShellCustomization(hasMenu ?? source.HasMenu, isClosable ?? source.IsClosable, canGoBackInScope ?? source.CanGoBackInScope,
                isBackToHome ?? source.IsBackToHome, isRestricted ?? source.IsRestricted, hideAccount ?? source.HideAccount,
                hideShell ?? source.HideShell, hasDeferredConfiguration ?? source.IsBackToRoot, GoBackOnAccountClick ?? source.GoBackOnAccountClick,
                clearOnNavigate ?? source.HideBanner, hideBack ?? source.HideBack, isBrandLogoClickable ?? source.IsBrandLogoClickable,
                gotoHome ?? source.WithoutHeader);
        }
    }
}
