namespace UniverseReport
{
    /// <summary>
    /// Summary description for ReportType.
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// None is numbered last, at five, and so it is not the default.
        /// </summary>
        GeneralList=0,
        CardList=1,
        Hierachy=2,
        FreeForm=3,
        MultipleTables=4,
        None=5
    }
}
