/*
 * Wraps another TypeConverter and forwards nearly every call to it unchanged. The one exception is
 * converting to a string for a property whose descriptor is an IfdProperty. In that case ConvertTo
 * looks up the value's runtime type name in the shared metadata message table and returns the text
 * it finds. If the table has no entry for that name, it returns the descriptor's display name.
 * Equality, hash code and ToString are forwarded as well, so the wrapper compares and hashes the
 * same way as its inner converter.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;

namespace Gardatra.Drawing.Metadata
{
	internal class PropertyTypeConverter : TypeConverter
	{
		/// <summary>
		/// Receives every call except the string case that ConvertTo handles itself.
		/// </summary>
		TypeConverter internalConverter;

		public PropertyTypeConverter( TypeConverter internalConverter )
		{
			this.internalConverter = internalConverter;
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			// Make sure we have valid property descriptor and are converting to string:
			IfdProperty prop = context == null ? null : context.PropertyDescriptor as IfdProperty;
			// A null context has no descriptor and so goes to the inner converter.
			if( destinationType != typeof( string ) || prop == null )
			{
				// Non-string targets, a null context, or a descriptor that is not an IfdProperty
				// all keep the inner converter's behaviour.
				return internalConverter.ConvertTo( context, culture, value, destinationType );
			}

			// See if we can find the identifier from the message table...
			string name = value.GetType().Name;
			// The key is the short type name without its namespace, so a value of type
			// Some.Namespace.Flag looks up "Flag". The returned text depends only on the value's
			// type, not on its content.
			if( MetadataMessages.Message.Contains( name) )
			{
				return MetadataMessages.Message[name];
			}

			// Just fallback to the display name:
			return prop.DisplayName;
		}


		#region Pass-thru methods

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return internalConverter.CanConvertFrom( context, sourceType );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			return internalConverter.CanConvertTo( context, destinationType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			return internalConverter.ConvertFrom( context, culture, value );
		}

		public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
		{
			return internalConverter.CreateInstance( context, propertyValues );
		}

		public override bool Equals( object obj )
		{
			return internalConverter.Equals( obj );
		}

		public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
		{
			return internalConverter.GetCreateInstanceSupported( context );
		}

		/// <summary>
		/// Hashes the inner converter, which keeps the result consistent with the forwarded Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return internalConverter.GetHashCode();
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			return internalConverter.GetProperties( context, value, attributes );
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return internalConverter.GetPropertiesSupported( context );
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return internalConverter.GetStandardValues( context );
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return internalConverter.GetStandardValuesExclusive( context );
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return internalConverter.GetStandardValuesSupported( context );
		}

		public override bool IsValid( ITypeDescriptorContext context, object value )
		{
			return internalConverter.IsValid( context, value );
		}

		public override string ToString()
		{
			return internalConverter.ToString();
		}

		#endregion
	}
}
