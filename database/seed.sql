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

-- Stores and maintenance (M5): a machine, the reasons a breakdown entry picks from, a department and the material issue series.
INSERT IGNORE INTO Equipment (EquipmentId, EquipmentCode, EquipmentName, EquipmentType, DepartmentCode, SysDepartmentId, IsInActive, EntityId, PlantId)
VALUES ('6f1c2a3e-0000-4000-8000-000000000001', 'M-001', 'CNC Lathe 1', 'Machine', 'MS', NULL, 0, 1, 1);
INSERT IGNORE INTO MaintenanceReason (ReasonID, Reason, IsDeleted) VALUES (1, 'Electrical fault', 0), (2, 'Mechanical fault', 0);
INSERT IGNORE INTO BreakReason (BreakReasonId, BreakReason) VALUES (1, 'Tea break'), (2, 'Lunch break');
INSERT IGNORE INTO Department (DepartmentId, DepartmentName, DepartmentCode) VALUES (1, 'Stores', 'ST');
INSERT IGNORE INTO Series (SeriesId, SeriesName, Module, IsSalesReturn, EntityId) VALUES (1, 'MI', 'Material Issue', 0, 1);

-- Customers and suppliers (M2): the plant code and the GRN series the supplier GRN import needs.
UPDATE PlantMaster p SET p.PlantCode = 'MP' WHERE p.PlantId = 1 AND p.PlantCode IS NULL;
INSERT INTO Series (SeriesName, Module, IsSalesReturn, EntityId)
SELECT 'GRN', 'GRN', 0, 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Series s WHERE s.Module = 'GRN' AND s.EntityId = 1);

-- Machine shop, job work and foundry returns (M11): the kinds of foundry return.
INSERT IGNORE INTO RRTypeMaster (RRTypeId, RRTypeName) VALUES (1, 'Runner Riser'), (2, 'Rejected Casting');
