-- Production register: production entries are CastingProduction lines sharing an EntryId.
DELIMITER //

DROP PROCEDURE IF EXISTS GetDieCodeProduction //
CREATE PROCEDURE GetDieCodeProduction(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT cp.DieId, d.DieCode FROM CastingProduction cp LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0) AND cp.DieId IS NOT NULL AND (IFNULL(SearchText, '') = '' OR d.DieCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY d.DieCode;
END //

DROP PROCEDURE IF EXISTS GetDieNameProduction //
CREATE PROCEDURE GetDieNameProduction(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT cp.DieId, d.PatternCode AS DieName FROM CastingProduction cp LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0) AND cp.DieId IS NOT NULL AND (IFNULL(SearchText, '') = '' OR d.PatternCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY d.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetProductionCastingCode //
CREATE PROCEDURE GetProductionCastingCode(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT cp.CastingId, c.CastingCode, c.CastingName FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0) AND (IFNULL(SearchText, '') = '' OR c.CastingCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetProductionBatchNoData //
CREATE PROCEDURE GetProductionBatchNoData(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT cp.BatchId, b.BatchNo, cp.HeatNo FROM CastingProduction cp LEFT JOIN ProductionBatch b ON b.BatchId = cp.BatchId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0) AND cp.BatchId IS NOT NULL AND (IFNULL(SearchText, '') = '' OR b.BatchNo LIKE CONCAT('%', SearchText, '%'))
    ORDER BY b.BatchNo;
END //

DROP PROCEDURE IF EXISTS GetProductionCastingDetails //
CREATE PROCEDURE GetProductionCastingDetails(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT cp.EntryId, cp.ProductionId, cp.EntryNo, cp.ProductionDate, cp.BatchId, b.BatchNo, cp.HeatNo, cp.HeatCode, cp.DieId, d.DieCode, d.PatternCode AS DieName, cp.CastingId, c.CastingCode, c.CastingName, cp.MetalId, m.MetalName, cp.ProcessId, pm.ProcessName, cp.MachineId, e.EquipmentName AS MachineName, cp.NoOfShots, cp.ProductionQty, cp.OKQty, cp.RejectedQty, cp.Weight, cp.Remark FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId LEFT JOIN ProductionBatch b ON b.BatchId = cp.BatchId LEFT JOIN MetalMaster m ON m.MetalId = cp.MetalId LEFT JOIN ProcessMaster pm ON pm.ProcessId = cp.ProcessId LEFT JOIN Equipment e ON e.EquipmentId = cp.MachineId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetProductionDetails //
CREATE PROCEDURE GetProductionDetails(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT cp.EntryId, MIN(cp.EntryNo) AS EntryNo, MIN(cp.ProductionDate) AS ProductionDate, MIN(b.BatchNo) AS BatchNo, MIN(cp.HeatNo) AS HeatNo,
           MIN(d.DieCode) AS DieCode, MIN(d.PatternCode) AS DieName, MIN(m.MetalName) AS MetalName, MIN(pm.ProcessName) AS ProcessName, MIN(e.EquipmentName) AS MachineName,
           MAX(cp.NoOfShots) AS NoOfShots, SUM(cp.ProductionQty) AS ProductionQty, SUM(cp.OKQty) AS OKQty, SUM(cp.RejectedQty) AS RejectedQty, SUM(cp.Weight) AS Weight
    FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId LEFT JOIN ProductionBatch b ON b.BatchId = cp.BatchId LEFT JOIN MetalMaster m ON m.MetalId = cp.MetalId LEFT JOIN ProcessMaster pm ON pm.ProcessId = cp.ProcessId LEFT JOIN Equipment e ON e.EquipmentId = cp.MachineId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY cp.EntryId
    ORDER BY MIN(cp.ProductionDate) DESC, MIN(cp.EntryNo) DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalProductionRecords //
CREATE PROCEDURE GetTotalProductionRecords(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(DISTINCT cp.EntryId) FROM CastingProduction cp
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS GetProductionDetailsDieExcel //
CREATE PROCEDURE GetProductionDetailsDieExcel(IN EntryId CHAR(36), IN DieId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN BatchId BIGINT, IN SearchText VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT cp.EntryId, cp.ProductionId, cp.EntryNo, cp.ProductionDate, cp.BatchId, b.BatchNo, cp.HeatNo, cp.HeatCode, cp.DieId, d.DieCode, d.PatternCode AS DieName, cp.CastingId, c.CastingCode, c.CastingName, cp.MetalId, m.MetalName, cp.ProcessId, pm.ProcessName, cp.MachineId, e.EquipmentName AS MachineName, cp.NoOfShots, cp.ProductionQty, cp.OKQty, cp.RejectedQty, cp.Weight, cp.Remark FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId LEFT JOIN ProductionBatch b ON b.BatchId = cp.BatchId LEFT JOIN MetalMaster m ON m.MetalId = cp.MetalId LEFT JOIN ProcessMaster pm ON pm.ProcessId = cp.ProcessId LEFT JOIN Equipment e ON e.EquipmentId = cp.MachineId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(EntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.EntryId = EntryId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cp.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    ORDER BY cp.ProductionDate DESC, cp.EntryNo, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS DeleteProduction //
CREATE PROCEDURE DeleteProduction(IN EntryId CHAR(36), IN UserId INT)
BEGIN
    DECLARE n INT DEFAULT 0;
    UPDATE CastingStock s JOIN CastingProduction cp ON cp.CastingId = s.CastingId AND cp.EntityId = s.EntityId AND s.Stage = 'FG' AND IFNULL(s.HeatNo, '') = IFNULL(cp.HeatNo, '')
    SET s.Qty = s.Qty - cp.OKQty
    WHERE cp.EntryId = EntryId AND cp.IsDeleted = 0;
    UPDATE CastingProduction cp SET cp.IsDeleted = 1, cp.UpdatedBy = UserId, cp.UpdatedOn = NOW() WHERE cp.EntryId = EntryId AND cp.IsDeleted = 0;
    SET n = ROW_COUNT();
    SELECT n;
END //

DROP PROCEDURE IF EXISTS GetEditLogProductionEntry //
CREATE PROCEDURE GetEditLogProductionEntry(IN EntryId CHAR(36))
BEGIN
    SELECT l.LogId, l.EntryId, l.CastingId, c.CastingCode, c.CastingName, l.OldQty, l.NewQty, l.EditedBy, u.UserName AS EditedByName, l.EditedOn
    FROM ProductionEditLog l LEFT JOIN CastingMaster c ON c.CastingId = l.CastingId LEFT JOIN UserMaster u ON u.UserId = l.EditedBy
    WHERE l.EntryId = EntryId ORDER BY l.EditedOn DESC, l.LogId DESC;
END //

DROP PROCEDURE IF EXISTS GetProductionCavityDetails //
CREATE PROCEDURE GetProductionCavityDetails(IN EntryId CHAR(36))
BEGIN
    SELECT cp.CastingId, c.CastingCode, c.CastingName, d.CavityCount AS NoOfCavity, cp.NoOfShots, cp.ProductionQty, cp.OKQty, cp.RejectedQty
    FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId
    WHERE cp.EntryId = EntryId AND cp.IsDeleted = 0 ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FetchDieCodeFromMetal //
CREATE PROCEDURE FetchDieCodeFromMetal(IN MetalId INT, IN EntityId INT)
BEGIN
    SELECT DISTINCT p.PatternId AS DieId, p.DieCode AS DieCode FROM PatternMaster p JOIN CastingMaster c ON c.PatternId = p.PatternId OR c.CastingId = p.CastingId
    WHERE p.EntityId = EntityId AND p.IsActive = 1 AND IFNULL(p.DieCode, '') <> '' AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
    ORDER BY p.DieCode;
END //

DROP PROCEDURE IF EXISTS FetchDieNameFromMetal //
CREATE PROCEDURE FetchDieNameFromMetal(IN MetalId INT, IN EntityId INT)
BEGIN
    SELECT DISTINCT p.PatternId AS DieId, p.PatternCode AS DieName FROM PatternMaster p JOIN CastingMaster c ON c.PatternId = p.PatternId OR c.CastingId = p.CastingId
    WHERE p.EntityId = EntityId AND p.IsActive = 1 AND IFNULL(p.DieCode, '') <> '' AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
    ORDER BY p.PatternCode;
END //

DELIMITER ;
