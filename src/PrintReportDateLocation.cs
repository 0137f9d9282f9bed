namespace UniverseReport
{
    /// <summary>
    /// Summary description for PrintReportDateLocation.
    /// </summary>
    public enum PrintReportDateLocation
    {
        /// <summary>
        /// None, at zero, is the default, so no date prints unless a corner is chosen.
        /// </summary>
        None=0,
        LeftTop=1,
        RightTop=2,
        LeftBottom=3,
        RightBottom=4
    }
}
