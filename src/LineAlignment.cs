namespace UniverseReport
{
    /// <summary>
    /// Summary description for LineAlignment.
    /// </summary>
    public enum LineAlignment
    {
        /// <summary>
        /// Same numbering as Alignment, applied to the vertical position within a line.
        /// </summary>
        Near=0,
        Center=1,
        Far=2
    }
}
