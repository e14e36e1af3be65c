/*
 * Describes a navigation entry: a title translated in the "global" namespace, the view model type
 * to open, an optional icon and an enabled flag that starts as true.
 */
using System;
using Global.Core.Translation;

namespace Global.Core.Infrastructure.Ui
{
    public class RelativeView
    {
        public RelativeView(string title, Type viewModelType)
            : this(title, viewModelType, string.Empty)
        {
        }

        public RelativeView(string title, Type viewModelType, string icon)
        {
            Title = new TranslationTuple("global", title);
            ViewModelType = viewModelType;
            Icon = icon;
            IsEnabled = true;

            // A non-blank icon gets the "res:" prefix; a blank one is kept as given, and it is
            // empty when the two-argument constructor is used.
            if (!string.IsNullOrWhiteSpace(icon))
                Icon = "res:" + icon;
        }

        public string Icon { get; set; }
        public TranslationTuple Title { get; set; }
        public Type ViewModelType { get; set; }
        public bool IsEnabled { get; set; }
    }
}
