DELIMITER //

DROP PROCEDURE IF EXISTS GetImage //
CREATE PROCEDURE GetImage(IN ImagePathId BIGINT)
BEGIN
    SELECT ip.ImagePathId, ip.Photo FROM ImagePath ip WHERE ip.ImagePathId = ImagePathId;
END //

DELIMITER ;
