/*
 * Combines two designer behaviours. The value is serialized as a call to its public parameterless
 * constructor followed by property assignments, and the property grid can expand the value to edit
 * its properties.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace UniverseReport
{
	public class CellConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(InstanceDescriptor))
				return true;
			else
				return base.CanConvertTo( context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, 
			object value, 
			Type destinationType)
		{
			if(destinationType == typeof(InstanceDescriptor))
			{
				// value must be non-null, because calling GetType on a null reference throws.
				Type t = value.GetType();
				ConstructorInfo ci = t.GetConstructor(System.Type.EmptyTypes);
				return new InstanceDescriptor( ci, null, false);
			}
			else
				return base.ConvertTo( context, culture, value, destinationType);
		}


		#region TypeConverter Members

		/// <summary>
		/// Returning the value's own descriptors, filtered by the given attributes, is what lets
		/// the grid expand the object.
		/// </summary>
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
