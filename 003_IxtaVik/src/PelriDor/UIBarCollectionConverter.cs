/*
 * Type converters that let the Windows Forms designer write bar-related objects as constructor
 * calls. Each one reports that it can convert to InstanceDescriptor. For that conversion it looks
 * up one public constructor by reflection and fills its arguments from properties of the value.
 * Every other target type is passed to the base TypeConverter. Each descriptor is built with
 * isComplete false.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace PelriDor
{
	/// <summary>
	/// Summary description for UIBarCollectionConverter.
	/// </summary>
	public class UIBarCollectionConverter : TypeConverter
	{
		/// <summary>
		/// Advertising InstanceDescriptor support is what makes the code serializer ask this
		/// converter how to create the object.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				// The collection is recreated for the container it belongs to; false marks the
				// description incomplete, so the designer still writes the remaining properties.
				ConstructorInfo ci = typeof(UIBarCollection).GetConstructor(new Type[]{typeof(UIBarContainer)});
				// The value must be a UIBarCollection; any other type makes the cast throw.
				return new InstanceDescriptor(ci, new object[]{ ((UIBarCollection)value).Parent }, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Describes a tool bar by its text and position.
	/// </summary>
	public class UIToolBarConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				// The argument types must match a public constructor exactly, or GetConstructor
				// returns null.
				ConstructorInfo ci = typeof(UIToolBar).GetConstructor(new Type[]{typeof(string), typeof(UIBarPosition)});
				UIToolBar toolBar = (UIToolBar)value;
				// Argument order follows the constructor signature: Text first, then Position.
				return new InstanceDescriptor(ci, new object[]{toolBar.Text, toolBar.Position}, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// A menu bar is recreated through its parameterless constructor with no arguments.
	/// </summary>
	public class UIMenuBarConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				// An empty type array selects the public parameterless constructor.
				ConstructorInfo ci = typeof(UIMenuBar).GetConstructor(new Type[]{});
				return new InstanceDescriptor(ci, new object[]{ }, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Like the menu bar, a status bar is recreated with no constructor arguments.
	/// </summary>
	public class UIStatusBarConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				ConstructorInfo ci = typeof(UIStatusBar).GetConstructor(new Type[]{});
				return new InstanceDescriptor(ci, new object[]{ }, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Describes a bar manager by the control it is attached to.
	/// </summary>
	public class UIBarManagerConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				ConstructorInfo ci = typeof(UIBarManager).GetConstructor(new Type[]{typeof(System.Windows.Forms.Control)});
				UIBarManager barManager = (UIBarManager)value;
				// Parent is passed as the Control argument, so the generated code constructs the
				// manager with its hosting control.
				return new InstanceDescriptor(ci, new object[]{barManager.Parent}, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Describes a bar container by its docking position alone.
	/// </summary>
	public class UIBarContainerConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				ConstructorInfo ci = typeof(UIBarContainer).GetConstructor(new Type[]{typeof(UIBarPosition)});
				UIBarContainer barContainer = (UIBarContainer)value;
				return new InstanceDescriptor(ci, new object[]{barContainer.Position}, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	public class UIComboboxItemConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))	
			{				
				// The item is rebuilt from its owning combo box and its tag, in that order.
				ConstructorInfo ci = typeof(UIComboBoxItem).GetConstructor(new Type[]{typeof(UIToolComboBox), typeof(object)});
				UIComboBoxItem comboBoxItem = (UIComboBoxItem)value;
				return new InstanceDescriptor(ci, new object[]{comboBoxItem.Owner, comboBoxItem.Tag}, false);
			}			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
	
}
