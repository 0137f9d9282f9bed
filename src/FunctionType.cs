namespace UniverseReport
{
    /// <summary>
    /// Summary description for FunctionType.
    /// </summary>
    public enum FunctionType
    {
        /// <summary>
        /// None is last, at five, so the totals functions keep numbers zero to four.
        /// </summary>
        Summary=0,
        Average=1,
        Maximum=2,
        Minimum=3,
        Count=4,
        None=5
        
    }
}
