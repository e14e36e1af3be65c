/*
 * Shows outrights with SportCompetitionFragment's behaviour, registered for
 * SportOutrightsViewModel under its own Java name.
 */
using Android.Runtime;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof (SportOutrightsViewModel))]
    [Register("sport.appandroid.core.views.SportOutrightsFragment")]
    public class SportOutrightsFragment : SportCompetitionFragment
    {
    }
}
