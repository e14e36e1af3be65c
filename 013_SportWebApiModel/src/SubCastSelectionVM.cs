namespace Sport.WebApi.Model
{
    /// <summary>
    /// One leg option of a cast, grouped by GroupIndex.
    /// </summary>
    public class SubCastSelectionVm
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int GroupIndex { get; set; }

        /// <summary>
        /// Order in the group
        /// </summary>
        public int Position { get; set; }
    }
}
