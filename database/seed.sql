-- Seed data the jobs need: an entity, a plant, a user to sign in with (added with the sign-in module).
INSERT IGNORE INTO CompanyMaster (EntityId, NameOfOrganization, CompanyCode) VALUES (1, 'synoNor Foundry', 'SYN');
INSERT IGNORE INTO PlantMaster (PlantId, PlantName, EntityId) VALUES (1, 'Main Plant', 1);
INSERT IGNORE INTO UserTypeMaster (UserTypeId, UserType) VALUES (1, 'Admin');
-- The administrator signs in as admin / admin in entity 1; passwords are stored as their MD5 hash, as the callers send them.
INSERT IGNORE INTO UserMaster (UserId, UserName, Password, UserType, EntityId, CreatedBy, CreatedOn) VALUES (1, 'admin', MD5('admin'), 1, 1, 0, NOW());
INSERT IGNORE INTO UserPlantMapping (UserId, PlantId) VALUES (1, 1);
