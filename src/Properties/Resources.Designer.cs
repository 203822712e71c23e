namespace Encore.ReportTemplateManagement.Contract.Properties
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Encore.ReportTemplateManagement.Contract.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ReportElement_AHI
        {
            get { return ResourceManager.GetString("ReportElement_AHI", resourceCulture); }
        }

        internal static string ReportElement_ApneaEventFlags
        {
            get { return ResourceManager.GetString("ReportElement_ApneaEventFlags", resourceCulture); }
        }

        internal static string ReportElement_ClearAndObstructedAirwayIndicies
        {
            get { return ResourceManager.GetString("ReportElement_ClearAndObstructedAirwayIndicies", resourceCulture); }
        }

        internal static string ReportElement_ComplianceSummary
        {
            get { return ResourceManager.GetString("ReportElement_ComplianceSummary", resourceCulture); }
        }

        internal static string ReportElement_DeviceHumidificationSettings
        {
            get { return ResourceManager.GetString("ReportElement_DeviceHumidificationSettings", resourceCulture); }
        }

        internal static string ReportElement_DeviceRxSettings
        {
            get { return ResourceManager.GetString("ReportElement_DeviceRxSettings", resourceCulture); }
        }

        internal static string ReportElement_FlowLimitationAndVibratorySnoreIndices
        {
            get { return ResourceManager.GetString("ReportElement_FlowLimitationAndVibratorySnoreIndices", resourceCulture); }
        }

        internal static string ReportElement_Header
        {
            get { return ResourceManager.GetString("ReportElement_Header", resourceCulture); }
        }

        internal static string ReportElement_Histogram
        {
            get { return ResourceManager.GetString("ReportElement_Histogram", resourceCulture); }
        }

        internal static string ReportElement_HoursOfUse
        {
            get { return ResourceManager.GetString("ReportElement_HoursOfUse", resourceCulture); }
        }

        internal static string ReportElement_HypopneaAndRERAIndices
        {
            get { return ResourceManager.GetString("ReportElement_HypopneaAndRERAIndices", resourceCulture); }
        }

        internal static string ReportElement_Leak
        {
            get { return ResourceManager.GetString("ReportElement_Leak", resourceCulture); }
        }

        internal static string ReportElement_ModeSummary
        {
            get { return ResourceManager.GetString("ReportElement_ModeSummary", resourceCulture); }
        }

        internal static string ReportElement_Oximetry
        {
            get { return ResourceManager.GetString("ReportElement_Oximetry", resourceCulture); }
        }

        internal static string ReportElement_PageBreak
        {
            get { return ResourceManager.GetString("ReportElement_PageBreak", resourceCulture); }
        }

        internal static string ReportElement_Pareto
        {
            get { return ResourceManager.GetString("ReportElement_Pareto", resourceCulture); }
        }

        internal static string ReportElement_PatientAHI
        {
            get { return ResourceManager.GetString("ReportElement_PatientAHI", resourceCulture); }
        }

        internal static string ReportElement_PatientBreaths
        {
            get { return ResourceManager.GetString("ReportElement_PatientBreaths", resourceCulture); }
        }

        internal static string ReportElement_PatientHeader
        {
            get { return ResourceManager.GetString("ReportElement_PatientHeader", resourceCulture); }
        }

        internal static string ReportElement_PatientHOU
        {
            get { return ResourceManager.GetString("ReportElement_PatientHOU", resourceCulture); }
        }

        internal static string ReportElement_PatientMaskFit
        {
            get { return ResourceManager.GetString("ReportElement_PatientMaskFit", resourceCulture); }
        }

        internal static string ReportElement_PatternsOfUse
        {
            get { return ResourceManager.GetString("ReportElement_PatternsOfUse", resourceCulture); }
        }

        internal static string ReportElement_PeakFlow
        {
            get { return ResourceManager.GetString("ReportElement_PeakFlow", resourceCulture); }
        }

        internal static string ReportElement_PercentOfNightInLargeLeak
        {
            get { return ResourceManager.GetString("ReportElement_PercentOfNightInLargeLeak", resourceCulture); }
        }

        internal static string ReportElement_PercentOfNightInPeriodicBreathing
        {
            get { return ResourceManager.GetString("ReportElement_PercentOfNightInPeriodicBreathing", resourceCulture); }
        }

        internal static string ReportElement_PressureGraph
        {
            get { return ResourceManager.GetString("ReportElement_PressureGraph", resourceCulture); }
        }

        internal static string ReportElement_PressureSupport
        {
            get { return ResourceManager.GetString("ReportElement_PressureSupport", resourceCulture); }
        }

        internal static string ReportElement_SleepTherapyFlags
        {
            get { return ResourceManager.GetString("ReportElement_SleepTherapyFlags", resourceCulture); }
        }

        internal static string ReportElement_TidalVolumeAndMinuteVentilation
        {
            get { return ResourceManager.GetString("ReportElement_TidalVolumeAndMinuteVentilation", resourceCulture); }
        }

        internal static string ReportElement_VentComplianceSummary
        {
            get { return ResourceManager.GetString("ReportElement_VentComplianceSummary", resourceCulture); }
        }

        internal static string ReportElement_VentilatorAlarms
        {
            get { return ResourceManager.GetString("ReportElement_VentilatorAlarms", resourceCulture); }
        }

        internal static string ReportElement_VentilatorStats
        {
            get { return ResourceManager.GetString("ReportElement_VentilatorStats", resourceCulture); }
        }

        internal static string ReportElement_VibratorySnoreIndex
        {
            get { return ResourceManager.GetString("ReportElement_VibratorySnoreIndex", resourceCulture); }
        }

        internal static string ReportTemplateType_Company
        {
            get { return ResourceManager.GetString("ReportTemplateType_Company", resourceCulture); }
        }

        internal static string ReportTemplateType_Office
        {
            get { return ResourceManager.GetString("ReportTemplateType_Office", resourceCulture); }
        }

        internal static string ReportTemplateType_System
        {
            get { return ResourceManager.GetString("ReportTemplateType_System", resourceCulture); }
        }

        internal static string ReportTemplateType_User
        {
            get { return ResourceManager.GetString("ReportTemplateType_User", resourceCulture); }
        }

        internal static string SystemDetailedReport
        {
            get { return ResourceManager.GetString("SystemDetailedReport", resourceCulture); }
        }

        internal static string SystemDetailedReport_EditName
        {
            get { return ResourceManager.GetString("SystemDetailedReport_EditName", resourceCulture); }
        }

        internal static string SystemDetailedReportWithHistogramAndPareto
        {
            get { return ResourceManager.GetString("SystemDetailedReportWithHistogramAndPareto", resourceCulture); }
        }

        internal static string SystemPatientReport
        {
            get { return ResourceManager.GetString("SystemPatientReport", resourceCulture); }
        }

        internal static string SystemSummaryReport
        {
            get { return ResourceManager.GetString("SystemSummaryReport", resourceCulture); }
        }

        internal static string SystemSummaryReportWithHistogram
        {
            get { return ResourceManager.GetString("SystemSummaryReportWithHistogram", resourceCulture); }
        }

        internal static string SystemTrendReport
        {
            get { return ResourceManager.GetString("SystemTrendReport", resourceCulture); }
        }

        internal static string SystemTrendReport_EditName
        {
            get { return ResourceManager.GetString("SystemTrendReport_EditName", resourceCulture); }
        }

        internal static string SystemVentDetailedReport
        {
            get { return ResourceManager.GetString("SystemVentDetailedReport", resourceCulture); }
        }

        internal static string SystemVentDetailedReport_EditName
        {
            get { return ResourceManager.GetString("SystemVentDetailedReport_EditName", resourceCulture); }
        }

        internal static string SystemVentTrendReport
        {
            get { return ResourceManager.GetString("SystemVentTrendReport", resourceCulture); }
        }

        internal static string SystemVentTrendReport_EditName
        {
            get { return ResourceManager.GetString("SystemVentTrendReport_EditName", resourceCulture); }
        }
    }
}
