using System.Collections.Generic;
using Encore.ReportTemplateManagement.Contract.DataContainers;
using Encore.ReportTemplateManagement.Contract.Enumerations;

namespace Encore.ReportTemplateManagement.Contract.Interfaces
{
    /// <summary>
    /// Several members work on the current user, so their results depend on the caller's session
    /// and not on the arguments.
    /// </summary>
    public interface IReportTemplateManagement
    {

        /// <summary>
        /// Gets the report components associated with a template.
        /// </summary>
        /// <param name="templateId">template ID</param>
        IList<ReportComponentDC> GetTemplateComponents(int templateId);

        /// <summary>
        /// Saves a template.
        /// </summary>
        /// <param name="template">Template to save</param>
        bool SaveTemplate(ReportTemplateDC template);

        /// <summary>
        /// Deletes a template.
        /// </summary>
        /// <param name="template">Template to delete</param>
        bool DeleteTemplate(ReportTemplateDC template);

        /// <summary>
        /// Returns the template based on an ID.
        /// </summary>
        /// <param name="templateId">ID of the template</param>
        ReportTemplateDC GetTemplateByID(int templateId);

        /// <summary>
        /// Gets Templates that are available to the current user
        /// </summary>
        IList<ReportTemplateDC> GetCurrentUserTemplates();

        /// <summary>
        /// Returns a list of all possible report components
        /// </summary>
        IList<ReportComponentDC> GetAllReportComponents();

        /// <summary>
        /// Returns what types of templates the current user can save
        /// </summary>
        IList<ReportTemplateType> GetUserTemplateTypeAccess();

        /// <summary>
        /// Returns true if the current user has access to details
        /// </summary>
        bool UserHasAccessToDetails();

        /// <summary>
        /// Returns all templates available to the current user's company
        /// </summary>
        IList<ReportTemplateDC> GetTemplatesAccessibleToEntireCompany();
    }
}
