namespace UniverseReport
{
    /// <summary>
    /// Summary description for PrintPageDisplay.
    /// </summary>
    public enum PrintPageDisplay
    {
        /// <summary>
        /// PRINT is zero and therefore the default mode when nothing is set.
        /// </summary>
        PRINT,
        PREVIEW
    }
}
