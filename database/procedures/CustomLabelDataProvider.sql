DELIMITER //

DROP PROCEDURE IF EXISTS CustomLabelTextDetails //
CREATE PROCEDURE CustomLabelTextDetails(IN ModuleId INT,
    IN LabelId INT,
    IN EntityId BIGINT)
BEGIN
    SELECT l.LabelId, l.PageName, l.LabelKey, l.LabelText FROM CustomLabel l WHERE l.EntityId IN (0, EntityId) AND (IFNULL(LabelId, 0) = 0 OR l.LabelId = LabelId) ORDER BY l.PageName, l.LabelKey;
END //

DELIMITER ;
