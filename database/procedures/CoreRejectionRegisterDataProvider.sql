DELIMITER //

-- One row per core box line of a core production entry that rejected cores.
DROP PROCEDURE IF EXISTS CoreRejectionGetDetails //
CREATE PROCEDURE CoreRejectionGetDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.CoreProductionMasterId, m.EntryNo, DATE_FORMAT(m.CoreDate, '%d-%m-%Y') AS CoreDate, s.ShiftName, e.EmployeeName AS CoreMaker,
        c.CoreName, cb.CoreBoxName, t.QtyCore, t.QtyOk, t.RejectedQuantity, t.RejectionWeight, r.ReasonName
    FROM CoreProductionMaster m
    JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    LEFT JOIN CoreBoxMaster cb ON cb.CoreBoxId = t.CoreBoxId
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.CoreMakerId
    LEFT JOIN ReasonMaster r ON r.ReasonId = t.ReasonId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND t.RejectedQuantity > 0
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000' OR t.CoreMasterId = CoreId)
    ORDER BY m.CoreDate DESC, m.EntryNo DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreRejectionTotalRecords //
CREATE PROCEDURE CoreRejectionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CoreProductionMaster m JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND t.RejectedQuantity > 0
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000' OR t.CoreMasterId = CoreId);
END //

DROP PROCEDURE IF EXISTS CoreRejectionGetDetailsDownload //
CREATE PROCEDURE CoreRejectionGetDetailsDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36))
BEGIN
    CALL CoreRejectionGetDetails(EntityId, PlantId, FromDate, ToDate, CoreId, 0, 0);
END //

DELIMITER ;
