/*
 * Shows a localized dialog that lets the user take a new picture or pick one from the library. It
 * then hands the caller's size, quality and both callbacks to the resolved IMvxPictureChooserTask.
 * Apart from choosing an item, the dialog can be left with its negative button or by being
 * cancelled, and both of these invoke assumeCancelled directly.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Localization;
using MvvmCross.Plugins.PictureChooser;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class MvxCombinedPictureChooserTask : IMvxCombinedPictureChooserTask
    {
        public void ChooseOrTakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            var chooser = Mvx.Resolve<IMvxPictureChooserTask>();
            var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            var builder = new AlertDialog.Builder(currentActivity);

            // Texts are looked up in the "global" namespace under this class's type name, so the
            // keys used below have to exist there.
            var localizationManager = new MvxLanguageBinder("global", GetType().Name);

            builder
                .SetTitle(localizationManager.GetText("DocumentsPictureTitle"))
                .SetItems(new[] {
                        localizationManager.GetText("DocumentsPictureTake"),
                        localizationManager.GetText("DocumentsPictureChoose")
                    },
                        (s, a) =>
                        {
                            // a.Which is the index of the tapped entry in the array above: 0 is
                            // the take-picture text and 1 the library text, and any other index
                            // does nothing.
                            switch (a.Which)
                            {
                                case 0:
                                    chooser.TakePicture(maxPixelDimension, percentQuality, pictureAvailable, assumeCancelled);
                                    break;
                                case 1:
                                    chooser.ChoosePictureFromLibrary(maxPixelDimension, percentQuality, pictureAvailable, assumeCancelled);
                                    break;
                            }

                        })
                .SetNegativeButton(localizationManager.GetText("DocumentsPictureCancel"), (s, a) =>
                {
                    assumeCancelled();
                })
                .SetOnCancelListener(new OnCancelListener(assumeCancelled));

            var dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// A Java-backed object is needed because SetOnCancelListener takes an implementation of
        /// the Android listener interface rather than a delegate.
        /// </summary>
        private class OnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly Action _assumeCancelled;
            public OnCancelListener(Action assumeCancelled)
            {
                _assumeCancelled = assumeCancelled;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                _assumeCancelled();
            }
        }
    }
}
