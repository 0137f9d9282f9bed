/*
 * Describes one grouping level of a report: a name, an indent that starts at 30, a
 * SkipPageOnChange flag that starts false, its own ColumnCellCollection and its own list of
 * RowCellInfo entries. It only stores these values and has no logic of its own.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace UniverseReport
{
  [Serializable]
  [TypeConverterAttribute(typeof(CellConverter))]
  public class Group
  {
    #region private fields
    private bool skipPageOnChange;
    private int indent = 30;  
    private ColumnCellCollection columns = new ColumnCellCollection();
    private Collection<RowCellInfo> rowCellInfos = new Collection<RowCellInfo>();
    private string name = "SubGroup";
    #endregion

    #region public Constructors
    public Group()
    {

    }
    #endregion

    #region public properties
    [DefaultValue("SubGroup")]
    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// Neither this property nor Indent carries a DefaultValue attribute, so the designer has no
    /// default to compare them with or reset them to.
    /// </summary>
    public bool SkipPageOnChange
    {
      get
      {
        return skipPageOnChange;
      }
      set
      {
        skipPageOnChange = value;
      }
    }

    public int Indent
    {
      get
      {
        return indent;
      }
      set
      {
        indent = value;
      }
    }

    /// <summary>
    /// Both collections are created with each group and replaced only through their setters;
    /// Content visibility makes the designer write out their items rather than assign a new
    /// collection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ColumnCellCollection Columns
    {
      get
      {
        return columns;
      }
      set
      {
        columns = value;
      }
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Collection<RowCellInfo> RowCellInfos
    {
      get
      {
        return rowCellInfos;
      }
      set
      {
        rowCellInfos = value;
      }
    }
    #endregion
  }
}
