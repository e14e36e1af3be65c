namespace Sport.WebApi.Model
{
    /// <summary>
    /// Normal (0) is the default when the value is unset.
    /// </summary>
    public enum MarketTypeLayout
    {
        Normal = 0, //Market labels | X+1 | X+2 | X+3 |
        Slider = 1, //Market labels | X- | X+| ... | X-n | X+n |
        Columns = 2,
        Cast = 3
    }
}
