/*
 * Builds a multi-line text report about the device. A subclass supplies the model, disk, memory
 * and OS values through abstract members. GetFormatted appends those values first, then adds the
 * language, region and local time zone taken from the runtime. Each entry is a label, then its
 * value, then a line break.
 */
using Apps.Core;
using System;
using System.Globalization;
using System.Text;

namespace Apps.Core.Infrastructure {
    public abstract class DeviceInfoBase : IDeviceInfo {
        public abstract string OSVersion { get; }

        protected abstract IDeviceRamSizes GetRamSizes();
        protected abstract string GetModel();
        protected abstract string GetDiskSize();
        protected abstract string GetAvailableDiskSize();
        protected abstract string GetOsVersion();
        protected abstract string GetOsBuild();

        /// <summary>
        /// When false, the build number line is left out and GetOsBuild is not called.
        /// </summary>
        protected abstract bool DoesPlateformHaveBuildNumberOnVersion { get; }

        public string GetFormatted() {
            var sb = new StringBuilder();
            AppendSpecificInfo(sb);
            AppendGenericInfo(sb);
            return sb.ToString();
        }

        private void AppendSpecificInfo(StringBuilder sb) {
            // The RAM sizes are fetched once, so Total and Free come from the same returned
            // object.
            var ramSizes = GetRamSizes();
            sb.Append("Model of the device : ").AppendLine(GetModel())
                .Append("Total Disk size : ").AppendLine(GetDiskSize())
                .Append("Available Disk size : ").AppendLine(GetAvailableDiskSize())
                .Append("Total memory : ").AppendLine(ramSizes.Total)
                .Append("Free memory : ").AppendLine(ramSizes.Free)
                .Append("OS number version : ").AppendLine(GetOsVersion());
            if(DoesPlateformHaveBuildNumberOnVersion)
                sb.Append("Build number : ").AppendLine(GetOsBuild());
        }

        private void AppendGenericInfo(StringBuilder sb) {
            // These values come from the current culture, the current region and the local time
            // zone, not from the subclass.
            sb.Append("Language : ").AppendLine(CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                .Append("Country : ").AppendLine(RegionInfo.CurrentRegion.TwoLetterISORegionName)
                .Append("Time zone : ").AppendLine(TimeZoneInfo.Local.DisplayName);
        }
    }
}
