-- ImageDataProvider (M4 part).
DELIMITER //

DROP PROCEDURE IF EXISTS GetPageSetting //
CREATE PROCEDURE GetPageSetting(IN Name VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT s.Name, s.PageSize, s.Orientation, s.MarginTop, s.MarginBottom FROM PageSetting s WHERE s.Name = Name AND s.EntityId = EntityId;
END //

DELIMITER ;
