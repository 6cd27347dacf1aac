DELIMITER //

DROP PROCEDURE IF EXISTS GetHeaderFooterImage //
CREATE PROCEDURE GetHeaderFooterImage(IN ImageType VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT i.ImageData FROM CompanyImage i WHERE i.ImageType = ImageType AND i.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetCompanyImage //
CREATE PROCEDURE GetCompanyImage(IN EntityId BIGINT)
BEGIN
    SELECT ci.EntityId, ci.ImageType, ci.ImageData, ci.FileName FROM CompanyImage ci WHERE ci.EntityId = EntityId;
END //

-- ImageDataProvider: the lookups of the purchase pages.

DROP PROCEDURE IF EXISTS GetPageSetting //
CREATE PROCEDURE GetPageSetting(IN Name VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT s.Name, s.PageSize, s.Orientation, s.MarginTop, s.MarginBottom FROM PageSetting s WHERE s.Name = Name AND s.EntityId = EntityId;
END //

DELIMITER ;
