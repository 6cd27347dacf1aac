DELIMITER //

-- Batches of the item in the plant that hold stock, oldest first; in edit mode also those the
-- production batch took from, with what it took (ExistConsumQty). A plant of 0 means any plant.
DROP PROCEDURE IF EXISTS GetItemwiseBatchwiseStock //
CREATE PROCEDURE GetItemwiseBatchwiseStock(IN PurchaseItemId CHAR(36), IN PageName VARCHAR(100), IN PlantId INT,
    IN IsEditMode INT, IN ProductionBatchId CHAR(36), IN EntityId INT)
BEGIN
    SELECT s.RawBatchId, s.RawBatchNo, s.PurchaseItemId, s.BatchStock, s.UOM,
        0.0e0 AS TransactionQty, 0.0e0 AS ConsumptionQty, 0.0e0 AS ActualQty,
        IF(IsEditMode = 1, IFNULL((SELECT SUM(c.ConsumptionQty) FROM ConsumptionBatchDetail c
            WHERE c.RawBatchId = s.RawBatchId AND c.ReferenceId = ProductionBatchId), 0), 0) AS ExistConsumQty
    FROM ItemBatchStock s
    WHERE s.PurchaseItemId = PurchaseItemId
      AND (PlantId = 0 OR s.PlantId = PlantId)
      AND (EntityId = 0 OR s.EntityId = EntityId)
      AND (s.BatchStock > 0 OR (IsEditMode = 1 AND EXISTS (SELECT 1 FROM ConsumptionBatchDetail e
            WHERE e.RawBatchId = s.RawBatchId AND e.ReferenceId = ProductionBatchId)))
    ORDER BY s.RawBatchId;
END //

-- Core stock per core, summed over the plants.
DROP PROCEDURE IF EXISTS FetchCoreInventoryData //
CREATE PROCEDURE FetchCoreInventoryData(IN PatternId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN IncludeZero TINYINT(1),
    IN EntityId INT, IN UsedForProduction TINYINT(1))
BEGIN
    SELECT cs.CoreId, cs.CoreName, c.CastingCode, c.CastingName, SUM(cs.Qty) AS Stock
    FROM CoreStock cs LEFT JOIN CastingMaster c ON c.CastingId = cs.CastingId
    WHERE cs.EntityId = EntityId AND cs.UsedForProduction = UsedForProduction
      AND (IFNULL(PatternId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cs.PatternId = PatternId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY cs.CoreId, cs.CoreName, c.CastingCode, c.CastingName
    HAVING IncludeZero = 1 OR SUM(cs.Qty) <> 0
    ORDER BY c.CastingName, cs.CoreName;
END //

-- One core's stock in each plant.
DROP PROCEDURE IF EXISTS FetchCoreInventoryByPlantId //
CREATE PROCEDURE FetchCoreInventoryByPlantId(IN CoreId CHAR(36))
BEGIN
    SELECT cs.CoreId, cs.CoreName, cs.PlantId, cs.Qty AS Stock FROM CoreStock cs WHERE cs.CoreId = CoreId ORDER BY cs.PlantId;
END //

-- Mould stock per pattern and casting.
DROP PROCEDURE IF EXISTS FetchMoldingInventoryData //
CREATE PROCEDURE FetchMoldingInventoryData(IN PatternId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT,
    IN PlantId VARCHAR(500), IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    SELECT ms.PatternId, ms.CastingId, c.CastingCode, c.CastingName, SUM(ms.Qty) AS Stock
    FROM MoldStock ms LEFT JOIN CastingMaster c ON c.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityId AND ms.ProcessEntryStartFromMolding = ProcessEntryStartFromMolding
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ms.PlantId, PlantId))
      AND (IFNULL(PatternId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.PatternId = PatternId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY ms.PatternId, ms.CastingId, c.CastingCode, c.CastingName
    ORDER BY c.CastingName;
END //

-- One pattern's moulds by sand and moulding type.
DROP PROCEDURE IF EXISTS FetchMoldInventoryByPlantId //
CREATE PROCEDURE FetchMoldInventoryByPlantId(IN PatternId CHAR(36), IN SandTypeId CHAR(36), IN MoldingTypeId CHAR(36), IN PlantId VARCHAR(500),
    IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    SELECT ms.PlantId, ms.SandTypeId, ms.MoldingTypeId, SUM(ms.Qty) AS Stock
    FROM MoldStock ms
    WHERE ms.PatternId = PatternId AND ms.ProcessEntryStartFromMolding = ProcessEntryStartFromMolding
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ms.PlantId, PlantId))
      AND (IFNULL(SandTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.SandTypeId = SandTypeId)
      AND (IFNULL(MoldingTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.MoldingTypeId = MoldingTypeId)
    GROUP BY ms.PlantId, ms.SandTypeId, ms.MoldingTypeId
    ORDER BY ms.PlantId;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_CustomerReturn_Register //
CREATE PROCEDURE GetHeatNo_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatNo FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatNo, '') <> ''
    ORDER BY rt.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetHeatCode_CustomerReturn_Register //
CREATE PROCEDURE GetHeatCode_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatCode FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatCode, '') <> ''
    ORDER BY rt.HeatCode;
END //

DROP PROCEDURE IF EXISTS TestCertificate_HeatnoAndCode //
CREATE PROCEDURE TestCertificate_HeatnoAndCode(IN Parameter INT,
    IN FromDate DATETIME,
    IN ToDate DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT IF(Parameter = 1, tt.HeatNo, s.HeatCode) AS HeatNo
    FROM TestCertificate t JOIN TestCertificateTrans tt ON tt.TestCertificateId = t.TestCertificateId
    LEFT JOIN CastingStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId AND s.Stage = 'FG'
    WHERE t.IsDeleted = 0 AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND IFNULL(IF(Parameter = 1, tt.HeatNo, s.HeatCode), '') <> ''
    ORDER BY 1;
END //

DROP PROCEDURE IF EXISTS GetFurnace //
CREATE PROCEDURE GetFurnace(IN EntityId INT)
BEGIN
    SELECT f.FurnaceId, f.FurnaceName, f.ShortCode, f.Capacity, f.PlantId, f.IsDeleted FROM FurnaceMaster f WHERE f.EntityId = EntityId ORDER BY f.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetElementDetails //
CREATE PROCEDURE GetElementDetails()
BEGIN
    SELECT e.ElementId, e.ElementName, e.Seq FROM ElementMaster e WHERE e.ElementType = 'C' ORDER BY e.Seq, e.ElementName;
END //

DROP PROCEDURE IF EXISTS GetProductionWiseMetal //
CREATE PROCEDURE GetProductionWiseMetal(IN EntityId BIGINT)
BEGIN
    SELECT DISTINCT m.MetalId, m.MetalName FROM ProductionBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.EntityId = EntityId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetPlanningMetal //
CREATE PROCEDURE GetPlanningMetal(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsAssembly = 0 ORDER BY m.MetalName;
END //

-- Core boxes of the cores of the given castings or patterns (quoted ids, comma separated), with cores
-- per casting and the plant's core stock.
DROP PROCEDURE IF EXISTS FetchCoreByCastingIdByPouring //
CREATE PROCEDURE FetchCoreByCastingIdByPouring(IN CastingIdString LONGTEXT, IN PatternIdString LONGTEXT, IN BatchId BIGINT, IN PlantId BIGINT)
BEGIN
    DECLARE castings LONGTEXT DEFAULT TRIM(BOTH ',' FROM REPLACE(REPLACE(IFNULL(CastingIdString, ''), '''', ''), ' ', ''));
    DECLARE patterns LONGTEXT DEFAULT TRIM(BOTH ',' FROM REPLACE(REPLACE(IFNULL(PatternIdString, ''), '''', ''), ' ', ''));
    SELECT cb.CoreBoxName, cb.CoreBoxId AS CoreBoxID, CAST(c.NoOfCorePerCasting AS CHAR) AS Qty, CAST(c.NoOfCorePerCasting AS CHAR) AS CoreperCasting,
        c.NoOfCorePerCasting AS NoofCoreperCasting, CAST(c.NoOfCorePerCasting AS CHAR) AS ViewQty,
        CAST(IFNULL((SELECT SUM(cs.Qty) FROM CoreStock cs WHERE cs.CoreId = c.CoreId AND (IFNULL(PlantId, 0) = 0 OR cs.PlantId = PlantId)), 0) AS CHAR) AS Stock,
        c.CastingId, c.PatternId
    FROM CoreMaster c JOIN CoreBoxMaster cb ON cb.CoreId = c.CoreId AND cb.IsDeleted = 0
    WHERE c.IsDeleted = 0 AND ((castings <> '' AND FIND_IN_SET(c.CastingId, castings)) OR (patterns <> '' AND FIND_IN_SET(c.PatternId, patterns)))
    ORDER BY cb.CoreBoxName;
END //

DELIMITER ;

DELIMITER //

-- Heat numbers (Parameter 1) or heat codes of the machine shop entries in the date range, of the casting when one is given.
DROP PROCEDURE IF EXISTS GetHeatCode_MachineShop_Register //
CREATE PROCEDURE GetHeatCode_MachineShop_Register(IN EntityId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36), IN Parameter INT)
BEGIN
    CALL FilterProcessPerform(EntityId, NULL, DateFrom, DateTo, CastingId, NULL, NULL, 0);
    SELECT DISTINCT IF(Parameter = 1, v.HeatNo, v.HeatCode) AS HeatCode
    FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE IFNULL(IF(Parameter = 1, v.HeatNo, v.HeatCode), '') <> ''
    ORDER BY 1;
END //

-- The same over every process-perform entry (machine shop and rework) of the process.
DROP PROCEDURE IF EXISTS GetHeatCode_ProcessPerform_Register //
CREATE PROCEDURE GetHeatCode_ProcessPerform_Register(IN EntityId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36),
    IN Parameter INT, IN ProcessId CHAR(36))
BEGIN
    SELECT DISTINCT IF(Parameter = 1, v.HeatNo, v.HeatCode) AS HeatCode
    FROM vwProcessPerform v
    WHERE v.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR v.ProcessDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR v.ProcessDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.ProcessId = ProcessId)
      AND IFNULL(IF(Parameter = 1, v.HeatNo, v.HeatCode), '') <> ''
    ORDER BY 1;
END //

-- The item's batches in the plant that hold stock or that the entry took from, with what it took (ConsumptionID '0' where nothing).
DROP PROCEDURE IF EXISTS GetMSConsumptionBatchDet //
CREATE PROCEDURE GetMSConsumptionBatchDet(IN PurchaseItemId CHAR(36), IN PlantId INT, IN ReferenceId CHAR(36), IN EntityId INT)
BEGIN
    SELECT IFNULL(c.ConsumptionBatchId, '0') AS ConsumptionID, s.RawBatchId AS stockbatchid, s.RawBatchId AS batchID, s.RawBatchNo,
        s.PurchaseItemId, s.BatchStock, s.UOM, IFNULL(c.ConsumptionQty, 0) AS ConsumptionQty, s.BatchStock + IFNULL(c.ConsumptionQty, 0) AS OldBatchStock
    FROM ItemBatchStock s
    LEFT JOIN ConsumptionBatchDetail c ON c.RawBatchId = s.RawBatchId AND c.ReferenceId = ReferenceId
    WHERE s.PurchaseItemId = PurchaseItemId
      AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
      AND (IFNULL(EntityId, 0) = 0 OR s.EntityId = EntityId)
      AND (s.BatchStock > 0 OR c.ConsumptionBatchId IS NOT NULL)
    ORDER BY s.RawBatchId;
END //

-- Heat numbers of rejected castings: PageType 1 the machine shop's rejections, otherwise the foundry's rejection entries.
DROP PROCEDURE IF EXISTS GetRejectionHeatNo //
CREATE PROCEDURE GetRejectionHeatNo(IN EntityId INT, IN PageType INT)
BEGIN
    IF PageType = 1 THEN
        SELECT DISTINCT v.HeatNo FROM vwProcessPerform v
        WHERE v.EntityId = EntityId AND v.RejectedQty > 0 AND IFNULL(v.HeatNo, '') <> '' ORDER BY v.HeatNo;
    ELSE
        SELECT DISTINCT b.HeatNo FROM RejectionEntry r JOIN ProductionBatch b ON b.BatchId = r.BatchId
        WHERE r.EntityId = EntityId AND IFNULL(b.HeatNo, '') <> '' ORDER BY b.HeatNo;
    END IF;
END //

-- What kind of process it is (inspection, foundry return).
DROP PROCEDURE IF EXISTS CheckProcessType //
CREATE PROCEDURE CheckProcessType(IN ProcessId CHAR(36))
BEGIN
    SELECT pm.ProcessId, pm.ProcessName, pm.IsInspection, pm.IsFoundryReturn, pm.DepartmentId
    FROM ProcessMaster pm WHERE pm.ProcessId = ProcessId;
END //

DELIMITER ;
