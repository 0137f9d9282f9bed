namespace UniverseReport
{
    /// <summary>
    /// Summary description for RowCellInfoPosition.
    /// </summary>
    public enum RowCellInfoPosition
    {
        /// <summary>
        /// OnePerLine, at zero, is the default, so each cell gets its own line.
        /// </summary>
        OnePerLine=0,
        OneLine=1,
    }
}
