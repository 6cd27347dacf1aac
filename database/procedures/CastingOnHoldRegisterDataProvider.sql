-- Castings on hold: rejection entries with status OnHold, by the page (process) that booked them.
DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingOnHoldRejectionData //
CREATE PROCEDURE GetCastingOnHoldRejectionData(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT re.RejectionId, re.RejectionDate, re.CastingId, c.CastingCode, c.CastingName, re.HeatNo, re.HeatCode, re.Quantity, re.ReasonId, r.ReasonName,
           re.ProcessId, pm.ProcessName, re.Stage, re.Status, re.PageType, re.FileName, re.Remark
    FROM RejectionEntry re LEFT JOIN CastingMaster c ON c.CastingId = re.CastingId LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
    LEFT JOIN ProcessMaster pm ON pm.ProcessId = re.ProcessId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PageType, 0) = 0 OR (PageType = 1) = (IFNULL(re.PageType, '') = 'Inhouse'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(re.PlantId, PlantId) > 0)
    ORDER BY re.RejectionDate DESC, re.RejectionId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetCastingOnHoldTotalRecords //
CREATE PROCEDURE GetCastingOnHoldTotalRecords(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM RejectionEntry re
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PageType, 0) = 0 OR (PageType = 1) = (IFNULL(re.PageType, '') = 'Inhouse'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(re.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS GetCastingOnHoldCastingName //
CREATE PROCEDURE GetCastingOnHoldCastingName(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT re.CastingId, c.CastingName FROM RejectionEntry re JOIN CastingMaster c ON c.CastingId = re.CastingId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PageType, 0) = 0 OR (PageType = 1) = (IFNULL(re.PageType, '') = 'Inhouse'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(re.PlantId, PlantId) > 0)
    ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetCastingOnHoldCastingCode //
CREATE PROCEDURE GetCastingOnHoldCastingCode(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT re.CastingId, c.CastingCode FROM RejectionEntry re JOIN CastingMaster c ON c.CastingId = re.CastingId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PageType, 0) = 0 OR (PageType = 1) = (IFNULL(re.PageType, '') = 'Inhouse'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(re.PlantId, PlantId) > 0)
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingOnHoldHeatCode //
CREATE PROCEDURE GetCastingOnHoldHeatCode(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT re.HeatNo, re.HeatCode FROM RejectionEntry re
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PageType, 0) = 0 OR (PageType = 1) = (IFNULL(re.PageType, '') = 'Inhouse'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(re.PlantId, PlantId) > 0) AND re.HeatNo IS NOT NULL
    ORDER BY re.HeatNo;
END //

DROP PROCEDURE IF EXISTS UpdateCastingRejFileUpload //
CREATE PROCEDURE UpdateCastingRejFileUpload(IN RejectionId BIGINT, IN FileName VARCHAR(260))
BEGIN
    UPDATE RejectionEntry re SET re.FileName = FileName WHERE re.RejectionId = RejectionId;
END //

DELIMITER ;
