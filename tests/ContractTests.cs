/*
 * Checks pieces of the contract that need no database: enum display text, translation of template
 * names, component cloning and the factory's refusal of an unregistered interface.
 */
using System;
using System.ComponentModel;
using Encore.Exception;
using Encore.ReportTemplateManagement.Contract.DataContainers;
using Encore.ReportTemplateManagement.Contract.Enumerations;
using Encore.ReportTemplateManagement.Contract.Factories;
using Xunit;

namespace Encore.ReportTemplateManagement.Tests
{
    public class ContractTests
    {
        [Fact]
        public void EnumValuesShowTheirResourceTextOrTheirName()
        {
            // The first two values expect resource text. QRCode expects its own name, the
            // converter's fallback when no text is found.
            Assert.Equal("Hours of Use", TypeDescriptor.GetConverter(typeof(ReportElement)).ConvertToString(ReportElement.HoursOfUse));
            Assert.Equal("Company", TypeDescriptor.GetConverter(typeof(ReportTemplateType)).ConvertToString(ReportTemplateType.Company));
            Assert.Equal("QRCode", TypeDescriptor.GetConverter(typeof(ReportElement)).ConvertToString(ReportElement.QRCode));
        }

        [Fact]
        public void TemplateNameIsTranslatedWhenItIsAResourceKey()
        {
            var system = new ReportTemplateDC { TemplateName = "SystemSummaryReport" };
            var own = new ReportTemplateDC { TemplateName = "My report" };

            // TemplateName gives the translation of a stored name that is a resource key, while
            // RawTemplateName keeps the key as stored.
            Assert.Equal("Summary Report", system.TemplateName);
            Assert.Equal("SystemSummaryReport", system.RawTemplateName);
            Assert.Equal("My report", own.TemplateName);
            Assert.Null(new ReportTemplateDC().TemplateName);
        }

        [Fact]
        public void ComponentCloneCopiesEveryProperty()
        {
            var component = new ReportComponentDC { Component = ReportElement.Oximetry, TranslatedComponentName = "Oximetry", Type = ReportComponentType.Daily, SectionType = ReportSectionType.Detail, DateSupported = true, Order = 4 };

            var copy = (ReportComponentDC)component.Clone();

            Assert.NotSame(component, copy);
            // With strict set, every public member must match in both directions, so a property
            // missed by Clone fails the test.
            Assert.Equivalent(component, copy, strict: true);
        }

        [Fact]
        public void FactoryRefusesAnInterfaceThatNothingRegisters()
        {
            // Nothing registers IDisposable, so the factory throws, and its message carries the
            // interface's full name.
            var error = Assert.Throws<EncoreNetException>(() => ReportTemplateManagementFactory.GetObject<IDisposable>());

            Assert.Contains("System.IDisposable", error.Message);
        }
    }
}
