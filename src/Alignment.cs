namespace UniverseReport
{
    /// <summary>
    /// Summary description for Alignment.
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// Explicit values fix the order from near edge to far edge.
        /// </summary>
        Near=0,
        Center=1,
        Far=2,
    }
}
