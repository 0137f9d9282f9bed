/*
 * Extends Cell with column-level settings: colours, an outline flag, a separator flag, margin
 * extension and a list of RowCellInfo entries placed according to a RowCellInfoPosition that
 * defaults to OnePerLine. All state sits in fields exposed through plain properties. The only
 * behavior is in the constructors, which choose the alignment that the inherited CellFormat starts
 * with.
 */
using System;
using System.Drawing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Design;

namespace UniverseReport
{
  [Serializable]
  [TypeConverterAttribute(typeof(CellConverter))]

  public class ColumnCell : Cell
  {
    private bool extendToMargin = false;
    private bool printSeparator = false;
    private RowCellInfoPosition rowCellInfoPosition = RowCellInfoPosition.OnePerLine;
    private Collection<RowCellInfo> rowCells = new Collection<RowCellInfo>();

    private Color backgroundColor = Color.Gainsboro;
    private bool outlineColumn = true;
    private Color foreColor = Color.Black;

    #region public constructors
    /// <summary>
    /// Changes, in place, the CellFormat that the base field initializer created. Each Cell makes
    /// its own CellFormat, so no other cell is affected.
    /// </summary>
    public ColumnCell()
    {
      this.CellFormat.Alignment = Alignment.Center;
    }
    public ColumnCell(string text)
      : base(text)
    {
      this.CellFormat.Alignment = Alignment.Center;
    }
    public ColumnCell(string text, int width)
      : base(text, width)
    {
      this.CellFormat.Alignment = Alignment.Center;
    }

    /// <summary>
    /// Constructors that take an outline or margin flag skip the Center step, so the column keeps
    /// the base Near alignment; new ColumnCell(false, "Qty", 40) stays Near and has no outline.
    /// </summary>
    public ColumnCell(bool outlineColumn, string text, int width)
      : base(text, width)
    {
      this.outlineColumn = outlineColumn;
    }

    public ColumnCell(bool outlineColumn, string text)
      : base(text)
    {
      this.outlineColumn = outlineColumn;
    }
    public ColumnCell(bool outlineColumn)
    {
      this.outlineColumn = outlineColumn;
    }
    public ColumnCell(string text, int width, bool extendToMargins)
      : base(text, width)
    {
      this.extendToMargin = extendToMargins;
    }
    #endregion


    #region public properties
    [DefaultValue(true)]
    public bool OutlineColumn
    {
      get
      {
        return outlineColumn;
      }
      set
      {
        outlineColumn = value;
      }
    }

    [DefaultValue(typeof(Color), "Black")]
    public Color ForeColor
    {
      get
      {
        return foreColor;
      }
      set
      {
        foreColor = value;
      }
    }

    /// <summary>
    /// The list is created per instance and returned by reference, so callers add entries to it
    /// directly; Content visibility makes the designer serialize those entries rather than a new
    /// list.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Collection<RowCellInfo> RowCellInfoCollection
    {
      get
      {
        return rowCells;
      }
      set
      {
        rowCells = value;
      }
    }

    [DefaultValue(RowCellInfoPosition.OnePerLine)]
    public RowCellInfoPosition RowCellInfoPosition
    {
      get
      {
        return rowCellInfoPosition;
      }
      set
      {
        rowCellInfoPosition = value;
      }
    }

    [DefaultValue(false)]
    public bool ExtendToMargin
    {
      get
      {
        return extendToMargin;
      }
      set
      {
        extendToMargin = value;
      }
    }
    [DefaultValue(false)]
    public bool PrintSeparator
    {
      get
      {
        return printSeparator;
      }
      set
      {
        printSeparator = value;
      }
    }
    [DefaultValue(typeof(Color), "Gainsboro")]
    public Color BackgroundColor
    {
      get
      {
        return backgroundColor;
      }
      set
      {
        backgroundColor = value;
      }
    }
    #endregion
  }
}
