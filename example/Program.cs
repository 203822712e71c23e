/*
 * Plays one round against the report template service as a signed-in user. It lists the types the
 * user may save and the templates the user may read, prints the sections of the system summary
 * template, saves a User copy of it, reads the copy back and deletes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Encore.ReportTemplateManagement.Contract.DataContainers;
using Encore.ReportTemplateManagement.Contract.Enumerations;
using Encore.ReportTemplateManagement.Contract.Factories;
using Encore.ReportTemplateManagement.Contract.Interfaces;

namespace Encore.ReportTemplateManagement.Example
{
    /// <summary>
    /// Signs a user in and takes the report templates through one round: list, copy, save, read
    /// back and delete.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// This gives each template type its display text rather than its enum name.
        /// </summary>
        private static readonly TypeConverter TemplateTypeConverter = TypeDescriptor.GetConverter(typeof(ReportTemplateType));

        /// <summary>
        /// Runs the round on the database that REPORT_TEMPLATES_DB names.
        /// </summary>
        public static void Main()
        {
            // What the host does at sign-in: user 7 of company 1 and office 10, who may save Office
            // and User templates.
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, "7"),
                new Claim("CompanyID", "1"),
                new Claim("OfficeID", "10"),
                new Claim(ClaimTypes.Role, "Office"),
                new Claim(ClaimTypes.Role, "User")
            }, "Example"));

            var service = ReportTemplateManagementFactory.GetObject<IReportTemplateManagement>();
            Console.WriteLine("Template types you may save: " + string.Join(", ", service.GetUserTemplateTypeAccess().Select(t => TemplateTypeConverter.ConvertToString(t))));
            Console.WriteLine("Your templates:");
            var templates = service.GetCurrentUserTemplates();
            foreach (var template in templates)
            {
                PrintTemplate(template);
            }

            // The template is found by its stored resource key, which does not change with the UI
            // culture. First throws when that template is not in the list.
            var summary = templates.First(t => t.RawTemplateName == "SystemSummaryReport");
            Console.WriteLine(summary.TemplateName + ":");
            PrintComponents("Header", summary.HeaderComponents);
            PrintComponents("Detail", summary.DetailComponents);
            PrintComponents("Footer", summary.FooterComponents);

            // The clone has no ID, so SaveTemplate inserts a new row instead of overwriting the
            // original.
            var copy = (ReportTemplateDC)summary.Clone();
            copy.TemplateName = "My " + copy.TemplateName;
            // The type must be one that the user's roles name. Here that is User; the copy would
            // be refused as System.
            copy.TemplateType = ReportTemplateType.User;
            Console.WriteLine("Copy saved: " + service.SaveTemplate(copy) + ", as template " + copy.TemplateID);

            // SaveTemplate wrote the new ID back into the copy after committing, so Value is set
            // here.
            var saved = service.GetTemplateByID(copy.TemplateID.Value);
            Console.WriteLine("Read back:");
            PrintTemplate(saved);
            PrintComponents("Detail", saved.DetailComponents);

            // The delete runs before the listing is evaluated. Because deletion only sets a flag
            // that GetCurrentUserTemplates filters out, "still listed" prints False.
            Console.WriteLine("Copy deleted: " + service.DeleteTemplate(saved) + ", still listed: " + service.GetCurrentUserTemplates().Any(t => t.TemplateID == saved.TemplateID));
        }

        private static void PrintTemplate(ReportTemplateDC template)
        {
            Console.WriteLine($"  {template.TemplateID}: {template.TemplateName} ({TemplateTypeConverter.ConvertToString(template.TemplateType)}), may {string.Join(", ", template.Permissions)}");
        }

        private static void PrintComponents(string section, IList<ReportComponentDC> components)
        {
            Console.WriteLine($"  {section}: {string.Join(", ", components.Select(c => c.TranslatedComponentName))}");
        }
    }
}
