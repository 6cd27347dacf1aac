DELIMITER //

DROP PROCEDURE IF EXISTS SaveCompanyImage //
CREATE PROCEDURE SaveCompanyImage(IN EntityId INT, IN ImageData LONGBLOB, IN ImageType VARCHAR(100), IN FileName VARCHAR(300))
BEGIN
    INSERT INTO CompanyImage (EntityId, ImageType, ImageData, FileName) VALUES (EntityId, ImageType, ImageData, FileName)
    ON DUPLICATE KEY UPDATE ImageData = VALUES(ImageData), FileName = VALUES(FileName), CreatedOn = NOW();
END //

DELIMITER ;
