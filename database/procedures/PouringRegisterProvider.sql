-- The pouring register. Dates before 1900 (unset), an empty plant list and empty ids do not filter.
-- DeleteProductionSand is in MeltingEntryRegisterProvider.sql (both registers flag the heat deleted).
DELIMITER //

DROP PROCEDURE IF EXISTS FetchProductionDetailsSand //
CREATE PROCEDURE FetchProductionDetailsSand(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN CastingId CHAR(36), IN CustomerId CHAR(36), IN HeatCode VARCHAR(100), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.EntryNo, b.ProductionDate, b.MetalId, b.ChargeName, b.CustomerCode, b.PlantId,
        SUM(c.ProdQnty) AS PouredQty, SUM(c.ProdQnty * c.NetWeight) AS NetWeight, SUM(c.ProdQnty * c.GrossWeight) AS GrossWeight
    FROM ProductionBatch b JOIN ProductionCasting c ON c.BatchId = b.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode OR c.HeatCode = HeatCode)
    GROUP BY b.BatchId, b.BatchNo, b.HeatNo, b.EntryNo, b.ProductionDate, b.MetalId, b.ChargeName, b.CustomerCode, b.PlantId
    ORDER BY b.ProductionDate DESC, b.BatchId DESC
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS FetchTotalProductionRecordsSand //
CREATE PROCEDURE FetchTotalProductionRecordsSand(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN CastingId CHAR(36), IN CustomerId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT COUNT(DISTINCT b.BatchId)
    FROM ProductionBatch b JOIN ProductionCasting c ON c.BatchId = b.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode OR c.HeatCode = HeatCode);
END //

-- How many molding entries carry one of the heat's heat codes.
DROP PROCEDURE IF EXISTS CheckMoldingHeatCodeExists //
CREATE PROCEDURE CheckMoldingHeatCodeExists(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM MoldingEntryTrans t
    WHERE t.HeatCode IN (SELECT c.HeatCode FROM ProductionCasting c WHERE c.BatchId = BatchId AND c.HeatCode IS NOT NULL);
END //

DROP PROCEDURE IF EXISTS CheckStockPouring //
CREATE PROCEDURE CheckStockPouring(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM CastingStock s JOIN ProductionBatch b ON b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId
    WHERE b.BatchId = BatchId AND IFNULL(s.Stage, '') NOT IN ('', 'Pouring') AND s.Qty > 0;
END //

-- How many of the heat's castings went on to a further process.
DROP PROCEDURE IF EXISTS CheckOnFloorStockDelete //
CREATE PROCEDURE CheckOnFloorStockDelete(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ProductionCasting c WHERE c.BatchId = BatchId AND c.FurtherProcessDone = 1;
END //

DROP PROCEDURE IF EXISTS FetchEditLogPouringEntry //
CREATE PROCEDURE FetchEditLogPouringEntry(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT l.BatchEditLogId, l.BatchId, l.EntryType, l.Action, l.Details, l.EditedOn
    FROM BatchEditLog l WHERE l.BatchId = BatchId AND l.EntryType = 'Pouring' ORDER BY l.EditedOn, l.BatchEditLogId;
END //

DROP PROCEDURE IF EXISTS FetchProductionCastingDetailsSand //
CREATE PROCEDURE FetchProductionCastingDetailsSand(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT c.ProductionCastingId, c.CastingId, cm.CastingName, cm.CastingCode, c.PatternId, c.MoldTypeId, c.ProdQnty, c.OkQnty,
        c.NetWeight, c.GrossWeight, c.ProdQnty * c.NetWeight AS TotalNetWeight, c.HeatCode
    FROM ProductionCasting c LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId ORDER BY c.ProductionCastingId;
END //

DROP PROCEDURE IF EXISTS UpdateCustomerCode //
CREATE PROCEDURE UpdateCustomerCode(IN BatchId BIGINT, IN EntityId INT, IN CustomerCode VARCHAR(100))
BEGIN
    UPDATE ProductionBatch b SET b.CustomerCode = CustomerCode, b.ModifiedOn = NOW() WHERE b.BatchId = BatchId;
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details) VALUES (BatchId, 'Pouring', 'CustomerCode', CustomerCode);
    SELECT b.BatchId, b.BatchNo, b.CustomerCode FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

DROP PROCEDURE IF EXISTS FetchHelperList //
CREATE PROCEDURE FetchHelperList(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT CAST(d.ItemId AS UNSIGNED) AS OperatorID, d.ItemName AS OperatorName
    FROM PouringDetail d WHERE d.BatchId = BatchId AND d.DetailType = 'Helper' ORDER BY d.PouringDetailId;
END //

DROP PROCEDURE IF EXISTS GetHeatCodePouringRegister //
CREATE PROCEDURE GetHeatCodePouringRegister(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN CastingId CHAR(36), IN CustomerId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT DISTINCT c.HeatCode FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND c.HeatCode IS NOT NULL
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
    ORDER BY c.HeatCode;
END //

DELIMITER ;
