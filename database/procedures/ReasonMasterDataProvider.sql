DELIMITER //

DROP PROCEDURE IF EXISTS FetchReasonMaster //
CREATE PROCEDURE FetchReasonMaster(IN ReasonType VARCHAR(50), IN ShowDeleted TINYINT(1), IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName, r.ShortCode, r.ReasonType, r.IsDeleted FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND (ShowDeleted = 1 OR r.IsDeleted = 0) AND (ReasonType IS NULL OR ReasonType = '' OR r.ReasonType = ReasonType)
    ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS CheckReasonShortCodeDuplicate //
CREATE PROCEDURE CheckReasonShortCodeDuplicate(IN ReasonId BIGINT, IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ShortCode FROM ReasonMaster r WHERE r.EntityId = EntityId AND r.ShortCode = ShortCode AND r.ReasonId <> ReasonId;
END //

DROP PROCEDURE IF EXISTS InsertReasonMaster //
CREATE PROCEDURE InsertReasonMaster(IN ReasonId BIGINT, IN ReasonName VARCHAR(200), IN ShortCode VARCHAR(50), IN ReasonType VARCHAR(50), IN EntityId INT, IN UserId INT)
BEGIN
    IF ReasonId IS NULL OR ReasonId = 0 THEN
        INSERT INTO ReasonMaster (ReasonName, ShortCode, ReasonType, EntityId, CreatedBy) VALUES (ReasonName, ShortCode, ReasonType, EntityId, UserId);
    ELSE
        UPDATE ReasonMaster r SET r.ReasonName = ReasonName, r.ShortCode = ShortCode, r.ReasonType = ReasonType, r.UpdatedBy = UserId WHERE r.ReasonId = ReasonId;
    END IF;
END //

DROP PROCEDURE IF EXISTS CheckReasonNameDuplicate //
CREATE PROCEDURE CheckReasonNameDuplicate(IN ReasonId BIGINT, IN ReasonName VARCHAR(200), IN ReasonType VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND r.ReasonName = ReasonName AND r.ReasonId <> ReasonId AND (ReasonType IS NULL OR ReasonType = '' OR r.ReasonType = ReasonType);
END //

DROP PROCEDURE IF EXISTS SetReasonMasterDeleted //
CREATE PROCEDURE SetReasonMasterDeleted(IN ReasonId BIGINT, IN IsDelete TINYINT(1), IN UserId INT)
BEGIN
    UPDATE ReasonMaster r SET r.IsDeleted = IsDelete, r.UpdatedBy = UserId WHERE r.ReasonId = ReasonId;
END //

DROP PROCEDURE IF EXISTS CheckReasonUsageInProduction //
CREATE PROCEDURE CheckReasonUsageInProduction(IN ReasonId BIGINT)
BEGIN
    SELECT re.RejectionId FROM RejectionEntry re WHERE re.ReasonId = ReasonId LIMIT 1;
END //

DELIMITER ;
