/*
 * Wraps a double in a serializable reference type, and supplies a converter that lets the designer
 * serialize an object as a call to its parameterless constructor.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace UniverseReport
{
	[Serializable]
	public class Number
	{
		private double data;
		public Number()
		{
		}

		public Number(double data)
		{
			this.data = data;
		}

		public double Data
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}
	}

	public class RowCellInfoConverter : TypeConverter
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
				Type t = value.GetType();
				// GetConstructor returns null when the type has no public parameterless
				// constructor; isComplete false tells the serializer to write the object's
				// properties as well.
				ConstructorInfo ci = t.GetConstructor(System.Type.EmptyTypes);
				return new InstanceDescriptor( ci, null, false);
			}
			else
				return base.ConvertTo( context, culture, value, destinationType);
		}
	}
}
