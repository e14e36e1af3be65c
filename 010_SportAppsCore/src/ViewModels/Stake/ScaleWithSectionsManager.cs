using System;

namespace Sport.Apps.Core.ViewModels.Stake
{
    /// <summary>
    /// Maps a slider scale (Min to Max) onto sections laid side by side along the bar, with a
    /// separator between two sections. SeparatorSize and ThumbWidth are in scale units; the
    /// thumb's centre can only travel from half a thumb after the start to half a thumb before
    /// the end of the bar.
    /// </summary>
    public class ScaleWithSectionsManager
    {
        private readonly int _min;
        private readonly int _max;

        public ScaleWithSectionsManager(int min, int max, int numberOfSections)
        {
            _min = min;
            _max = max;
            NumberOfSections = numberOfSections;
        }

        public int NumberOfSections { get; set; }

        public decimal SeparatorSize { get; set; }

        public decimal ThumbWidth { get; set; }

        private decimal Length => _max - _min;

        private decimal SectionStep => NumberOfSections > 0 ? (Length + SeparatorSize) / NumberOfSections : Length;

        /// <summary>
        /// The scale index that puts the thumb's centre on the middle of the section.
        /// </summary>
        public int GetScaleIndexFromSectionIndex(int sectionIndex)
        {
            var sectionCentre = sectionIndex * SectionStep + (SectionStep - SeparatorSize) / 2;
            var travel = Length - ThumbWidth;
            var position = travel > 0 ? (sectionCentre - ThumbWidth / 2) * Length / travel : sectionCentre;
            return _min + (int)Math.Round(Math.Min(Math.Max(position, 0), Length));
        }

        /// <summary>
        /// The section under the thumb's centre; a centre on a separator belongs to the section
        /// before it.
        /// </summary>
        public int GetSectionIndexFromScaleIndex(int scaleIndex)
        {
            if (NumberOfSections <= 0 || Length <= 0)
                return 0;
            var thumbCentre = ThumbWidth / 2 + (scaleIndex - _min) * (Length - ThumbWidth) / Length;
            var index = (int)Math.Floor(thumbCentre / SectionStep);
            return Math.Min(Math.Max(index, 0), NumberOfSections - 1);
        }
    }
}
