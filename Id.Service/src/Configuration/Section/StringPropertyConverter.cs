/*
 * Type converter for string configuration attributes, such as ClientEndpointElement.Address. In
 * both directions it passes the value through ConfigurationHelper.InterpretValue. The "as string"
 * cast turns any non-string value into null before that call.
 */
using System.ComponentModel;
using Id.Common.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Represent a string parameter in configuration context.
    /// </summary>
    public class StringPropertyConverter : TypeConverter
    {
        /// <summary>
        /// Accepts only string sources, so only string attribute text reaches ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) =>
            sourceType == typeof (string);

        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value) =>
            ConfigurationHelper.InterpretValue(value as string);

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) =>
            destinationType == typeof (string);

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, System.Type destinationType) =>
            ConfigurationHelper.InterpretValue(value as string);
    }
}
