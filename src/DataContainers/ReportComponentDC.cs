/*
 * Holds one report component's settings; ReportTemplateDC sorts these by Order, groups them by
 * SectionType and copies them through Clone.
 */
using System;
using Encore.ReportTemplateManagement.Contract.Enumerations;

namespace Encore.ReportTemplateManagement.Contract.DataContainers
{
    public class ReportComponentDC : ICloneable 
    {
        public ReportElement Component { get; set; }

        public string TranslatedComponentName { set; get; }

        public ReportComponentType Type { set; get; }

        public ReportSectionType SectionType { set; get; }

        public bool DateSupported { set; get; }

        public int Order { set; get; }

        public object Clone()
        {
            // Copies all six properties; each is a value type or an immutable string, so the copy
            // shares no mutable state with the source.
            return new ReportComponentDC{Component = this.Component, TranslatedComponentName = this.TranslatedComponentName, Type = this.Type, Order = this.Order, SectionType = this.SectionType, DateSupported = this.DateSupported};
        }

    }
}
