DELIMITER //

DROP PROCEDURE IF EXISTS GetCompanyImage //
CREATE PROCEDURE GetCompanyImage(IN EntityId BIGINT)
BEGIN
    SELECT ci.EntityId, ci.ImageType, ci.ImageData, ci.FileName FROM CompanyImage ci WHERE ci.EntityId = EntityId;
END //

DELIMITER ;
