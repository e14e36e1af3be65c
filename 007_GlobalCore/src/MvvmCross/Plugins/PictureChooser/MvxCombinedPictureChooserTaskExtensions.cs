/*
 * Turns the callback-based ChooseOrTakePicture into a Task that completes with the chosen picture
 * stream, or is canceled when the cancel callback fires.
 */
using System.IO;
using System.Threading.Tasks;

namespace MvvmCross.Plugins.PictureChooser
{
	public static class MvxCombinedPictureChooserTaskExtensions
	{
		public static Task<Stream> ChooseOrTakePictureAsync(this IMvxCombinedPictureChooserTask source, int maxPixelDimension, int percentQuality)
		{
			var tcs = new TaskCompletionSource<Stream>();
			source.ChooseOrTakePicture(maxPixelDimension, percentQuality, stream => tcs.SetResult(stream), () => tcs.TrySetCanceled());
			return tcs.Task;
		}
	}
}
