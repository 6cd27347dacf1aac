-- The heat properties register.
DELIMITER //

DROP PROCEDURE IF EXISTS GetProductionHeatProperies //
CREATE PROCEDURE GetProductionHeatProperies(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, b.MetalId, b.MetalName, b.Furnace, b.LogsheetNo, b.StartTime, b.EndTime, b.TimeDuration,
        b.MeltingTemp, b.FirstBoxPouringTemp, b.LastBoxPouringTemp, b.ChemFirstReading, b.ChemSecondReading, b.ChemThirdReading,
        b.MechanicalReading, b.MicroStructureReading, b.IsOK, b.Remarks
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM ProductionCasting c WHERE c.BatchId = b.BatchId AND c.CastingId = CastingId))
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode)
    ORDER BY b.ProductionDate DESC, b.BatchId DESC;
END //

-- The heat's images (heat properties, mechanical and chemical reports).
DROP PROCEDURE IF EXISTS GetIamgeByBatchID //
CREATE PROCEDURE GetIamgeByBatchID(IN BatchId BIGINT)
BEGIN
    SELECT i.BatchImageId, i.BatchId, i.ImageType, i.Photo, i.SrNo FROM BatchImage i
    WHERE i.BatchId = BatchId AND i.ImageType IN (2, 4, 5) ORDER BY i.ImageType, i.SrNo;
END //

DELIMITER ;
