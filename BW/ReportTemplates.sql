-- The report templates' schema and seed data, run by ReportTemplateManagementBW when the database has no
-- tables yet. Elements, types and sections are the values of ReportElement, ReportComponentType and
-- ReportSectionType.

-- Every possible component.
CREATE TABLE ReportComponent (
    Element INTEGER PRIMARY KEY,
    Type INTEGER NOT NULL,
    Section INTEGER NOT NULL,
    DateSupported INTEGER NOT NULL,
    SortOrder INTEGER NOT NULL
);

-- Name is the raw name, which may be a resource key; Type is a ReportTemplateType value.
CREATE TABLE ReportTemplate (
    TemplateID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL,
    Type INTEGER NOT NULL,
    CompanyID INTEGER,
    OfficeID INTEGER,
    CreatedBy INTEGER,
    Deleted INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE ReportTemplateComponent (
    TemplateID INTEGER NOT NULL REFERENCES ReportTemplate (TemplateID),
    Element INTEGER NOT NULL REFERENCES ReportComponent (Element),
    Type INTEGER NOT NULL,
    Section INTEGER NOT NULL,
    SortOrder INTEGER NOT NULL
);

INSERT INTO ReportComponent (Element, Type, Section, DateSupported, SortOrder) VALUES
    (0, 0, 1, 0, 0), -- HoursOfUse
    (1, 0, 1, 0, 1), -- Histogram
    (2, 0, 1, 0, 2), -- ModeSummary
    (3, 0, 1, 0, 3), -- ComplianceSummary
    (4, 0, 1, 0, 4), -- DeviceRxSettings
    (5, 0, 1, 0, 5), -- PressureGraph
    (6, 0, 1, 0, 6), -- PatternsOfUse
    (7, 0, 1, 0, 7), -- AHI
    (8, 0, 1, 0, 8), -- ClearAndObstructedAirwayIndicies
    (9, 0, 1, 0, 9), -- DeviceHumidificationSettings
    (10, 0, 1, 0, 10), -- FlowLimitationAndVibratorySnoreIndices
    (11, 0, 1, 0, 11), -- HypopneaAndRERAIndices
    (12, 0, 1, 0, 12), -- Leak
    (13, 0, 1, 0, 13), -- PatientBreaths
    (14, 0, 1, 0, 14), -- PeakFlow
    (15, 0, 1, 0, 15), -- PercentOfNightInLargeLeak
    (16, 0, 1, 0, 16), -- PercentOfNightInPeriodicBreathing
    (17, 0, 1, 0, 17), -- PressureSupport
    (18, 0, 1, 0, 18), -- VibratorySnoreIndex
    (19, 1, 1, 1, 19), -- ApneaEventFlags
    (20, 1, 1, 1, 20), -- SleepTherapyFlags
    (21, 1, 1, 1, 21), -- Oximetry
    (22, 0, 1, 0, 22), -- TidalVolumeAndMinuteVentilation
    (23, 0, 1, 0, 23), -- VentilatorAlarms
    (24, 0, 1, 0, 24), -- VentilatorStats
    (25, 0, 1, 0, 25), -- PageBreak
    (26, 0, 1, 0, 26), -- Pareto
    (27, 0, 1, 0, 27), -- PatientAHI
    (28, 0, 1, 0, 28), -- PatientHOU
    (29, 0, 1, 0, 29), -- PatientMaskFit
    (30, 2, 0, 0, 30), -- PatientHeader
    (31, 2, 0, 0, 31), -- Header
    (32, 2, 1, 0, 32), -- QRCode
    (33, 2, 2, 0, 33), -- PatientReportFooter
    (34, 2, 2, 0, 34), -- GenericReportFooter
    (35, 0, 1, 0, 35); -- VentComplianceSummary

-- The system templates, whose IDs are the TemplateTypes values.
INSERT INTO ReportTemplate (TemplateID, Name, Type) VALUES
    (1, 'SystemSummaryReport', 0),
    (2, 'SystemDetailedReport', 0),
    (3, 'SystemTrendReport', 0),
    (4, 'SystemPatientReport', 0),
    (5, 'SystemDetailedReportWithHistogramAndPareto', 0),
    (6, 'SystemSummaryReportWithHistogram', 0);

-- Each system template's components in their order: a header, the details, a footer.
WITH t (TemplateID, Element, SortOrder) AS (VALUES
    (1, 31, 0), (1, 3, 1), (1, 0, 2), (1, 2, 3), (1, 7, 4), (1, 12, 5), (1, 34, 6),
    (2, 31, 0), (2, 4, 1), (2, 19, 2), (2, 20, 3), (2, 5, 4), (2, 12, 5), (2, 34, 6),
    (3, 31, 0), (3, 6, 1), (3, 0, 2), (3, 7, 3), (3, 5, 4), (3, 34, 5),
    (4, 30, 0), (4, 28, 1), (4, 27, 2), (4, 29, 3), (4, 32, 4), (4, 33, 5),
    (5, 31, 0), (5, 19, 1), (5, 20, 2), (5, 1, 3), (5, 26, 4), (5, 34, 5),
    (6, 31, 0), (6, 3, 1), (6, 0, 2), (6, 1, 3), (6, 34, 4)
)
INSERT INTO ReportTemplateComponent (TemplateID, Element, Type, Section, SortOrder)
SELECT t.TemplateID, c.Element, c.Type, c.Section, t.SortOrder
FROM t JOIN ReportComponent c ON c.Element = t.Element;
