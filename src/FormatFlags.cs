/*
 * Lists text-layout options with implicit values 0 to 8 in declaration order, without the Flags
 * attribute.
 */
using System.Drawing.Text;
using System.Drawing.Imaging;
namespace UniverseReport
{
    public enum FormatFlags
    {
        DirectionLeftToRight,
        DirectionVertical,
        DisplayFormatControl,
        FitBlackBox,
        LineLimit,
        MeasureTrailingSpaces,
        NoClip,
        NoFontFallback,
        NoWrap
    }
}
