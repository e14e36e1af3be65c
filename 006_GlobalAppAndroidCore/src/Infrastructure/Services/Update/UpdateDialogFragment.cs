/*
 * Non-cancelable alert dialog fragment that announces an update. The constructor with parameters
 * stores its values both in properties and in the Arguments bundle. When Android recreates the
 * fragment through the empty constructor, OnCreateDialog gets them back from the bundle. The first
 * button label opens the package URL in a viewer activity. The second label appears only when the
 * update is not forced, and it just closes the dialog.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    public class UpdateDialogFragment : DialogFragment
    {
        public string PackageUrl { get; private set; }

        public bool ForceUpdate { get; private set; }

        public string Text { get; private set; }

        public string[] ButtonsLabels { get; private set; }

        public UpdateDialogFragment(string packageUrl, bool forceUpdate, string text, string[] buttonsLabels)
        {
            PackageUrl = packageUrl;
            ForceUpdate = forceUpdate;
            Text = text;
            ButtonsLabels = buttonsLabels;
            // Arguments survive recreation of the fragment, while the plain properties do not.
            var args = new Bundle();
            args.PutString("packageUrl", packageUrl);
            args.PutBoolean("forceUpdate", forceUpdate);
            args.PutString("text", text);
            args.PutStringArray("buttonsLabels", buttonsLabels);
            Arguments = args;
        }

        public UpdateDialogFragment()
        {
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            if (Arguments != null)
            {
                PackageUrl = Arguments.GetString("packageUrl");
                ForceUpdate = Arguments.GetBoolean("forceUpdate");
                Text = Arguments.GetString("text");
                ButtonsLabels = Arguments.GetStringArray("buttonsLabels");
            }

            var alert = new AlertDialog.Builder(Activity);
            
            // ButtonsLabels needs at least one entry, and two when ForceUpdate is false; otherwise
            // the indexing throws.
            alert
                .SetMessage(Text)
                .SetCancelable(false)
                .SetNegativeButton(ButtonsLabels[0], (s, e) =>
                {
                    var intent = new Intent(Intent.ActionView, Uri.Parse(PackageUrl));
                    StartActivity(intent);
                });

            // A forced update gets no closing button, so the button that opens the URL is the only
            // one left.
            if (!ForceUpdate)
            {
                alert
                    .SetPositiveButton(ButtonsLabels[1], (s, e) => { });
            }

            return alert.Create();
        }
    }
}
