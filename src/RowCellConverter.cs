/*
 * Type converter that lets a property grid expand an object and edit its properties, by returning
 * the value's own property descriptors filtered by the requested attributes.
 */
using System;
using System.ComponentModel;

namespace UniverseReport
{
    [Serializable]
    public class RowCellConverter : TypeConverter
    {
        public RowCellConverter()
        {
        }


        #region TypeConverter Members

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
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
