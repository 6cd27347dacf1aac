DELIMITER //

DROP PROCEDURE IF EXISTS GetHeaderFooterImage //
CREATE PROCEDURE GetHeaderFooterImage(IN ImageType VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT ci.Image FROM CompanyImage ci WHERE ci.EntityId = EntityId AND ci.ImageType = ImageType;
END //

DELIMITER ;
