using System;
namespace UniverseReport
{
    /// <summary>
    /// Summary description for Datatype.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Values are numbered from zero so that stored settings keep their meaning.
        /// </summary>
        Int32=0,
        Double=1,
        String=2,
        DateTime=3,
        Currency=4
    }
}
