namespace UniverseReport
{
    /// <summary>
    /// Summary description for Trimming.
    /// </summary>
    public enum Trimming
    {
        /// <summary>
        /// Explicit values match the StringTrimming member of the same name, which the report casts to.
        /// </summary>
        Character=1,
        EllipsisCharacter=3,
        EllipsisPath=5,
        EllipsisWord=4,
        None=0,
        Word=2
        
    }
}
