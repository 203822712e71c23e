/*
 * Section a component goes in; ReportTemplateDC groups components by it.
 */
namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    public enum ReportSectionType
    {
        Header = 0,
        Detail = 1,
        Footer = 2
    }
}
