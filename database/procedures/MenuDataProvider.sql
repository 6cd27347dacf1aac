DELIMITER //

DROP PROCEDURE IF EXISTS GetMenus //
CREATE PROCEDURE GetMenus(IN UserId INT, IN UserType VARCHAR(50))
BEGIN
    SELECT m.MenuId, m.Name, m.Text, m.IfActive, m.SrNo, m.SubSrNo, m.MainSrNo, m.ID, m.OnClick, m.MenuURL, m.ProcessId, a.UserId, UserType AS UserType
    FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId AND a.CanView = 1
    WHERE m.ParentId = 0 AND m.IsWeb = 0 ORDER BY m.SrNo;
END //

DROP PROCEDURE IF EXISTS GetSubMenus //
CREATE PROCEDURE GetSubMenus(IN MenuId BIGINT, IN UserId INT, IN UserType VARCHAR(50))
BEGIN
    SELECT m.MenuId, m.Name, m.Text, m.IfActive, m.SrNo, m.SubSrNo, m.MainSrNo, m.ID, m.OnClick, m.MenuURL, m.ProcessId, a.UserId, UserType AS UserType
    FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId AND a.CanView = 1
    WHERE m.ParentId = MenuId AND m.IsWeb = 0 ORDER BY m.SrNo;
END //

DROP PROCEDURE IF EXISTS GetWebMenus //
CREATE PROCEDURE GetWebMenus(IN UserId INT, IN UserType VARCHAR(50))
BEGIN
    SELECT m.MenuId, m.Name, m.Text, m.IfActive, m.SrNo, m.SubSrNo, m.MainSrNo, m.ID, m.OnClick, m.MenuURL, m.ProcessId, a.UserId, UserType AS UserType
    FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId AND a.CanView = 1
    WHERE m.ParentId = 0 AND m.IsWeb = 1 ORDER BY m.SrNo;
END //

DROP PROCEDURE IF EXISTS GetWebSubMenus //
CREATE PROCEDURE GetWebSubMenus(IN UserId INT, IN UserType VARCHAR(50), IN MenuId BIGINT)
BEGIN
    SELECT m.MenuId, m.Name, m.Text, m.IfActive, m.SrNo, m.SubSrNo, m.MainSrNo, m.ID, m.OnClick, m.MenuURL, m.ProcessId, a.UserId, UserType AS UserType
    FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId AND a.CanView = 1
    WHERE m.ParentId = MenuId AND m.IsWeb = 1 ORDER BY m.SrNo;
END //

-- Production process: whether the menu's process is entered heat by heat.

DROP PROCEDURE IF EXISTS GetProcessHeatWise //
CREATE PROCEDURE GetProcessHeatWise(IN MenuId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT pc.ConfigValue AS ProcessHeatWiseOrNot
    FROM PageConfig pc
    WHERE pc.ConfigName = 'ProcessHeatWise' AND (pc.MenuId = MenuId OR pc.ProcessId = ProcessId)
    ORDER BY pc.MenuId = MenuId DESC LIMIT 1;
END //

DELIMITER ;
