/*
 * Holds the layout and text settings of one report cell as plain mutable properties with no
 * drawing logic of its own. Field initializers set the starting values, and the DefaultValue
 * attributes repeat them so a property grid or designer serializer can tell changed values from
 * defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Design;

namespace UniverseReport
{
  [Serializable]
  [TypeConverterAttribute(typeof(CellConverter))]
  public class Cell
  {
    private int width = 100;
    private int height = 10;
    private Font font = new Font("Tahoma", 8.25F, FontStyle.Bold);
    private string text = string.Empty;
    /// <summary>
    /// Starts at Alignment.Near; the ColumnCell constructors that take no outline or margin flag
    /// switch it to Center after this initializer has run.
    /// </summary>
    private CellFormat sf = new CellFormat(Alignment.Near);
    private string name = "Cell";

    #region public constructors
    public Cell()
    {

    }
    public Cell(string text)
    {
      this.text = text;
    }
    /// <summary>
    /// Only text and width come from the arguments, so new Cell("Total", 60) is 60 wide and keeps
    /// the default height of 10, the bold Tahoma font and the Near format.
    /// </summary>
    public Cell(string text, int width)
    {
      this.text = text;
      this.width = width;
    }
    #endregion

    #region public properties
    [DefaultValue("Cell")]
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

    [DefaultValue(100)]
    public int Width
    {
      get
      {
        return width;
      }
      set
      {
        width = value;
      }
    }
    [DefaultValue(10)]
    public int Height
    {
      get
      {
        return height;
      }
      set
      {
        height = value;
      }
    }
    /// <summary>
    /// This string must describe the same font the field initializer creates, or the default font
    /// would be treated as changed and serialized.
    /// </summary>
    [DefaultValue(typeof(Font), "Tahoma, 8.25pt, style=Bold")]
    public Font Font
    {
      get
      {
        return font;
      }
      set
      {
        font = value;
      }
    }
    [DefaultValue("")]
    public string Text
    {
      get
      {
        return text;
      }
      set
      {
        text = value;
      }
    }
    /// <summary>
    /// Content visibility makes the designer serialize the CellFormat's own properties instead of a
    /// new object; the getter hands out the stored instance, so edits through it change this cell.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverterAttribute(typeof(CellFormatConverter))]
    public CellFormat CellFormat
    {
      get
      {
        return sf;
      }
      set
      {
        sf = value;
      }
    }
    #endregion


  }
}
