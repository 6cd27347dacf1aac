DELIMITER //

-- Fills tmpMSRejection with the machine shop entries that rejected castings, by the register's filters
-- (an empty plant, date, casting, reason or heat code means any).
DROP PROCEDURE IF EXISTS FilterMSRejection //
CREATE PROCEDURE FilterMSRejection(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, NULL, HeatCode, 0);
    DROP TEMPORARY TABLE IF EXISTS tmpMSRejection;
    CREATE TEMPORARY TABLE tmpMSRejection (MSProcessPerformID CHAR(36) NOT NULL PRIMARY KEY)
    SELECT p.MSProcessPerformID FROM tmpProcessPerform t JOIN MSProcessPerform p ON p.MSProcessPerformID = t.MSProcessPerformID
    WHERE p.RejectedQty > 0 AND (IFNULL(ReasonId, 0) = 0 OR p.ReasonId = ReasonId);
END //

DROP PROCEDURE IF EXISTS GetCastingName_MSRejection //
CREATE PROCEDURE GetCastingName_MSRejection(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterMSRejection(EntityId, PlantId, DateFrom, DateTo, CastingId, ReasonId, HeatCode);
    SELECT DISTINCT v.CastingId, v.CastingName FROM tmpMSRejection t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    ORDER BY v.CastingName;
END //

DROP PROCEDURE IF EXISTS GetCastingCodeRejection //
CREATE PROCEDURE GetCastingCodeRejection(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterMSRejection(EntityId, PlantId, DateFrom, DateTo, CastingId, ReasonId, HeatCode);
    SELECT DISTINCT v.CastingId, v.CastingCode FROM tmpMSRejection t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    ORDER BY v.CastingCode;
END //

DROP PROCEDURE IF EXISTS HeatCodeData //
CREATE PROCEDURE HeatCodeData(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterMSRejection(EntityId, PlantId, DateFrom, DateTo, CastingId, ReasonId, HeatCode);
    SELECT DISTINCT v.HeatCode FROM tmpMSRejection t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE IFNULL(v.HeatCode, '') <> '' ORDER BY v.HeatCode;
END //

-- One page of the rejection register, newest first; a page size of 0 gives every row.
DROP PROCEDURE IF EXISTS GetRejectionDetails //
CREATE PROCEDURE GetRejectionDetails(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME,
    IN DateTo DATETIME, IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    CALL FilterMSRejection(EntityId, PlantId, DateFrom, DateTo, CastingId, ReasonId, HeatCode);
    SELECT v.MSProcessPerformID, v.EntryNo, v.ProcessDate, v.CastingId, v.CastingCode, v.CastingName, v.ProcessName, v.HeatNo, v.HeatCode,
        v.Qty, v.RejectedQty, v.ReasonId, v.ReasonName, v.PlantId, v.PlantName
    FROM tmpMSRejection t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    ORDER BY v.ProcessDate DESC, v.CreatedOn DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetRejectionDetailsTotalRecords //
CREATE PROCEDURE GetRejectionDetailsTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ReasonId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterMSRejection(EntityId, PlantId, DateFrom, DateTo, CastingId, ReasonId, HeatCode);
    SELECT COUNT(*) AS TotalRecords FROM tmpMSRejection t;
END //

DELIMITER ;
