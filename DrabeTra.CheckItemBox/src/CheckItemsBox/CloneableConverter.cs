using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace DrabeTra.CheckItemBox.CheckItemsBox
{
    /// <summary>
    /// TypeConverter for any Cloneable type.
    /// Converting to an InstanceDescriptor returns a clone of the object.
    /// </summary>
    public class CloneableConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// CanConvert serialization overrides
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Advertising InstanceDescriptor makes the designer ask this converter when
            // serializing the value.
            return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// ConvertTo serialization overrides
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            // A clone is returned instead of an InstanceDescriptor. Values that are not ICloneable
            // fall through to the base conversion.
            if ((destinationType == typeof(InstanceDescriptor)) && (value is ICloneable))
            {
                return ((ICloneable)value).Clone();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
