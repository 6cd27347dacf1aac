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
