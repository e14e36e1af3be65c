/*
 * Turns a byte count into short text with a binary unit. Each threshold is a power of 1024, and
 * the first threshold the size is under picks the divisor.
 */
namespace Apps.Core.Infrastructure
{
    public static class MemorySizeFormatter
    {
        private const long sizeKo = 1024L;
        private const long sizeMo = 1048576L;
        private const long sizeGo = 1073741824L;
        private const long sizeTo = 1099511627776L;
        private const long sizePo = 1125899906842624L;
        private const long sizeEo = 1152921504606846976L;

        public static string BytesToHuman(long size)
        {
            // A size of 0 formats as ".00 byte" because the format has no required integer digit.
            if (size < sizeKo)
                return FloatForm(size) + " byte";
            if (size < sizeMo)
                return FloatForm((double)size / sizeKo) + " Kb";
            if (size < sizeGo)
                return FloatForm((double)size / sizeMo) + " Mb";
            if (size < sizeTo)
                return FloatForm((double)size / sizeGo) + " Gb";
            if (size < sizePo)
                return FloatForm((double)size / sizeTo) + " Tb";
            if (size < sizeEo)
                return FloatForm((double)size / sizePo) + " Pb";
            // Sizes of 2^60 bytes and above land here; the largest long is just under 8 of these
            // units.
            return FloatForm((double)size / sizeEo) + " Eb";
        }

        private static string FloatForm(double d)
        {
            // Example: 1536 bytes divided by 1024 gives 1.5, shown as "1.50"; a value under 1,
            // such as 0.5, shows as ".50".
            return d.ToString("##.00");
        }

        private static string FloatForm(long l)
        {
            return l.ToString("##.00");
        }
    }
}
