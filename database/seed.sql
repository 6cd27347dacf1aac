-- Seed data the jobs need: an entity, a plant, a user to sign in with (added with the sign-in module).

-- Stores and maintenance (M5): a machine, the reasons a breakdown entry picks from, a department and the material issue series.
INSERT IGNORE INTO Equipment (EquipmentId, EquipmentCode, EquipmentName, EquipmentType, DepartmentCode, SysDepartmentId, IsInActive, EntityId, PlantId)
VALUES ('6f1c2a3e-0000-4000-8000-000000000001', 'M-001', 'CNC Lathe 1', 'Machine', 'MS', NULL, 0, 1, 1);
INSERT IGNORE INTO MaintenanceReason (ReasonID, Reason, IsDeleted) VALUES (1, 'Electrical fault', 0), (2, 'Mechanical fault', 0);
INSERT IGNORE INTO BreakReason (BreakReasonId, BreakReason) VALUES (1, 'Tea break'), (2, 'Lunch break');
INSERT IGNORE INTO Department (DepartmentId, DepartmentName, DepartmentCode) VALUES (1, 'Stores', 'ST');
INSERT IGNORE INTO Series (SeriesId, SeriesName, Module, IsSalesReturn, EntityId) VALUES (1, 'MI', 'Material Issue', 0, 1);
