/*
 * Lists the components a report template can hold; ReportComponentDC.Component carries one of
 * these values.
 */
namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    /// <summary>
    /// Display text comes through LocalizedEnumConverter from this assembly's Resources, which
    /// holds entries named like ReportElement_AHI.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ReportElement
    {
        /// <summary>
        /// Every member has an explicit value, so inserting or reordering members does not shift
        /// the numbers of the others.
        /// </summary>
        HoursOfUse = 0,
        Histogram = 1,
        ModeSummary = 2,
        ComplianceSummary = 3,
        DeviceRxSettings = 4,
        PressureGraph = 5,
        PatternsOfUse = 6,
        AHI = 7,
        ClearAndObstructedAirwayIndicies = 8,
        DeviceHumidificationSettings = 9,
        FlowLimitationAndVibratorySnoreIndices = 10,
        HypopneaAndRERAIndices = 11,
        Leak = 12,
        PatientBreaths = 13,
        PeakFlow = 14,
        PercentOfNightInLargeLeak = 15,
        PercentOfNightInPeriodicBreathing = 16,
        PressureSupport = 17,
        VibratorySnoreIndex = 18,
        ApneaEventFlags = 19,
        SleepTherapyFlags = 20,
        Oximetry = 21,
        TidalVolumeAndMinuteVentilation = 22,
        VentilatorAlarms = 23,
        VentilatorStats = 24,
        PageBreak = 25,
        Pareto = 26,
        PatientAHI = 27,
        PatientHOU = 28,
        PatientMaskFit = 29,
        PatientHeader = 30,
        Header = 31,
        QRCode = 32,
        PatientReportFooter = 33,
        GenericReportFooter = 34,
        VentComplianceSummary = 35
    };
}
