/*
 * Answers the base class's device questions from Android's Build constants, a StatFs on the files
 * folder and the Java runtime. Byte counts are turned into readable text by MemorySizeFormatter.
 */
using Android.App;
using Android.OS;
using Apps.Core.Infrastructure;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// The phone as Build describes it, the disk holding the app's files and the app's memory.
    /// </summary>
    public class DroidDeviceInfo : DeviceInfoBase
    {
        public override string OSVersion => Build.VERSION.Release;

        protected override bool DoesPlateformHaveBuildNumberOnVersion => true;

        protected override IDeviceRamSizes GetRamSizes()
        {
            return new DroidRamSizes();
        }

        protected override string GetModel()
        {
            // The model is the manufacturer and model name joined by a single space.
            return Build.Manufacturer + " " + Build.Model;
        }

        protected override string GetDiskSize()
        {
            // StatFs measures the file system that holds the files folder, so these sizes describe
            // that partition, not all of the device's storage.
            return MemorySizeFormatter.BytesToHuman(new StatFs(Application.Context.FilesDir.AbsolutePath).TotalBytes);
        }

        protected override string GetAvailableDiskSize()
        {
            return MemorySizeFormatter.BytesToHuman(new StatFs(Application.Context.FilesDir.AbsolutePath).AvailableBytes);
        }

        protected override string GetOsVersion()
        {
            // Returns the same value as OSVersion.
            return Build.VERSION.Release;
        }

        protected override string GetOsBuild()
        {
            return Build.Display;
        }

        private class DroidRamSizes : RamSizesBase
        {
            public DroidRamSizes()
            {
                var runtime = Java.Lang.Runtime.GetRuntime();
                // These figures are the Java heap's currently allocated size and its unused part,
                // not the device's physical RAM.
                Total = MemorySizeFormatter.BytesToHuman(runtime.TotalMemory());
                Free = MemorySizeFormatter.BytesToHuman(runtime.FreeMemory());
            }
        }
    }
}
