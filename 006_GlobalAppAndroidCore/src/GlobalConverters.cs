/*
 * Registers a fixed set of value converters under string names in an MvvmCross value-converter
 * registry, so that bindings can refer to each converter by that name.
 */
using AppAndroid.Core;
using AppAndroid.Core.Converters;

using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Platform;

using Global.AppAndroid.Core.Converters;
using Global.Core.Infrastructure.Converters;

namespace Global.AppAndroid.Core
{
    public class GlobalConverters
    {
		/// <summary>
		/// Each call creates new converter instances, and AddOrOverwrite replaces whatever was
		/// already registered under the same name, so running this more than once, or after another
		/// registration that uses these names, leaves these converters in place.
		/// </summary>
		public static void FillValueConverters(IMvxValueConverterRegistry registry)
		{
		
            // The string keys are what bindings look up, matched by exact name, so renaming a key
            // breaks every binding that still uses the old name.
            registry.AddOrOverwrite("BooleanStyle", new BooleanStyleConverter());
            registry.AddOrOverwrite("FromHtml", new FromHtmlValueConverter());
            registry.AddOrOverwrite("LanguageToFlagPath", new LanguageToFlagPathConverter());
            registry.AddOrOverwrite("DateToLongDateString", new DateToLongDateStringConverter());
            registry.AddOrOverwrite("DateToShortString", new DateToShortStringConverter());           
            registry.AddOrOverwrite("DocumentStatusToDescription", new DocumentStatusToDescriptionConverter());
            registry.AddOrOverwrite("DocumentFailedStatusToBoolean", new DocumentFailedStatusToBooleanConverter());
            registry.AddOrOverwrite("DocumentStatusToBooleanDateVisibility", new DocumentStatusToBooleanDateVisibilityConverter());
            registry.AddOrOverwrite("DocumentToStatusIcon", new DocumentToStatusIconConverter());
            registry.AddOrOverwrite("ReturnParameter", new ReturnParameterConverter());
			registry.AddOrOverwrite("TranslateFromCompositeKey", new TranslateFromCompositeKeyConverter());
			registry.AddOrOverwrite("TranslateFromKey", new TranslateFromKeyConverter());
            registry.AddOrOverwrite("HideIfNullOrEmpty", new HideIfNullOrEmptyConverter());
			registry.AddOrOverwrite("ArjelMessageAmountColor", new ArjelMessageAmountColorConverter());
            registry.AddOrOverwrite("Currency", new CurrencyValueConverter());
			registry.AddOrOverwrite("CurrencyWithNegative", new CurrencyWithNegativeValueConverter());
            registry.AddOrOverwrite("BooleanDisabledTextColor", new BooleanDisabledTextColorConverter());
            registry.AddOrOverwrite("BooleanNecessaryTextColor", new BooleanNecessaryTextColorConverter());
            registry.AddOrOverwrite("BooleanVisibility", new BooleanVisibilityConverter());
            registry.AddOrOverwrite("HandleEmail", new HandleEmailConverter());         
            registry.AddOrOverwrite("HandlePhone", new HandlePhoneConverter());
		}
	}
}
