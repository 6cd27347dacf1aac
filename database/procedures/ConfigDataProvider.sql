DELIMITER //

DROP PROCEDURE IF EXISTS GetPermitir //
CREATE PROCEDURE GetPermitir()
BEGIN
    SELECT p.PageName, p.Code, p.Permitir FROM PagePermitir p ORDER BY p.PageName;
END //

DROP PROCEDURE IF EXISTS GetPageConfig //
CREATE PROCEDURE GetPageConfig(IN EntityId BIGINT, IN ProcessId CHAR(36), IN MenuId BIGINT)
BEGIN
    SELECT c.ConfigName, c.ConfigValue FROM PageConfig c
    WHERE c.EntityId = EntityId AND c.MenuId = MenuId AND (c.ProcessId IS NULL OR c.ProcessId = ProcessId);
END //

DELIMITER ;
