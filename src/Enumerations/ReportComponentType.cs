/*
 * Kinds of report component; ReportTemplateDC.Clone leaves out Internal ones.
 */
namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    public enum ReportComponentType
    {
        Summary = 0,
        Daily = 1,
        Internal = 2
    };
}
