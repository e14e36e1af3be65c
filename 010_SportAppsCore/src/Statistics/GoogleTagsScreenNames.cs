namespace Sport.Apps.Core.Statistics
{
    /// <summary>
    /// Screen names pushed to the tag manager, by member name.
    /// </summary>
    public enum GoogleTagsScreenNames
    {
        Cashout
    }
}
