using System;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace PelriDor
{
	/// <summary>
    /// Converter class for UINavigationBarButton. used to convert between a udnamic description of a object and a static one.
    /// <remarks>The static description is used within the form designer</remarks>
	/// </summary>
    public class UINavigationBarButtonConverter : TypeConverter
	{
		/// <summary>
		/// Method of TypeConverter class.
		/// </summary>
		/// <param name="context">
		///	This method is called to test for whether the are conversions <br />
		///	available from a dynamic description to a static one.
		/// </param>
		/// <param name="destinationType">Destination type</param>
		/// <returns>
		///	is converstion from a dynamic description to static is <br />
		/// possible.
		/// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Offering InstanceDescriptor lets the form designer generate construction code for
            // the button.
            if (destinationType == typeof(InstanceDescriptor)) return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
            if (destinationType == typeof(InstanceDescriptor))
			{
                // get a instance descriptor for the default constructor of UINavigationBarButton
                ConstructorInfo constructorInfo = typeof(UINavigationBarButton).GetConstructor(new Type[0]);
				 // The parameterless constructor is always used and the value is ignored. Passing
				 // false for isComplete makes the serializer also write out the button's property
				 // settings.
				 return new InstanceDescriptor(constructorInfo, new object[0], false);
			}

			return base.ConvertTo(
				context, 
				culture, 
				value, 
				destinationType);
		}
	}
}
