/*
 * Appends a number to a selection label, with an explicit plus sign for positive handicaps, and
 * leaves the label unchanged when the number is zero.
 */
namespace Sport.WebApi.Model.Shared
{
    public static class SelectionResourcesHelper
    {
        public static string AppendVaryingValue(string label, decimal varyingValue, bool isHandicap)
        {
            if (varyingValue != 0)
            {
                if (isHandicap)
                {
                    // Negative values already carry their minus sign, so label "Home" with 1.5
                    // gives "Home +1.5" and with -1.5 gives "Home -1.5", formatted in the current
                    // culture.
                    label += string.Format(" {0}{1}", varyingValue > 0 ? "+" : string.Empty, varyingValue);
                }
                else
                {
                    label += string.Format(" {0}", varyingValue);
                }
            }
            return label;
        }
    }
}
