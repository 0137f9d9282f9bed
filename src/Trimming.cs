namespace UniverseReport
{
    /// <summary>
    /// Summary description for Trimming.
    /// </summary>
    public enum Trimming
    {
        /// <summary>
        /// Implicit numbering follows declaration order, so Character is the zero default.
        /// </summary>
        Character,
        EllipsisCharacter,
        EllipsisPath,
        EllipsisWord,
        None,
        Word
        
    }
}
