using System;
using System.Collections.Generic;
using System.Linq;
using Encore.ReportTemplateManagement.Contract.Enumerations;
using Encore.ReportTemplateManagement.Contract.Factories;
using Encore.ReportTemplateManagement.Contract.Interfaces;
using Encore.Exception;

namespace Encore.ReportTemplateManagement.Contract.DataContainers
{
    public class ReportTemplateDC : ICloneable
    {
        private string _templateName;
        private List<ReportComponentDC> _reportComponents;
        #region -- Properties --
        public ReportTemplateDC()
        {
            this.Permissions = new List<TemplateAccess>();
        }

        /// <summary>
        /// Template ID from the database
        /// </summary>
        public int? TemplateID { set; get; }

        /// <summary>
        /// Name of the Template.
        /// </summary>
        public string TemplateName
        {
            get
            {
                // use the localized name if one exists
                if (_templateName != null && Encore.ReportTemplateManagement.Contract.Properties.Resources.ResourceManager.GetString(_templateName) != null)
                {
                    // The same key is looked up a second time here, so the name can change if the
                    // culture changes between the two calls.
                    return Encore.ReportTemplateManagement.Contract.Properties.Resources.ResourceManager.GetString(_templateName);
                }
                else
                {
                    return _templateName;
                }
            }
            set { _templateName = value; }
        }
        /// <summary>
        /// This is the raw, untranslated template name
        /// </summary>
        public string RawTemplateName { get { return _templateName; } }

        /// <summary>
        /// Type of the template (System, Company, Office, User)
        /// </summary>
        public ReportTemplateType TemplateType { set; get; }

        /// <summary>
        /// The company ID that this template is associated to.  Could be null if a System Template.
        /// </summary>
        public int? CompanyID { set; get; }

        /// <summary>
        /// The Office ID that this template is associated to.   Could be null if this is an org wide one
        /// </summary>
        public int? OfficeID { set; get; }

        /// <summary>
        /// The User ID that created this template.  Could be null if this is a system, company, or office template
        /// </summary>
        public int? CreatedBy { set; get; }

        /// <summary>
        /// Has this template been deleted?  In the database, we set this as true if we do not want to permanently remove 
        /// the template and destroy the relationship to it from all the reports its associated to.
        /// </summary>
        public bool Deleted { set; get; }

        /// <summary>
        /// Access rights to manipulate this template
        /// </summary>
        public List<TemplateAccess> Permissions { get; private set; }

        /// <summary>
        /// Convenience method to use as short hand for Permissions.Contains()
        /// </summary>
        public bool HasAccessTo(TemplateAccess access)
        {
            return Permissions.Contains(access);
        }
        #endregion

        #region -- public methods --

        /// <summary>
        /// The components (Graphs and Text) Tied to this Template
        /// </summary>
        public List<ReportComponentDC> ReportComponents
        {
            get
            {
                // Components load lazily on first access and are then cached, so later changes on
                // the service side are not seen by this instance.
                if (_reportComponents == null)
                {
                    // Every first access goes through the factory and the service, even when the
                    // caller only wants one section.
                    var service = ReportTemplateManagementFactory.GetObject<IReportTemplateManagement>();
                    IList<ReportComponentDC> components;
                    if (this.TemplateID != null)
                    {
                        components = service.GetTemplateComponents(TemplateID.Value);
                        // Sorted by Order here, so the header, detail and footer lists keep that
                        // order.
                        _reportComponents = components.OrderBy(c => c.Order).ToList();
                    }
                    else
                        _reportComponents = new List<ReportComponentDC>();
                }
                return _reportComponents;
            }
        }

        /// <summary>
        /// Components that need to be reported in the header
        /// </summary>
        public IList<ReportComponentDC> HeaderComponents
        {
            get
            {
                // Each call filters again and returns a new list, so adding to the result does not
                // change the template.
                return ReportComponents.Where(c => c.SectionType == ReportSectionType.Header).ToList();
            }
        }

        /// <summary>
        /// Components that need to be reported in the detail section
        /// </summary>
        public IList<ReportComponentDC> DetailComponents
        {
            get
            {
                return ReportComponents.Where(c => c.SectionType == ReportSectionType.Detail).ToList();
            }
        }

        /// <summary>
        /// Components that need to be reported in the footer
        /// </summary>
        public IList<ReportComponentDC> FooterComponents
        {
            get
            {
                return ReportComponents.Where(c => c.SectionType == ReportSectionType.Footer).ToList();
            }
        }

        public object Clone()
        {
            // Only a template that has an ID can be cloned, because its components have to be
            // loadable.
            if (this.TemplateID == null)
            {
                throw new EncoreNetException("ReportTemplateDC is not a valid object to clone");
            }

            // The clone has no TemplateID and no permissions, so saving it creates a new template
            // instead of overwriting this one.
            var retobj = new ReportTemplateDC();
            // This copies the translated name rather than the raw key, so the copy stores the
            // display text as its own name.
            retobj.TemplateName = this.TemplateName;
            retobj.OfficeID = this.OfficeID;
            retobj.CompanyID = this.CompanyID;
            retobj.CreatedBy = this.CreatedBy;
            retobj.Deleted = this.Deleted;
            retobj.TemplateType = this.TemplateType;

            // The clone's list is created empty on first access because it has no ID, so only the
            // components added here end up in it.
            foreach(var c in this.ReportComponents)
            {
                // don't copy the internal ones
                if (c.Type != ReportComponentType.Internal) 
                    retobj.ReportComponents.Add((ReportComponentDC)c.Clone());
            }

            return retobj;
        }
        #endregion
    }

}
