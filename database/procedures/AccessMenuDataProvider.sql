DELIMITER //

DROP PROCEDURE IF EXISTS Fetch_Access_Menu //
CREATE PROCEDURE Fetch_Access_Menu(IN UserId BIGINT)
BEGIN
    SELECT m.MenuId, m.ParentId, m.Name, m.Text, m.IsWeb, IFNULL(a.CanView, 0) AS CanView, IFNULL(a.CanAdd, 0) AS CanAdd,
           IFNULL(a.CanEdit, 0) AS CanEdit, IFNULL(a.CanDelete, 0) AS CanDelete, IFNULL(a.CanPrint, 0) AS CanPrint
    FROM MenuMaster m LEFT JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId
    ORDER BY m.ParentId, m.SrNo;
END //

DROP PROCEDURE IF EXISTS GetFormRight //
CREATE PROCEDURE GetFormRight(IN RightType VARCHAR(20), IN FormName VARCHAR(200), IN UserType VARCHAR(50), IN UserId BIGINT, IN Id VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId
    WHERE m.Name = FormName AND (Id IS NULL OR m.ID = Id)
      AND CASE RightType WHEN 'View' THEN a.CanView WHEN 'Add' THEN a.CanAdd WHEN 'Edit' THEN a.CanEdit
                         WHEN 'Delete' THEN a.CanDelete WHEN 'Print' THEN a.CanPrint ELSE 0 END = 1;
END //

DROP PROCEDURE IF EXISTS GetFormAllRight //
CREATE PROCEDURE GetFormAllRight(IN FormName VARCHAR(200), IN UserType VARCHAR(50), IN UserId BIGINT, IN Id VARCHAR(100))
BEGIN
    SELECT m.MenuId, m.Name, a.CanView, a.CanAdd, a.CanEdit, a.CanDelete, a.CanPrint
    FROM MenuMaster m JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserId
    WHERE m.Name = FormName AND (Id IS NULL OR m.ID = Id);
END //

DROP PROCEDURE IF EXISTS Insert_Access_Page_Menu //
CREATE PROCEDURE Insert_Access_Page_Menu(IN UserId INT, IN MenuId BIGINT, IN CanView TINYINT, IN CanAdd TINYINT, IN CanEdit TINYINT,
    IN CanDelete TINYINT, IN CanPrint TINYINT)
BEGIN
    INSERT INTO UserMenuAccess (UserId, MenuId, CanView, CanAdd, CanEdit, CanDelete, CanPrint)
    VALUES (UserId, MenuId, CanView, CanAdd, CanEdit, CanDelete, CanPrint)
    ON DUPLICATE KEY UPDATE CanView = VALUES(CanView), CanAdd = VALUES(CanAdd), CanEdit = VALUES(CanEdit),
        CanDelete = VALUES(CanDelete), CanPrint = VALUES(CanPrint);
END //

DROP PROCEDURE IF EXISTS GetPlantData //
CREATE PROCEDURE GetPlantData(IN EntityId INT, IN UserId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT p.PlantId, p.PlantName, IF(m.UserId IS NULL, 0, 1) AS IsMapped
    FROM PlantMaster p LEFT JOIN UserPlantMapping m ON m.PlantId = p.PlantId AND m.UserId = UserId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.PlantName;
END //

DELIMITER ;
