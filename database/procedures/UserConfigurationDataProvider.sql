DELIMITER //

DROP PROCEDURE IF EXISTS SuperAdminPasswordCheck //
CREATE PROCEDURE SuperAdminPasswordCheck(IN Password VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM UserMaster u JOIN UserTypeMaster t ON t.UserTypeId = u.UserType
    WHERE t.UserType = 'SuperAdmin' AND u.Password = MD5(Password) AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Fetch_ConfigForEdit //
CREATE PROCEDURE Fetch_ConfigForEdit()
BEGIN
    SELECT c.ConfigId, c.EntityId, c.ConfigGroup, c.ConfigName, c.ConfigValue FROM ConfigurationSetting c ORDER BY c.EntityId, c.ConfigName;
END //

DROP PROCEDURE IF EXISTS UpdateConfig //
CREATE PROCEDURE UpdateConfig(IN ConfigId INT, IN ConfigValue VARCHAR(500))
BEGIN
    UPDATE ConfigurationSetting c SET c.ConfigValue = ConfigValue WHERE c.ConfigId = ConfigId;
END //

DROP PROCEDURE IF EXISTS Check_Id_Exists //
CREATE PROCEDURE Check_Id_Exists(IN ConfigId INT)
BEGIN
    SELECT COUNT(*) FROM ConfigurationSetting c WHERE c.ConfigId = ConfigId;
END //

DELIMITER ;
