/*
 * Gives callers service objects through one static BAFactoryBase subclass, whose only registration
 * binds IReportTemplateManagement to a class named by string in the
 * Encore.ReportTemplateManagement assembly; ReportTemplateDC calls it for component lists.
 */
using System.Collections.Generic;
using Encore.BusinessAreas.Infrastructure.Contracts;

namespace Encore.ReportTemplateManagement.Contract.Factories
{
    public class ReportTemplateManagementFactory
    {
        private static ReportTemplateManagementBAFactory _reportTemplateManagementBAFactory = new ReportTemplateManagementBAFactory();

        public static T GetObject<T>()
        {
            return _reportTemplateManagementBAFactory.GetObject<T>();
        }
    }

    internal class ReportTemplateManagementBAFactory : BAFactoryBase
    {
        protected override IEnumerable<BAFactoryBase.TypeDefinition> RegisterSupportedTypes()
        {
            // Naming the class by string means this assembly needs no compile-time reference to
            // it.
            yield return new TypeDefinition { AssemblyName = "Encore.ReportTemplateManagement", ClassName = "Encore.ReportTemplateManagement.BW.ReportTemplateManagementBW", Interface = typeof(Encore.ReportTemplateManagement.Contract.Interfaces.IReportTemplateManagement) }; 
        }
    }
}
