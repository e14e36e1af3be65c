/*
 * Shared base fragment for the recap item views. Its OnCreateView only returns what BaseFragment
 * creates, and the subclasses throw that away and inflate their own bound layouts.
 */
using Cirrious.CrossCore.Exceptions;
using Android.OS;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Droid.FullFragging;

namespace Global.AppAndroid.Core.Views.Auth.Recap
{
    public class AbstractRecapView : BaseFragment
    {

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view;

            view = base.OnCreateView(inflater, container, savedInstanceState);

            return view;
        }
    }
}
