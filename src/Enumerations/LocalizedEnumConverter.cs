/*
 * Makes enums that name this converter take their display text from this assembly's Resources, as
 * ReportElement and ReportTemplateType do.
 */
using Infralution.Localization;

namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(System.Type type)
            : base(type, Encore.ReportTemplateManagement.Contract.Properties.Resources.ResourceManager)
        {

        }
    }
}
