namespace UniverseReport
{
    /// <summary>
    /// Summary description for PrintHeading.
    /// </summary>
    public enum PrintHeading
    {
        /// <summary>
        /// Implicit values start at zero, so No is the default setting.
        /// </summary>
        No,
        OnFirstPage,
        OnAllPages
        
    }
}
