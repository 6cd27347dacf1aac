DELIMITER //

DROP PROCEDURE IF EXISTS GetHeaderFooterImage //
CREATE PROCEDURE GetHeaderFooterImage(IN ImageType VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT i.ImageData FROM CompanyImage i WHERE i.ImageType = ImageType AND i.EntityId = EntityId;
END //

DELIMITER ;
