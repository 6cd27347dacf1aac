-- The melting entry register. Dates before 1900 (unset) and an empty plant list do not filter.
DELIMITER //

DROP PROCEDURE IF EXISTS GetDataForRegisterMelting //
CREATE PROCEDURE GetDataForRegisterMelting(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN BatchId INT,
    IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN HeatCode VARCHAR(100), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.EntryNo, b.ProductionDate, b.Furnace, b.Shift, b.Melter, b.MetalId, b.MetalName, b.ChargeName,
        b.StartTime, b.EndTime, b.TimeDuration, b.PlantId,
        IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0)
          + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0) AS ChargedQty
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode)
    ORDER BY b.ProductionDate DESC, b.BatchId DESC
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsMelting //
CREATE PROCEDURE GetTotalRecordsMelting(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN BatchId INT,
    IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN HeatCode VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode);
END //

-- The images of an entry; Type 1: pouring, 2: heat properties, 3: melting.
DROP PROCEDURE IF EXISTS GetImageByIntId //
CREATE PROCEDURE GetImageByIntId(IN IntId BIGINT, IN Type INT)
BEGIN
    SELECT i.BatchImageId, i.BatchId, i.Photo, i.SrNo FROM BatchImage i
    WHERE i.BatchId = IntId AND (IFNULL(Type, 0) = 0 OR i.ImageType = Type) ORDER BY i.SrNo, i.BatchImageId;
END //

-- What the melting consumed, as the pouring of the heat shows it.
DROP PROCEDURE IF EXISTS FetchConsumptionDataProductionMeltingForPouring //
CREATE PROCEDURE FetchConsumptionDataProductionMeltingForPouring(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.Type, c.ChargingQty, c.ReturnQty, c.LossKg
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
    WHERE c.BatchId = BatchId
    UNION ALL
    SELECT NULL, t.ItemName, 'C', t.ConsumptionQty, 0, 0 FROM MeltingTransaction t WHERE t.BatchId = BatchId;
END //

-- The patterns of the castings poured in the heat.
DROP PROCEDURE IF EXISTS FetchPatternCode //
CREATE PROCEDURE FetchPatternCode(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT DISTINCT p.PatternId, p.PatternCode, c.CastingId
    FROM ProductionCasting c JOIN PatternMaster p ON p.PatternId = IFNULL(c.PatternId, p.PatternId) AND p.CastingId = c.CastingId
    WHERE c.BatchId = BatchId ORDER BY p.PatternCode;
END //

-- The register rows with their castings, for the spreadsheet download.
DROP PROCEDURE IF EXISTS GetProductionDetailsSandExcel //
CREATE PROCEDURE GetProductionDetailsSandExcel(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN BatchId INT,
    IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN HeatCode VARCHAR(100))
BEGIN
    SELECT b.BatchNo, b.HeatNo, b.EntryNo, b.ProductionDate, b.Furnace, b.Shift, b.MetalName, cm.CastingName, cm.CastingCode,
        c.ProdQnty, c.NetWeight, c.GrossWeight, c.ProdQnty * c.NetWeight AS TotalNetWeight, c.HeatCode
    FROM ProductionBatch b JOIN ProductionCasting c ON c.BatchId = b.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode)
    ORDER BY b.ProductionDate, b.BatchId, c.ProductionCastingId;
END //

DROP PROCEDURE IF EXISTS Fetch_edit_log_MeltingEntry //
CREATE PROCEDURE Fetch_edit_log_MeltingEntry(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT l.BatchEditLogId, l.BatchId, l.EntryType, l.Action, l.Details, l.EditedOn
    FROM BatchEditLog l WHERE l.BatchId = BatchId ORDER BY l.EditedOn, l.BatchEditLogId;
END //

-- How many of the stock batches the heat consumed from are gone since (re-counted or removed).
DROP PROCEDURE IF EXISTS CheckPhysicalStockUpdate //
CREATE PROCEDURE CheckPhysicalStockUpdate(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ConsumptionBatchDetail d
    WHERE d.ReferenceId = CAST(BatchId AS CHAR) AND NOT EXISTS (SELECT 1 FROM ItemBatchStock s WHERE s.RawBatchId = d.RawBatchId);
END //

-- Flags the heat deleted; returns the rows changed.
DROP PROCEDURE IF EXISTS DeleteProductionSand //
CREATE PROCEDURE DeleteProductionSand(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details)
    SELECT b.BatchId, IF(b.BatchType = 3, 'Melting', 'Pouring'), 'Delete', b.BatchNo FROM ProductionBatch b WHERE b.BatchId = BatchId AND b.IsDeleted = 0;
    UPDATE ProductionBatch b SET b.IsDeleted = 1, b.ModifiedOn = NOW() WHERE b.BatchId = BatchId AND b.IsDeleted = 0;
END //

-- The heat's castings already moved on from the foundry floor (quantity in later stock stages).
DROP PROCEDURE IF EXISTS CheckStockMelting //
CREATE PROCEDURE CheckStockMelting(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM CastingStock s JOIN ProductionBatch b ON b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId
    WHERE b.BatchId = BatchId AND IFNULL(s.Stage, '') NOT IN ('', 'Pouring') AND s.Qty > 0;
END //

-- How many castings were poured from the melted heat.
DROP PROCEDURE IF EXISTS CheckMakePouringForMelting //
CREATE PROCEDURE CheckMakePouringForMelting(IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ProductionCasting c WHERE c.BatchId = BatchId;
END //

DELIMITER ;
