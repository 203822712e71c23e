/*
 * Template kinds numbered from 1, so a default value of 0 names no member.
 */
namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    public enum TemplateTypes
    {
        Summary = 1,
        Detail = 2,
        Trend = 3,
        Patient = 4,
        DetailWithHistogramAndPareto = 5,
        SummaryWithHistogram = 6
    };
}
