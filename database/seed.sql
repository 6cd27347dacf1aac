-- Seed data the jobs need: an entity, a plant, a user to sign in with (added with the sign-in module).
INSERT IGNORE INTO ApplicationConfiguration (ConfigId) VALUES (1);
INSERT IGNORE INTO PageConfiguration (EntityId) VALUES (1);
INSERT IGNORE INTO ServerConfiguration (ServerConfigurationId, ServerPath) VALUES (1, 'App_Data');
INSERT IGNORE INTO CurrencyMaster (CurrencyID, Currency, Symbol, IsDefault) VALUES (1, 'Indian Rupee', 'INR', 1), (2, 'US Dollar', 'USD', 0);
INSERT IGNORE INTO UQCMaster (Id, UQC, UQCDisplayName) VALUES (1, 'NOS', 'NOS-NUMBERS'), (2, 'KGS', 'KGS-KILOGRAMS');
INSERT IGNORE INTO CompanyMaster (EntityId, NameOfOrganization, CompanyCode) VALUES (1, 'synoNor Foundry', 'SYN');
INSERT IGNORE INTO PlantMaster (PlantId, PlantName, EntityId) VALUES (1, 'Main Plant', 1);
INSERT IGNORE INTO UserTypeMaster (UserTypeId, UserType) VALUES (1, 'Admin');
-- The administrator signs in as admin / admin in entity 1; passwords are stored as their MD5 hash, as the callers send them.
INSERT IGNORE INTO UserMaster (UserId, UserName, Password, UserType, EntityId, CreatedBy, CreatedOn) VALUES (1, 'admin', MD5('admin'), 1, 1, 0, NOW());
INSERT IGNORE INTO UserPlantMapping (UserId, PlantId) VALUES (1, 1);

-- Stores and maintenance: a machine, the reasons a breakdown entry picks from and the material issue series.
INSERT IGNORE INTO Equipment (EquipmentId, EquipmentCode, EquipmentName, EquipmentType, DepartmentCode, SysDepartmentId, IsInActive, EntityId, PlantId)
VALUES ('6f1c2a3e-0000-4000-8000-000000000001', 'M-001', 'CNC Lathe 1', 'Machine', 'MS', NULL, 0, 1, 1);
INSERT INTO ReasonMaster (ReasonName, ReasonType, EntityId)
SELECT x.ReasonName, x.ReasonType, 1 FROM (SELECT 'Electrical fault' AS ReasonName, 'Maintenance' AS ReasonType UNION ALL SELECT 'Mechanical fault', 'Maintenance'
    UNION ALL SELECT 'Tea break', 'Break' UNION ALL SELECT 'Lunch break', 'Break') x
WHERE NOT EXISTS (SELECT 1 FROM ReasonMaster r WHERE r.ReasonName = x.ReasonName AND r.ReasonType = x.ReasonType);
INSERT IGNORE INTO Series (SeriesId, SeriesName, Module, IsSalesReturn, EntityId) VALUES (1, 'MI', 'Material Issue', 0, 1);

-- Planning, molding and cores: a sand type, a mold type and box, and a core with its core box, which no screen creates.
INSERT IGNORE INTO SandTypeMaster (SandTypeId, SandTypeName, Density, ConsumptionPerMold, EntityId) VALUES (1, 'Green sand', 1.6, 45, 1);
INSERT IGNORE INTO MoldTypeMaster (MoldTypeId, MoldTypeName, EntityId) VALUES ('7a000000-0000-4000-8000-000000000001', 'Green sand mold', 1);
INSERT IGNORE INTO MoldBoxMaster (MoldBoxId, MoldBoxName, Length, Width, Height, EntityId)
VALUES ('7b000000-0000-4000-8000-000000000001', 'Box 600x500x200', 600, 500, 200, 1);
INSERT IGNORE INTO CoreMaster (CoreId, CoreName, CoreCode, NoOfCorePerCasting, CoreWeight, SandTypeId, EntityId, PlantId)
VALUES ('7c000000-0000-4000-8000-000000000001', 'Core 1', 'C-001', 1, 1.5, 1, 1, 1);
INSERT IGNORE INTO CoreBoxMaster (CoreBoxId, CoreBoxName, CoreId, Cavity, ApxWt, EntityId, PlantId)
VALUES ('7d000000-0000-4000-8000-000000000001', 'Core box 1', '7c000000-0000-4000-8000-000000000001', 2, 1.5, 1, 1);
-- Customers and suppliers: the plant code and the GRN series the supplier GRN import needs.
UPDATE PlantMaster p SET p.PlantCode = 'MP' WHERE p.PlantId = 1 AND p.PlantCode IS NULL;
INSERT INTO Series (SeriesName, Module, IsSalesReturn, EntityId)
SELECT 'GRN', 'GRN', 0, 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Series s WHERE s.Module = 'GRN' AND s.EntityId = 1);

-- Machine shop, job work and foundry returns: the kinds of foundry return.
INSERT IGNORE INTO RRTypeMaster (RRTypeId, RRTypeName) VALUES (1, 'Runner Riser'), (2, 'Rejected Casting');
-- Default labels the purchase exports print (bill booking charges, RFQ footer and item parameter).
INSERT IGNORE INTO CustomLabel (LabelId, PageName, LabelKey, LabelText, EntityId) VALUES
    (4001, 'Taxation', 'PFCharge', 'P & F Charges', 0), (4002, 'Taxation', 'Excise', 'Excise', 0), (4003, 'Taxation', 'EduCess', 'Edu Cess', 0),
    (4004, 'Taxation', 'HighEduCess', 'Higher Edu Cess', 0), (4005, 'Taxation', 'LoadingorCarting', 'Loading / Carting', 0), (4006, 'Taxation', 'VATorCST', 'VAT / CST', 0),
    (4007, 'Taxation', 'AdditionalVAT', 'Additional VAT', 0), (4008, 'Purchase', 'FooterTextSubjectTo', 'Subject to local jurisdiction', 0), (4009, 'Purchase', 'ItemParameter', 'Item Parameter', 0);
-- A desktop and a web menu, each with one page, all open to the administrator.
INSERT IGNORE INTO MenuMaster (MenuId, ParentId, Name, Text, SrNo, IsWeb) VALUES (1, 0, 'Masters', 'Masters', 1, 0), (2, 1, 'CompanyMaster', 'Company Master', 1, 0),
    (3, 0, 'Reports', 'Reports', 2, 1), (4, 3, 'DispatchReport', 'Dispatch Report', 1, 1);
INSERT IGNORE INTO UserMenuAccess (UserId, MenuId, CanView, CanAdd, CanEdit, CanDelete, CanPrint) VALUES (1, 1, 1, 1, 1, 1, 1), (1, 2, 1, 1, 1, 1, 1),
    (1, 3, 1, 1, 1, 1, 1), (1, 4, 1, 1, 1, 1, 1);
-- The colours a foundry return item is marked with.
INSERT IGNORE INTO ColorCode (ColorCodeId, ColorName, ColorCode) VALUES (1, 'Red', '#FF0000'), (2, 'Green', '#008000'), (3, 'Blue', '#0000FF'), (4, 'Yellow', '#FFFF00');
-- Tenant 'synonor' (X-Tenant-Id) is this database, settings encrypted as in config/SQLConnector.xml.
INSERT IGNORE INTO ClientMaster (ClientCode, ServerName, DatabaseName, Username, Password) VALUES ('synonor', 'kBqAEp8hmTq0S2Ae5m2qXA==', 'SyC95UzYYKE=', 'SyC95UzYYKE=', 'SyC95UzYYKE=');
-- Default labels the purchase order export prints (reports).
INSERT IGNORE INTO CustomLabel (LabelId, PageName, LabelKey, LabelText, EntityId) VALUES
    (10001, 'Purchase', 'TaxNo1', 'GSTIN', 0), (10002, 'Purchase', 'TaxNo2', 'PAN', 0), (10003, 'Purchase', 'TaxNo3', 'CIN', 0), (10004, 'Purchase', 'TaxNo4', 'IEC', 0),
    (10005, 'Purchase', 'CompanyTaxNo1', 'GSTIN', 0), (10006, 'Purchase', 'CompanyTaxNo2', 'PAN', 0), (10007, 'Purchase', 'CompanyTaxNo3', 'CIN', 0), (10008, 'Purchase', 'CompanyTaxNo4', 'IEC', 0),
    (10009, 'Purchase', 'CompanyTaxNo5', 'MSME', 0), (10010, 'Purchase', 'POTaxesAndDuty', 'Taxes and duties', 0), (10011, 'Purchase', 'PredefinedText', '', 0), (10012, 'Purchase', 'FooterTerms', '', 0),
    (10013, 'Purchase', 'RoundOff', 'Round off', 0), (10014, 'Purchase', 'SubTotalText', 'Sub total', 0), (10015, 'Purchase', 'GrandTotalText', 'Grand total', 0),
    (10016, 'Purchase', 'TotalAmountinWord', 'Amount in words', 0), (10017, 'Purchase', 'InvoiceDiscount', 'Discount', 0);
-- The microstructure parameters a melting log sheet prints (ElementMaster type S).
INSERT INTO ElementMaster (ElementName, ElementType, Seq)
SELECT x.ElementName, 'S', x.Seq FROM (SELECT 'Graphite Form' AS ElementName, 1 AS Seq UNION ALL SELECT 'Graphite Size', 2 UNION ALL SELECT 'Graphite Distribution', 3
    UNION ALL SELECT 'Nodularity', 4 UNION ALL SELECT 'Nodule Count', 5 UNION ALL SELECT 'Pearlite', 6 UNION ALL SELECT 'Ferrite', 7 UNION ALL SELECT 'Carbide', 8
    UNION ALL SELECT 'Matrix', 9 UNION ALL SELECT 'Porosity', 10) x
WHERE NOT EXISTS (SELECT 1 FROM ElementMaster e WHERE e.ElementName = x.ElementName AND e.ElementType = 'S');
