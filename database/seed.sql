-- Seed data the jobs need: an entity, a plant, a user to sign in with (added with the sign-in module).
INSERT IGNORE INTO ApplicationConfiguration (ConfigId) VALUES (1);
INSERT IGNORE INTO PageConfiguration (EntityId) VALUES (1);
INSERT IGNORE INTO ServerConfiguration (ServerConfigurationId, ServerPath) VALUES (1, 'App_Data');
INSERT IGNORE INTO CurrencyMaster (CurrencyID, Currency, Symbol, IsDefault) VALUES (1, 'Indian Rupee', 'INR', 1), (2, 'US Dollar', 'USD', 0);
INSERT IGNORE INTO UQCMaster (Id, UQC, UQCDisplayName) VALUES (1, 'NOS', 'NOS-NUMBERS'), (2, 'KGS', 'KGS-KILOGRAMS');
