/*
 * Lets a property grid expand an object, such as a CellFormat or a Report, into its own properties
 * filtered by the grid's attributes, instead of showing it as one value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Design;

namespace UniverseReport
{
  [Serializable]
  public class CellFormatConverter : TypeConverter
  {
    #region Constructors
    public CellFormatConverter()
    {
    }
    #endregion

    #region Methods
    public override PropertyDescriptorCollection GetProperties(
      ITypeDescriptorContext context, object value,
      Attribute[] attributes)
    {
      return TypeDescriptor.GetProperties(value, attributes);
    }
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    #endregion


  }
}
