/*
 * Runs the real service against a new SQLite file per test, which Open seeds from the embedded
 * script on first use. SignIn sets the process-wide principal that every service call reads afresh
 * and then creates a service through the factory. The tests cover role-based template types, scope
 * and permission rules, inserting and updating, refused writes, and soft deletion.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Encore.Exception;
using Encore.ReportTemplateManagement.Contract.DataContainers;
using Encore.ReportTemplateManagement.Contract.Enumerations;
using Encore.ReportTemplateManagement.Contract.Factories;
using Encore.ReportTemplateManagement.Contract.Interfaces;
using Xunit;

// Each test sets the process-wide REPORT_TEMPLATES_DB, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Encore.ReportTemplateManagement.Tests
{
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Both arrays list the permissions in the order that ReadTemplates adds them, so they can
        /// be compared directly with Permissions.
        /// </summary>
        private static readonly TemplateAccess[] ReadCopy = { TemplateAccess.Read, TemplateAccess.Copy };
        private static readonly TemplateAccess[] ReadWriteCopy = { TemplateAccess.Read, TemplateAccess.Write, TemplateAccess.Copy };
        /// <summary>
        /// Each test gets its own instance, and so its own folder and a freshly seeded database.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        public ServiceTests()
        {
            // With pooling off, each connection closes its file on disposal, which lets Dispose
            // delete the folder.
            Environment.SetEnvironmentVariable("REPORT_TEMPLATES_DB", "Data Source=" + Path.Combine(_folder, "templates.db") + ";Pooling=False");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("REPORT_TEMPLATES_DB", null);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The service keeps no user of its own. Each call reads Thread.CurrentPrincipal again, so
        /// a later SignIn also changes who earlier services act for.
        /// </summary>
        private static IReportTemplateManagement SignIn(int user, int company, int office, params string[] roles)
        {
            var claims = new[] { new Claim(ClaimTypes.NameIdentifier, user.ToString()), new Claim("CompanyID", company.ToString()), new Claim("OfficeID", office.ToString()) };
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(claims.Concat(roles.Select(r => new Claim(ClaimTypes.Role, r))), "Test"));
            return ReportTemplateManagementFactory.GetObject<IReportTemplateManagement>();
        }

        private static ReportTemplateDC Save(IReportTemplateManagement service, ReportTemplateType type, params ReportElement[] elements)
        {
            var template = new ReportTemplateDC { TemplateName = type + " template", TemplateType = type };
            // Each element's Order is its index, and every element goes in the Detail section.
            template.ReportComponents.AddRange(elements.Select((e, i) => new ReportComponentDC { Component = e, SectionType = ReportSectionType.Detail, Order = i }));
            Assert.True(service.SaveTemplate(template));
            return template;
        }

        [Fact]
        public void RolesGiveTheTemplateTypesAndDetails()
        {
            var service = SignIn(1, 1, 10, "User", "Details", "Company");

            // The types come back in enum order, Company before User, whatever the order of the
            // roles.
            Assert.Equal(new[] { ReportTemplateType.Company, ReportTemplateType.User }, service.GetUserTemplateTypeAccess());
            Assert.True(service.UserHasAccessToDetails());
            Assert.False(SignIn(1, 1, 10, "User").UserHasAccessToDetails());
        }

        [Fact]
        public void MembersOnTheCurrentUserNeedASignedInUser()
        {
            var service = SignIn(1, 1, 10, "User");
            // The principal is cleared after the service exists, and both calls below throw when
            // they build their SessionUser.
            Thread.CurrentPrincipal = null;

            Assert.Throws<EncoreNetException>(() => service.GetCurrentUserTemplates());
            Assert.Throws<EncoreNetException>(() => service.SaveTemplate(new ReportTemplateDC { TemplateName = "x", TemplateType = ReportTemplateType.User }));
        }

        [Fact]
        public void ANewUserSeesTheSystemTemplatesTranslated()
        {
            var templates = SignIn(1, 1, 10, "User").GetCurrentUserTemplates();

            // A new database holds six System templates, which are in scope for everyone. Without
            // a System role the user may only read and copy them.
            Assert.Equal(new int?[] { 1, 2, 3, 4, 5, 6 }, templates.Select(t => t.TemplateID));
            Assert.Equal("Summary Report", templates[0].TemplateName);
            Assert.All(templates, t => Assert.Equal(ReadCopy, t.Permissions));
        }

        [Fact]
        public void TemplateByIDIsNullForAnUnknownID()
        {
            var service = SignIn(1, 1, 10, "User");

            Assert.Equal("SystemDetailedReport", service.GetTemplateByID(2).RawTemplateName);
            Assert.Null(service.GetTemplateByID(99));
        }

        [Fact]
        public void AllReportComponentsIsTheCatalogue()
        {
            var components = SignIn(1, 1, 10, "User").GetAllReportComponents();

            // The catalogue lists every element in enum order. Indexing it by an element's int
            // value below relies on those values running from zero without gaps.
            Assert.Equal(Enum.GetValues<ReportElement>(), components.Select(c => c.Component));
            Assert.Equal("Hours of Use", components[0].TranslatedComponentName);
            var oximetry = components[(int)ReportElement.Oximetry];
            Assert.True(oximetry.DateSupported && oximetry.Type == ReportComponentType.Daily && oximetry.SectionType == ReportSectionType.Detail);
            Assert.Equal((ReportComponentType.Internal, ReportSectionType.Header), (components[(int)ReportElement.Header].Type, components[(int)ReportElement.Header].SectionType));
            Assert.Equal((ReportComponentType.Internal, ReportSectionType.Footer), (components[(int)ReportElement.GenericReportFooter].Type, components[(int)ReportElement.GenericReportFooter].SectionType));
        }

        [Fact]
        public void ComponentsSplitIntoHeaderDetailAndFooterInOrder()
        {
            var service = SignIn(1, 1, 10, "User");
            var template = new ReportTemplateDC { TemplateName = "Mine", TemplateType = ReportTemplateType.User };
            // The components are added out of order, with Order values 9, 5, 0 and 2. They must
            // come back sorted as 0, 2, 5 and 9 and split by section.
            template.ReportComponents.Add(new ReportComponentDC { Component = ReportElement.GenericReportFooter, SectionType = ReportSectionType.Footer, Order = 9 });
            template.ReportComponents.Add(new ReportComponentDC { Component = ReportElement.Leak, SectionType = ReportSectionType.Detail, Order = 5 });
            template.ReportComponents.Add(new ReportComponentDC { Component = ReportElement.Header, SectionType = ReportSectionType.Header, Order = 0 });
            template.ReportComponents.Add(new ReportComponentDC { Component = ReportElement.Oximetry, SectionType = ReportSectionType.Detail, Order = 2 });
            service.SaveTemplate(template);

            var stored = service.GetTemplateByID(template.TemplateID.Value);

            Assert.Equal(new[] { 0, 2, 5, 9 }, service.GetTemplateComponents(template.TemplateID.Value).Select(c => c.Order));
            Assert.Equal(new[] { ReportElement.Header }, stored.HeaderComponents.Select(c => c.Component));
            Assert.Equal(new[] { ReportElement.Oximetry, ReportElement.Leak }, stored.DetailComponents.Select(c => c.Component));
            Assert.Equal(new[] { ReportElement.GenericReportFooter }, stored.FooterComponents.Select(c => c.Component));
            // DateSupported was never set before saving, so the true here comes from the catalogue
            // join.
            Assert.True(stored.DetailComponents[0].DateSupported);
            Assert.Equal("Leak", stored.DetailComponents[1].TranslatedComponentName);
        }

        [Fact]
        public void CloneLeavesOutInternalComponentsAndNeedsAnID()
        {
            var copy = (ReportTemplateDC)SignIn(1, 1, 10, "User").GetTemplateByID(1).Clone();

            Assert.Null(copy.TemplateID);
            // Template 1's Internal header and footer components are left out of the clone, and
            // only its other components remain.
            Assert.Equal(new[] { ReportElement.ComplianceSummary, ReportElement.HoursOfUse, ReportElement.ModeSummary, ReportElement.AHI, ReportElement.Leak }, copy.ReportComponents.Select(c => c.Component));
            // A template without an ID cannot be cloned.
            Assert.Throws<EncoreNetException>(() => new ReportTemplateDC().Clone());
        }

        [Fact]
        public void SaveInsertsANewTemplateThenUpdatesIt()
        {
            var service = SignIn(7, 1, 10, "User");
            var template = Save(service, ReportTemplateType.User, ReportElement.AHI);
            // The scope columns come from the signed-in user: company 1, office 10 and creator 7.
            Assert.Equal((1, 10, 7), (template.CompanyID, template.OfficeID, template.CreatedBy));

            template.TemplateName = "Renamed";
            template.ReportComponents[0].Component = ReportElement.Leak;
            Assert.True(service.SaveTemplate(template));

            var stored = service.GetTemplateByID(template.TemplateID.Value);
            Assert.Equal(("Renamed", ReportTemplateType.User, 7), (stored.TemplateName, stored.TemplateType, stored.CreatedBy.Value));
            Assert.Equal(new[] { ReportElement.Leak }, stored.ReportComponents.Select(c => c.Component));
            // Six System templates plus the one saved show that the second save updated the row
            // rather than inserting another.
            Assert.Equal(7, service.GetCurrentUserTemplates().Count);
        }

        [Fact]
        public void ScopeAndWriteFollowTheTemplateType()
        {
            var owner = SignIn(1, 1, 10, "Company", "Office", "User");
            var ids = new[] { ReportTemplateType.Company, ReportTemplateType.Office, ReportTemplateType.User }.Select(t => Save(owner, t).TemplateID.Value).ToArray();

            // This user shares company 1 and office 10 with the owner and holds the Company and
            // System roles, but not Office.
            var colleague = SignIn(2, 1, 10, "Company", "System");
            Assert.Equal(ReadWriteCopy, colleague.GetTemplateByID(1).Permissions);
            Assert.Equal(ReadWriteCopy, colleague.GetTemplateByID(ids[0]).Permissions);
            // The Office template is in scope through office 10, but without the Office role the
            // user gets no Write.
            Assert.Equal(ReadCopy, colleague.GetTemplateByID(ids[1]).Permissions);
            // The owner's User template is out of scope, yet GetTemplateByID still returns it,
            // with an empty permission list.
            Assert.Empty(colleague.GetTemplateByID(ids[2]).Permissions);
            // Six System templates plus the Company and Office ones give eight. The owner's User
            // template is left out.
            Assert.Equal(8, colleague.GetCurrentUserTemplates().Count);
            Assert.Equal(7, colleague.GetTemplatesAccessibleToEntireCompany().Count);

            var otherOffice = SignIn(3, 1, 20, "Office");
            Assert.Empty(otherOffice.GetTemplateByID(ids[1]).Permissions);
            // The Company template is still in scope through company 1, but an Office role alone
            // grants no Write.
            Assert.Equal(ReadCopy, otherOffice.GetTemplateByID(ids[0]).Permissions);

            var otherCompany = SignIn(4, 2, 10, "Company");
            Assert.Empty(otherCompany.GetTemplateByID(ids[0]).Permissions);
            // Company 2 sees only the six System templates.
            Assert.Equal(6, otherCompany.GetTemplatesAccessibleToEntireCompany().Count);
        }

        [Fact]
        public void SaveIsRefusedWithoutTheRightToWrite()
        {
            var owner = SignIn(1, 1, 10, "User");
            var mine = Save(owner, ReportTemplateType.User, ReportElement.AHI);
            var company = new ReportTemplateDC { TemplateName = "Company", TemplateType = ReportTemplateType.Company };
            // Without the Company role the save is refused before the database is touched, so no
            // ID is assigned.
            Assert.False(owner.SaveTemplate(company));
            Assert.Null(company.TemplateID);

            var other = SignIn(2, 1, 10, "User");
            mine.TemplateName = "Taken";
            // MayWrite reloads the stored User template, which user 1 created, so user 2 has no
            // Write and the rename is refused.
            Assert.False(other.SaveTemplate(mine));

            Assert.Equal(7, SignIn(1, 1, 10, "User").GetCurrentUserTemplates().Count);
            Assert.Equal("User template", owner.GetTemplateByID(mine.TemplateID.Value).TemplateName);
        }

        [Fact]
        public void DeleteMarksTheTemplateWhenTheUserMayWriteIt()
        {
            var owner = SignIn(1, 1, 10, "Company");
            var template = Save(owner, ReportTemplateType.Company);

            // User 2 is in scope for the Company template but lacks the Company role, so the
            // delete is refused and the object stays unmarked.
            Assert.False(SignIn(2, 1, 10, "User").DeleteTemplate(template));
            Assert.False(template.Deleted);

            // Signing in again restores user 1 as the principal that the next calls read.
            owner = SignIn(1, 1, 10, "Company");
            Assert.True(owner.DeleteTemplate(template));
            Assert.True(template.Deleted);
            Assert.DoesNotContain(owner.GetCurrentUserTemplates(), t => t.TemplateID == template.TemplateID);
            Assert.DoesNotContain(owner.GetTemplatesAccessibleToEntireCompany(), t => t.TemplateID == template.TemplateID);
            // A deleted template stays readable by its ID, with its flag set.
            Assert.True(owner.GetTemplateByID(template.TemplateID.Value).Deleted);
        }
    }
}
