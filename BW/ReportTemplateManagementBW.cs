/*
 * Keeps report templates and their ordered components in a SQLite database and decides what the
 * signed-in user may do with each one. Each call opens its own connection through Open, which
 * first runs the embedded ReportTemplates.sql script when the database has no tables. Template
 * reads go through ReadTemplates, which builds a SessionUser from the claims on
 * Thread.CurrentPrincipal and gives each row its permissions from the user's scope and roles.
 * SaveTemplate and DeleteTemplate both check MayWrite, which reloads the stored row, so the stored
 * type and scope decide write access rather than the caller's object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Encore.Exception;
using Encore.ReportTemplateManagement.Contract.DataContainers;
using Encore.ReportTemplateManagement.Contract.Enumerations;
using Encore.ReportTemplateManagement.Contract.Interfaces;
using Microsoft.Data.Sqlite;

namespace Encore.ReportTemplateManagement.BW
{
    /// <summary>
    /// Reads and saves the report templates in the SQLite database that the environment variable
    /// REPORT_TEMPLATES_DB names, for the user whom Thread.CurrentPrincipal signs in.
    /// </summary>
    public class ReportTemplateManagementBW : IReportTemplateManagement
    {
        /// <summary>
        /// The trailing space lets ReadTemplates append its WHERE clause directly, and the column
        /// order fixes the ordinals 0 to 6 that ReadTemplates reads.
        /// </summary>
        private const string SelectTemplates = "SELECT TemplateID, Name, Type, CompanyID, OfficeID, CreatedBy, Deleted FROM ReportTemplate ";

        /// <summary>
        /// Gets the report components associated with a template, in their order.
        /// </summary>
        public IList<ReportComponentDC> GetTemplateComponents(int templateId)
        {
            // A template's component row holds only element, type, section and order, so
            // DateSupported comes from the catalogue row joined on Element. The column order must
            // match the ordinals that ReadComponents reads.
            return ReadComponents("SELECT c.Element, c.Type, c.Section, r.DateSupported, c.SortOrder FROM ReportTemplateComponent c JOIN ReportComponent r ON r.Element = c.Element WHERE c.TemplateID = $id ORDER BY c.SortOrder", templateId);
        }

        /// <summary>
        /// Saves a template and its components, when the current user may write it.
        /// </summary>
        public bool SaveTemplate(ReportTemplateDC template)
        {
            // Creating the SessionUser throws EncoreNetException when no user ID claim is present,
            // so a save without a signed-in user fails before the database is opened.
            var user = new SessionUser();
            var type = template.TemplateType;
            // Two checks must pass: the user's roles must name the new type, and an existing
            // template's stored row must grant Write. Because && binds tighter than ||, MayWrite
            // runs only when the object already has an ID.
            if (!user.MaySave(type) || template.TemplateID != null && !MayWrite(template.TemplateID.Value))
            {
                return false;
            }
            var components = template.ReportComponents;
            // The type decides the scope columns and overwrites whatever the caller set: System
            // stores none, Company stores the company, Office adds the office, and User adds the
            // creator. For example, user 7 of company 1 and office 10 saving a User template gets
            // (1, 10, 7).
            template.CompanyID = type != ReportTemplateType.System ? user.CompanyID : null;
            template.OfficeID = type == ReportTemplateType.Office || type == ReportTemplateType.User ? user.OfficeID : null;
            template.CreatedBy = type == ReportTemplateType.User ? user.ID : null;
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                // The insert and the update share one parameter set. Null values are stored as SQL
                // NULL by Command.
                var values = new (string, object)[] { ("$id", template.TemplateID), ("$name", template.RawTemplateName), ("$type", (int)type), ("$company", template.CompanyID), ("$office", template.OfficeID), ("$createdBy", template.CreatedBy) };
                // For a new template, the insert and last_insert_rowid run in one command, and the
                // returned scalar becomes the ID. An existing template keeps its ID and is updated
                // below.
                var id = template.TemplateID ?? Convert.ToInt32(Execute(connection, "INSERT INTO ReportTemplate (Name, Type, CompanyID, OfficeID, CreatedBy) VALUES ($name, $type, $company, $office, $createdBy); SELECT last_insert_rowid()", values));
                if (template.TemplateID != null)
                {
                    Execute(connection, "UPDATE ReportTemplate SET Name = $name, Type = $type, CompanyID = $company, OfficeID = $office, CreatedBy = $createdBy WHERE TemplateID = $id", values);
                }
                // The components are replaced as a whole, so any component that the caller removed
                // does not survive a save. The stored order is each component's Order value, not
                // its list position.
                Execute(connection, "DELETE FROM ReportTemplateComponent WHERE TemplateID = $id", ("$id", id));
                foreach (var c in components)
                {
                    Execute(connection, "INSERT INTO ReportTemplateComponent (TemplateID, Element, Type, Section, SortOrder) VALUES ($id, $element, $type, $section, $order)",
                        ("$id", id), ("$element", (int)c.Component), ("$type", (int)c.Type), ("$section", (int)c.SectionType), ("$order", c.Order));
                }
                // Without this commit, disposing the transaction rolls back every step above.
                transaction.Commit();
                // The ID is copied back only after the commit, so a failed insert leaves a new
                // template's ID null.
                template.TemplateID = id;
            }
            return true;
        }

        /// <summary>
        /// Marks a template deleted, when the current user may write it; its rows stay for the
        /// reports that use it.
        /// </summary>
        public bool DeleteTemplate(ReportTemplateDC template)
        {
            // An unsaved template, or one whose stored row the user may not write, is refused
            // without touching the database.
            if (template.TemplateID == null || !MayWrite(template.TemplateID.Value))
            {
                return false;
            }
            using (var connection = Open())
            {
                // Only a flag is set: GetTemplateByID still returns the row, while both list
                // methods filter on Deleted = 0.
                Execute(connection, "UPDATE ReportTemplate SET Deleted = 1 WHERE TemplateID = $id", ("$id", template.TemplateID));
            }
            template.Deleted = true;
            return true;
        }

        /// <summary>
        /// Returns the template with this ID, a deleted one too, or null.
        /// </summary>
        public ReportTemplateDC GetTemplateByID(int templateId)
        {
            // A template outside the user's scope is still returned, but with no permissions; only
            // an unknown ID gives null.
            return ReadTemplates("WHERE TemplateID = $id", templateId).FirstOrDefault();
        }

        /// <summary>
        /// Gets the templates in the current user's scope that are not deleted.
        /// </summary>
        public IList<ReportTemplateDC> GetCurrentUserTemplates()
        {
            // ReadTemplates grants Read only to templates in the user's scope, so this filter
            // keeps exactly those.
            return ReadTemplates("WHERE Deleted = 0", null).Where(t => t.HasAccessTo(TemplateAccess.Read)).ToList();
        }

        /// <summary>
        /// Returns the catalogue of every possible report component.
        /// </summary>
        public IList<ReportComponentDC> GetAllReportComponents()
        {
            // The $id parameter is still bound, as DBNull, although this query does not use it.
            return ReadComponents("SELECT Element, Type, Section, DateSupported, SortOrder FROM ReportComponent ORDER BY SortOrder", null);
        }

        /// <summary>
        /// Returns the template types that the current user's roles name.
        /// </summary>
        public IList<ReportTemplateType> GetUserTemplateTypeAccess()
        {
            // The result follows the enum's declaration order, not the order of the roles. Roles
            // User and Company give Company before User.
            return Enum.GetValues<ReportTemplateType>().Where(new SessionUser().MaySave).ToList();
        }

        /// <summary>
        /// Returns true if the current user has the Details role.
        /// </summary>
        public bool UserHasAccessToDetails()
        {
            return new SessionUser().Principal.IsInRole("Details");
        }

        /// <summary>
        /// Returns the System templates and the Company templates of the current user's company
        /// that are not deleted.
        /// </summary>
        public IList<ReportTemplateDC> GetTemplatesAccessibleToEntireCompany()
        {
            // Company templates of other companies lack Read because they are out of scope, so
            // they drop out. The System templates remain.
            return ReadTemplates("WHERE Deleted = 0", null)
                .Where(t => (t.TemplateType == ReportTemplateType.System || t.TemplateType == ReportTemplateType.Company) && t.HasAccessTo(TemplateAccess.Read))
                .ToList();
        }

        /// <summary>
        /// An unknown ID makes the null-conditional result null, and comparing it with true turns
        /// that into false.
        /// </summary>
        private bool MayWrite(int templateId)
        {
            return GetTemplateByID(templateId)?.HasAccessTo(TemplateAccess.Write) == true;
        }

        private static List<ReportTemplateDC> ReadTemplates(string where, int? templateId)
        {
            // One SessionUser serves every row, so all rows are judged against the same claims.
            var user = new SessionUser();
            var templates = new List<ReportTemplateDC>();
            using (var connection = Open())
            using (var reader = Command(connection, SelectTemplates + where + " ORDER BY TemplateID", ("$id", templateId)).ExecuteReader())
            {
                while (reader.Read())
                {
                    var template = new ReportTemplateDC
                    {
                        TemplateID = reader.GetInt32(0),
                        TemplateName = reader.GetString(1),
                        TemplateType = (ReportTemplateType)reader.GetInt32(2),
                        CompanyID = NullableInt(reader, 3),
                        OfficeID = NullableInt(reader, 4),
                        CreatedBy = NullableInt(reader, 5),
                        Deleted = reader.GetBoolean(6)
                    };
                    // In scope means Read and Copy; Write is added only when the roles also name
                    // the template's type. An out-of-scope row keeps an empty Permissions list but
                    // is still returned. The Read, Write, Copy order is the order that callers
                    // see.
                    if (user.InScope(template))
                    {
                        template.Permissions.Add(TemplateAccess.Read);
                        if (user.MaySave(template.TemplateType))
                        {
                            template.Permissions.Add(TemplateAccess.Write);
                        }
                        template.Permissions.Add(TemplateAccess.Copy);
                    }
                    templates.Add(template);
                }
            }
            return templates;
        }

        private static int? NullableInt(SqliteDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? null : reader.GetInt32(ordinal);
        }

        private static IList<ReportComponentDC> ReadComponents(string sql, int? templateId)
        {
            // The converter registered for ReportElement turns each element into its display text
            // in CultureInfo.CurrentUICulture.
            var converter = TypeDescriptor.GetConverter(typeof(ReportElement));
            var components = new List<ReportComponentDC>();
            using (var connection = Open())
            using (var reader = Command(connection, sql, ("$id", templateId)).ExecuteReader())
            {
                while (reader.Read())
                {
                    // Both component queries select Element, Type, Section, DateSupported and
                    // SortOrder in this order, and the ordinals below depend on it.
                    var element = (ReportElement)reader.GetInt32(0);
                    components.Add(new ReportComponentDC
                    {
                        Component = element,
                        TranslatedComponentName = converter.ConvertToString(null, CultureInfo.CurrentUICulture, element),
                        Type = (ReportComponentType)reader.GetInt32(1),
                        SectionType = (ReportSectionType)reader.GetInt32(2),
                        DateSupported = reader.GetBoolean(3),
                        Order = reader.GetInt32(4)
                    });
                }
            }
            return components;
        }

        /// <summary>
        /// Opens the database, and creates its schema and seed data when it has no tables yet.
        /// </summary>
        private static SqliteConnection Open()
        {
            // When the variable is unset, a ReportTemplates.db file relative to the working
            // directory is used.
            var connection = new SqliteConnection(Environment.GetEnvironmentVariable("REPORT_TEMPLATES_DB") ?? "Data Source=ReportTemplates.db");
            connection.Open();
            // A database with no tables counts as new. A database that has at least one table is
            // not seeded again.
            if (Convert.ToInt64(Execute(connection, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'")) == 0)
            {
                // The whole script runs in one transaction, so a failure leaves no partial schema
                // and the next Open tries again.
                using (var transaction = connection.BeginTransaction())
                using (var reader = new StreamReader(typeof(ReportTemplateManagementBW).Assembly.GetManifestResourceStream("ReportTemplates.sql")))
                {
                    Execute(connection, reader.ReadToEnd());
                    transaction.Commit();
                }
            }
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, params (string Name, object Value)[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var parameter in parameters)
            {
                // A null value becomes DBNull.Value, which SQLite stores as NULL.
                command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);
            }
            return command;
        }

        private static object Execute(SqliteConnection connection, string sql, params (string Name, object Value)[] parameters)
        {
            using (var command = Command(connection, sql, parameters))
            {
                // Gives the first column of the first row that the SQL returns, or null when it
                // returns no rows.
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The signed-in user: the ClaimsPrincipal that the host sets on Thread.CurrentPrincipal.
        /// </summary>
        private class SessionUser
        {
            public SessionUser()
            {
                // Principal is null when Thread.CurrentPrincipal is not a ClaimsPrincipal. Claim
                // then yields null, so the next line throws.
                Principal = Thread.CurrentPrincipal as ClaimsPrincipal;
                ID = Claim(ClaimTypes.NameIdentifier) ?? throw new EncoreNetException("No user is signed in");
                // CompanyID and OfficeID stay null when their claims are missing; only the user ID
                // is required.
                CompanyID = Claim("CompanyID");
                OfficeID = Claim("OfficeID");
            }

            public ClaimsPrincipal Principal { get; }

            public int ID { get; }

            public int? CompanyID { get; }

            public int? OfficeID { get; }

            /// <summary>
            /// A user may save the template types that his roles name.
            /// </summary>
            public bool MaySave(ReportTemplateType type)
            {
                // The role must equal the enum member's name exactly, such as "Office" for
                // ReportTemplateType.Office.
                return Principal.IsInRole(type.ToString());
            }

            public bool InScope(ReportTemplateDC template)
            {
                switch (template.TemplateType)
                {
                    case ReportTemplateType.System:
                        return true;
                    case ReportTemplateType.Company:
                        return template.CompanyID == CompanyID;
                    case ReportTemplateType.Office:
                        return template.OfficeID == OfficeID;
                    default:
                        // User templates, and any type not listed above, are in scope only for the
                        // user who created them.
                        return template.CreatedBy == ID;
                }
            }

            private int? Claim(string type)
            {
                var value = Principal?.FindFirst(type)?.Value;
                // Claim values are parsed as invariant-culture integers, so a non-numeric value
                // throws FormatException.
                return value == null ? null : int.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
