using System;
using System.Drawing;
using System.ComponentModel;

namespace UniverseReport
{
  /// <summary>
  /// How the text of a cell, column or text section is placed in its rectangle. The report engine
  /// copies these values into a StringFormat before it draws the text.
  /// </summary>
  [Serializable]
  public class CellFormat
  {
    private Alignment alignment = Alignment.Near;
    private LineAlignment lineAlignment = LineAlignment.Near;
    private StringFormatFlags formatFlags = 0;
    private Trimming trimming = Trimming.Character;

    #region public constructors
    public CellFormat()
    {

    }
    public CellFormat(Alignment alignment)
    {
      this.alignment = alignment;
    }
    #endregion

    #region public properties
    [DefaultValue(Alignment.Near)]
    public Alignment Alignment
    {
      get
      {
        return alignment;
      }
      set
      {
        alignment = value;
      }
    }
    [DefaultValue(LineAlignment.Near)]
    public LineAlignment LineAlignment
    {
      get
      {
        return lineAlignment;
      }
      set
      {
        lineAlignment = value;
      }
    }
    [DefaultValue((StringFormatFlags)0)]
    public StringFormatFlags FormatFlags
    {
      get
      {
        return formatFlags;
      }
      set
      {
        formatFlags = value;
      }
    }
    [DefaultValue(Trimming.Character)]
    public Trimming Trimming
    {
      get
      {
        return trimming;
      }
      set
      {
        trimming = value;
      }
    }
    #endregion
  }
}
