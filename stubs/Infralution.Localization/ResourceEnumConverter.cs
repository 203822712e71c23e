// Stand-in for the Infralution.Localization library, which no package registry serves: only the
// member that this program calls, written from its callers.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infralution.Localization
{
    /// <summary>
    /// Shows an enum value as the resource string named after the enum type and value, such as
    /// ReportElement_AHI, and as the value's own name where the resource has no such key.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager _resourceManager;

        /// <summary>
        /// Creates a converter for the enum type that reads its display text from the resources.
        /// </summary>
        public ResourceEnumConverter(Type type, ResourceManager resourceManager)
            : base(type)
        {
            _resourceManager = resourceManager;
        }

        /// <summary>
        /// Converts a value to its display text in the culture given.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string) || value == null)
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            var name = Enum.GetName(EnumType, value) ?? value.ToString();
            return _resourceManager.GetString(EnumType.Name + "_" + name, culture) ?? name;
        }
    }
}
