/*
 * Holds the settings of a block of text placed in a report: text, size, font, colours, CellFormat,
 * and outline and margin flags. It stands apart from Cell and keeps its own copies of these fields
 * with different starting values, such as a height of 19 and a white background. The constructors
 * differ in how the height is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Design;

namespace UniverseReport

{
  [Serializable]
  public class TextSection 
  {
   
    private int width = 100;
    private int height = 19;     
    private Font font = new Font("Tahoma", 8.25F, FontStyle.Bold);
    private Color backColor = Color.White;
    private Color foreColor = Color.Black;
    private string text = string.Empty;
    /// <summary>
    /// Built with the parameterless CellFormat constructor, not with Alignment.Near as in Cell.
    /// </summary>
    private CellFormat sf = new CellFormat();
    private bool extendToMargin = false;
    private bool outline = false;
    private string name = "TextSection";

    #region public Constructors
    public TextSection()
    {

    }
    /// <summary>
    /// Height becomes the line height of the default font instead of 19, so the section is one text
    /// line tall; font.Height replaces the field's starting value.
    /// </summary>
    public TextSection(string text)
    {
      this.text = text;
      height = font.Height;
    }

    public TextSection(string text, bool outline)
    {
      this.text = text;
      height = font.Height;
      this.outline = outline;
    }
    /// <summary>
    /// Width and height are used as given, and the font's height plays no part here.
    /// </summary>
    public TextSection(string text, int width, int height)
    {
      this.text = text;
      this.width = width;
      this.height = height;
       
    }
     #endregion

    #region public properties

    [DefaultValue("TextSection")]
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
    public bool Outline
    {
      get
      {
        return outline;
      }
      set
      {
        outline = value;
      }
    }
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

    /// <summary>
    /// Has no DefaultValue because the starting height depends on the constructor: 19, the font's
    /// Height, or the value passed in.
    /// </summary>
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

    [DefaultValue(typeof(Color), "White")]
    public Color BackgroundColor
    {
      get
      {
        return backColor;
      }
      set
      {
        backColor = value;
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
