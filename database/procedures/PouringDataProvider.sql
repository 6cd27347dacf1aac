DELIMITER //

DROP PROCEDURE IF EXISTS GetDataForConsumptionEditqty //
CREATE PROCEDURE GetDataForConsumptionEditqty(IN BatchId BIGINT)
BEGIN
    SELECT b.BatchId, b.ChargeName FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

-- The items of the charge (Type R: runner and riser return) with their ratio and their stock in the plant.
DROP PROCEDURE IF EXISTS GetChargingEntry //
CREATE PROCEDURE GetChargingEntry(IN ChargeName VARCHAR(200), IN PlantId BIGINT, IN EntityId INT)
BEGIN
    SELECT d.PurchaseItemId, i.ItemName, d.Type, d.Ratio AS ratio, d.RRType,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = d.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock
    FROM ChargeMaster m
    JOIN ChargeDetail d ON d.ChargeId = m.ChargeId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = d.PurchaseItemId
    WHERE m.ChargeName = ChargeName AND m.EntityId = EntityId
    ORDER BY d.ChargeDetailId;
END //

-- The runner and riser returns booked against the batch, with the ratio of its charge.
DROP PROCEDURE IF EXISTS GetDataForRREditQtyMeltingPouring //
CREATE PROCEDURE GetDataForRREditQtyMeltingPouring(IN BatchId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.Type, c.ReturnQty AS RRQty, c.ReturnQty AS hidenqtyRR,
        IFNULL(d.Ratio, 0) AS ratio, IFNULL(d.RRType, 1) AS RRType,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = c.PurchaseItemId AND s.PlantId = b.PlantId), 0) AS Stock
    FROM BatchChargeConsumption c
    JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN ChargeMaster m ON m.ChargeName = b.ChargeName AND m.EntityId = b.EntityId
    LEFT JOIN ChargeDetail d ON d.ChargeId = m.ChargeId AND d.PurchaseItemId = c.PurchaseItemId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    WHERE c.BatchId = BatchId AND c.Type = 'R'
    ORDER BY c.ConsumptionId;
END //

-- No row when nothing is charged to the batch yet.
DROP PROCEDURE IF EXISTS GetDataForConsumptionEdit //
CREATE PROCEDURE GetDataForConsumptionEdit(IN BatchId BIGINT)
BEGIN
    SELECT SUM(c.ChargingQty) AS totalChargingQnty, SUM(c.LossKg) AS totallossKG,
        IF(SUM(c.ChargingQty) > 0, 100 * SUM(c.LossKg) / SUM(c.ChargingQty), 0) AS totallossPER
    FROM BatchChargeConsumption c
    WHERE c.BatchId = BatchId
    HAVING COUNT(*) > 0;
END //

DROP PROCEDURE IF EXISTS FetchDataForRREditQty //
CREATE PROCEDURE FetchDataForRREditQty(IN BatchId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, c.ReturnQty AS returnqty
    FROM BatchChargeConsumption c
    WHERE c.BatchId = BatchId AND c.Type = 'R'
    ORDER BY c.ConsumptionId;
END //

-- CastingIdString: quoted casting ids separated by commas; MetalIdString: metal ids separated by commas.
DROP PROCEDURE IF EXISTS GetCastingMetalRecord //
CREATE PROCEDURE GetCastingMetalRecord(IN CastingIdString VARCHAR(4000), IN MetalIdString VARCHAR(1000))
BEGIN
    SELECT cm.CastingId, cm.MetalId, cm.Yield
    FROM CastingMetalMapping cm
    WHERE FIND_IN_SET(cm.CastingId, REPLACE(REPLACE(CastingIdString, '''', ''), ' ', '')) > 0
      AND FIND_IN_SET(cm.MetalId, REPLACE(MetalIdString, ' ', '')) > 0;
END //

-- The batches a consumption took the item from: what it took (ActualQty, ConsumptionQty) and the stock each batch still holds.
DROP PROCEDURE IF EXISTS FetchConsumptionBatchDetail //
CREATE PROCEDURE FetchConsumptionBatchDetail(IN PlantId BIGINT, IN PurchaseItemId CHAR(36), IN ReferenceId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.ConsumptionBatchId, c.RawBatchId, s.RawBatchNo, c.PurchaseItemId, s.BatchStock,
        c.ConsumptionQty AS ActualQty, c.ConsumptionQty, 0.0e0 AS TransactionQty
    FROM ConsumptionBatchDetail c
    JOIN ItemBatchStock s ON s.RawBatchId = c.RawBatchId
    WHERE c.ReferenceId = ReferenceId AND c.PurchaseItemId = PurchaseItemId
      AND c.PlantId = PlantId AND c.EntityId = EntityId
    ORDER BY c.RawBatchId;
END //

-- The pattern's make-up: 1 loose, 2 mounted, 3 assembled (loose where not recorded); 0 for an unknown pattern.
DROP PROCEDURE IF EXISTS CheckPatternIsLooseOrNot //
CREATE PROCEDURE CheckPatternIsLooseOrNot(IN PatternId CHAR(36))
BEGIN
    SELECT IFNULL((SELECT IFNULL(pd.PatternType, 1) FROM PatternMaster pm LEFT JOIN PatternMoldingDetail pd ON pd.PatternId = pm.PatternId
                   WHERE pm.PatternId = PatternId), 0) AS PatternType;
END //

-- The pouring entry's lookups and saves. Grids arrive as JSON arrays of rows.

DROP PROCEDURE IF EXISTS CastingFurtherProcessDone //
CREATE PROCEDURE CastingFurtherProcessDone(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ProductionCasting c
    WHERE c.BatchId = BatchId AND c.FurtherProcessDone = 1
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId);
END //

-- 1 when the heat has a chemical reading.
DROP PROCEDURE IF EXISTS CheckChemicalProperties //
CREATE PROCEDURE CheckChemicalProperties(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT COUNT(*) FROM ProductionBatch b
    WHERE b.BatchId = BatchId AND IFNULL(b.ChemFirstReading, '') <> '';
END //

-- How many castings of other heats of the entity carry the heat code.
DROP PROCEDURE IF EXISTS CheckHeatCode //
CREATE PROCEDURE CheckHeatCode(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN HeatCode VARCHAR(100), IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ProductionCasting c
    JOIN ProductionBatch b ON b.BatchId = c.BatchId
    WHERE c.HeatCode = HeatCode AND c.BatchId <> BatchId AND b.EntityId = EntityId AND b.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting //
CREATE PROCEDURE FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.PatternId, d.MoldTypeId, d.MoldTypeId AS MoldType, d.CastingId AS CastingID, b.BatchNo, d.Qty AS PourQty
    FROM PouringDetail d JOIN ProductionBatch b ON b.BatchId = d.BatchId
    WHERE d.BatchId = BatchId AND d.DetailType = 'MoldTypeIdXML' ORDER BY d.PouringDetailId;
END //

-- The bill of quantities for pouring of the casting, or of the castings in CastingIdString (quoted ids, comma separated),
-- with each item's plant stock and what the heat already consumed of it.
DROP PROCEDURE IF EXISTS FetchBOQByCastingID //
CREATE PROCEDURE FetchBOQByCastingID(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN CastingIdString VARCHAR(8000), IN MetalId BIGINT)
BEGIN
    SELECT m.CastingId, m.CastingId AS Casting_ID, t.PurchaseItemId, i.ItemName, t.Qty AS QtyPerCasting, t.Qty,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = t.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.BatchId = BatchId AND d.DetailType = 'BOQ' AND d.ItemId = t.PurchaseItemId AND d.CastingId = m.CastingId), 0) AS ConsumedQty,
        0.0e0 AS Consumption
    FROM BOQMaster m JOIN BOQTrans t ON t.BOQId = m.BOQId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = t.PurchaseItemId
    WHERE (m.CastingId = CastingId OR FIND_IN_SET(m.CastingId, REPLACE(REPLACE(IFNULL(CastingIdString, ''), '''', ''), ' ', '')) > 0)
      AND m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsBlock = 0
      AND (MetalId = 0 OR m.MetalId IN (0, MetalId))
    ORDER BY m.CastingId, t.BOQTransId;
END //

DROP PROCEDURE IF EXISTS FetchBOQDetail //
CREATE PROCEDURE FetchBOQDetail(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.CastingId, d.ItemId AS PurchaseItemId, IFNULL(i.ItemName, d.ItemName) AS ItemName, d.Qty AS ConsumedQty
    FROM PouringDetail d LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = d.ItemId
    WHERE d.BatchId = BatchId AND d.DetailType = 'BOQ' ORDER BY d.PouringDetailId;
END //

DROP PROCEDURE IF EXISTS FetchCoreDetailPouringForMelting //
CREATE PROCEDURE FetchCoreDetailPouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.ItemId AS CoreId, cm.CoreName, d.CastingId, d.MoldTypeId, d.Qty
    FROM PouringDetail d LEFT JOIN CoreMaster cm ON cm.CoreId = d.ItemId
    WHERE d.BatchId = BatchId AND d.DetailType = 'Core' ORDER BY d.PouringDetailId;
END //

-- The casting's open order lines: ordered, already poured against them and still pending.
DROP PROCEDURE IF EXISTS FetchCustomerOrderDetailsPouringForMelting //
CREATE PROCEDURE FetchCustomerOrderDetailsPouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN PrintOrderNo TINYINT(1))
BEGIN
    SELECT t.CastingId AS CastingID, o.OrderUniqueId AS CustomerOrderId,
        IF(PrintOrderNo = 1, o.CustomerOrderNo, o.OaSRNo) AS CustomerOrderNo, t.OrderItemId AS OrderTranseId,
        t.Qty AS PlanQty,
        IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.DetailType = 'Order' AND d.ItemId = o.OrderUniqueId AND d.CastingId = t.CastingId), 0) AS AlreadyPouredQty,
        t.Qty - IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.DetailType = 'Order' AND d.ItemId = o.OrderUniqueId AND d.CastingId = t.CastingId), 0) AS PendingQty,
        IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.DetailType = 'Order' AND d.ItemId = o.OrderUniqueId AND d.CastingId = t.CastingId AND d.BatchId = BatchId), 0) AS PourQty,
        0 AS BatchStock, '' AS HeatCode
    FROM OrderMaster o JOIN OrderTrans t ON t.OrderID = o.OrderID
    WHERE t.CastingId = CastingId AND o.EntityId = EntityId AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND t.IsShortClose = 0
    ORDER BY o.OrderDate, t.OrderItemId;
END //

DROP PROCEDURE IF EXISTS FetchHeatCodeHistoryEdit //
CREATE PROCEDURE FetchHeatCodeHistoryEdit(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.CastingId AS CastingID, d.HeatCode, d.Qty
    FROM PouringDetail d WHERE d.BatchId = BatchId AND d.DetailType = 'HeatCode' ORDER BY d.PouringDetailId;
END //

-- The mold types of the heat whose molds were knocked out (poured).
DROP PROCEDURE IF EXISTS FetchKnockoutMoldTypeId //
CREATE PROCEDURE FetchKnockoutMoldTypeId(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT DISTINCT d.MoldTypeId, d.PatternId FROM PouringDetail d
    WHERE d.BatchId = BatchId AND d.DetailType = 'MoldTypeIdXML' AND d.Qty > 0;
END //

DROP PROCEDURE IF EXISTS FetchMoldCavityForEdit //
CREATE PROCEDURE FetchMoldCavityForEdit(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN MoldTypeId CHAR(36))
BEGIN
    SELECT c.CastingId, cm.CastingName, cm.CastingCode, c.PatternId, c.MoldTypeId, c.Cavity, c.ProdQnty, c.NetWeight AS CastingNetWeight, c.GrossWeight
    FROM ProductionCasting c LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId AND c.MoldTypeId = MoldTypeId ORDER BY c.ProductionCastingId;
END //

-- The plan rows of the day's plans (or of the heat's plan) with their poured quantity.
DROP PROCEDURE IF EXISTS FetchPlanningRecordPouring //
CREATE PROCEDURE FetchPlanningRecordPouring(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN PlanDate DATETIME)
BEGIN
    SELECT t.PlanTransId AS PlanId, t.PlanMasterId AS PlanMasterID, DATE_FORMAT(t.PlanDate, '%d %b %Y') AS PlanDate,
        t.CastingId, cm.CastingName, t.PatternId, t.PlanQty,
        IFNULL((SELECT SUM(c.ProdQnty) FROM ProductionCasting c WHERE c.BatchId = BatchId AND c.CastingId = t.CastingId), 0) AS PouredQty,
        DATE_FORMAT(PlanDate, '%d %b %Y') AS ActualDate,
        IFNULL((SELECT SUM(c.ProdQnty) FROM ProductionCasting c WHERE c.BatchId = BatchId AND c.CastingId = t.CastingId), 0) AS ActualQty,
        '' AS Result, 0 AS MyReasonId
    FROM PlanningTrans t JOIN PlanningMaster m ON m.PlanMasterId = t.PlanMasterId
    LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND DATE(t.PlanDate) = DATE(PlanDate)
    ORDER BY t.PlanTransId;
END //

-- The heat's poured quantity per casting and ladle (one ladle per heat code).
DROP PROCEDURE IF EXISTS FetchPourQtyLaddleMapping //
CREATE PROCEDURE FetchPourQtyLaddleMapping(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.CastingId, c.HeatCode AS LaddleNo, SUM(c.ProdQnty) AS PourQty, SUM(c.ProdQnty * c.GrossWeight) AS PourWeight
    FROM ProductionCasting c WHERE c.BatchId = BatchId GROUP BY c.CastingId, c.HeatCode;
END //

DROP PROCEDURE IF EXISTS FetchPourQtyLaddlePouringForMelting //
CREATE PROCEDURE FetchPourQtyLaddlePouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.HeatCode AS LaddleNo, SUM(c.ProdQnty) AS PourQty, SUM(c.ProdQnty * c.GrossWeight) AS PourWeight
    FROM ProductionCasting c WHERE c.BatchId = BatchId GROUP BY c.HeatCode;
END //

DROP PROCEDURE IF EXISTS FetchPouringPlanReason //
CREATE PROCEDURE FetchPouringPlanReason(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.PlanMasterId AS PlanMasterID, d.CastingId, d.Reason AS Result, d.Qty AS PouredQty
    FROM PouringDetail d WHERE d.BatchId = BatchId AND d.DetailType = 'Reason' ORDER BY d.PouringDetailId;
END //

DROP PROCEDURE IF EXISTS FetchProductionBatchNoAll //
CREATE PROCEDURE FetchProductionBatchNoAll(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (PlantId = 0 OR b.PlantId = PlantId)
    ORDER BY b.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS FetchProductionCastingData //
CREATE PROCEDURE FetchProductionCastingData(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.CastingId AS CastingID, cm.CastingName, cm.CastingCode, c.PatternId, c.MoldTypeId, c.ProdQnty, c.OkQnty,
        c.NetWeight, c.GrossWeight, c.HeatCode
    FROM ProductionCasting c LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId ORDER BY c.ProductionCastingId;
END //

-- The heat's batch grid for editing.
DROP PROCEDURE IF EXISTS FetchProductionEditDataSandPouringForMelting //
CREATE PROCEDURE FetchProductionEditDataSandPouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.CastingId AS CastingID, cm.CastingName, cm.CastingCode, c.PatternId, c.MoldTypeId, b.MetalId,
        c.NetWeight, c.GrossWeight, c.ProdQnty, c.OkQnty, c.Cavity, c.HeatCode, b.BatchNo, b.EntryNo, b.ProductionDate, b.CustomerCode
    FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId ORDER BY c.ProductionCastingId;
END //

DROP PROCEDURE IF EXISTS FetchRRValueForMeltingPouring //
CREATE PROCEDURE FetchRRValueForMeltingPouring(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.ReturnQty AS RRQty
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    WHERE c.BatchId = BatchId AND c.Type = 'R' ORDER BY c.ConsumptionId;
END //

-- CastingIdString: quoted casting ids separated by commas (a leading comma allowed).
DROP PROCEDURE IF EXISTS GetBOQByCastingID //
CREATE PROCEDURE GetBOQByCastingID(IN CastingIdString VARCHAR(8000), IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT m.CastingId, m.CastingId AS Casting_ID, t.PurchaseItemId, i.ItemName, t.Qty AS QtyPerCasting, t.Qty,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = t.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.BatchId = BatchId AND d.DetailType = 'BOQ' AND d.ItemId = t.PurchaseItemId AND d.CastingId = m.CastingId), 0) AS ConsumedQty,
        0.0e0 AS Consumption
    FROM BOQMaster m JOIN BOQTrans t ON t.BOQId = m.BOQId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = t.PurchaseItemId
    WHERE FIND_IN_SET(m.CastingId, REPLACE(REPLACE(CastingIdString, '''', ''), ' ', '')) > 0
      AND m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsBlock = 0
    ORDER BY m.CastingId, t.BOQTransId;
END //

DROP PROCEDURE IF EXISTS GetCastingCodeFromMetal //
CREATE PROCEDURE GetCastingCodeFromMetal(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT c.CastingId, c.CastingCode FROM CastingMaster c JOIN CastingMetalMapping mm ON mm.CastingId = c.CastingId
    WHERE mm.MetalId = MetalId AND c.EntityId = EntityId AND c.IsActive = 1 ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingNameFromMetal //
CREATE PROCEDURE GetCastingNameFromMetal(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, c.PatternId FROM CastingMaster c JOIN CastingMetalMapping mm ON mm.CastingId = c.CastingId
    WHERE mm.MetalId = MetalId AND c.EntityId = EntityId AND c.IsActive = 1 ORDER BY c.CastingName;
END //

-- The charges used with the metal (from the heats melted with it), newest first.
DROP PROCEDURE IF EXISTS GetChargeNameRecord //
CREATE PROCEDURE GetChargeNameRecord(IN MetalId BIGINT, IN EntityId INT)
BEGIN
    SELECT c.ChargeId, c.ChargeName FROM ChargeMaster c
    WHERE c.EntityId = EntityId
      AND (EXISTS (SELECT 1 FROM ProductionBatch b WHERE b.ChargeName = c.ChargeName AND b.MetalId = MetalId AND b.EntityId = EntityId)
           OR NOT EXISTS (SELECT 1 FROM ProductionBatch b WHERE b.MetalId = MetalId AND b.EntityId = EntityId AND b.ChargeName IS NOT NULL))
    ORDER BY c.ChargeName;
END //

-- The cores the casting needs for the poured molds against their stock (Tables[0]) and the heat's cores (Tables[1]).
DROP PROCEDURE IF EXISTS GetCoreStockDetails //
CREATE PROCEDURE GetCoreStockDetails(IN RowIndex INT, IN EditBatchId BIGINT, IN CoreConsumption TINYINT(1), IN PouredQty INT, IN MoldTypeId CHAR(36), IN CastingId CHAR(36), IN BatchId BIGINT, IN MetalId BIGINT, IN PlantId BIGINT)
BEGIN
    SELECT RowIndex AS RowIndex, cm.CoreId, cm.CoreName, cm.NoOfCorePerCasting AS CoreperCasting,
        cm.NoOfCorePerCasting * PouredQty AS Qty,
        IFNULL((SELECT SUM(s.Qty) FROM CoreStock s WHERE s.CoreId = cm.CoreId AND s.PlantId = PlantId), 0)
          + IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.BatchId = EditBatchId AND d.DetailType = 'Core' AND d.ItemId = cm.CoreId), 0) AS Stock,
        CoreConsumption AS CoreConsumption
    FROM CoreMaster cm WHERE cm.CastingId = CastingId AND cm.IsDeleted = 0 ORDER BY cm.CoreName;
    SELECT d.ItemId AS CoreId, d.CastingId, d.MoldTypeId, d.Qty FROM PouringDetail d WHERE d.BatchId = EditBatchId AND d.DetailType = 'Core';
END //

-- The melting furnaces with the capacity poured so far in the heat.
DROP PROCEDURE IF EXISTS GetFurnaceCapacityForProduction //
CREATE PROCEDURE GetFurnaceCapacityForProduction(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.Furnace, b.FurnaceCapacity,
        IFNULL((SELECT SUM(c.ProdQnty * c.GrossWeight) FROM ProductionCasting c WHERE c.BatchId = b.BatchId), 0) AS PouredWeight
    FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

-- Whether the casting is poured with a test bar (a test-bar item in its bill of quantities).
DROP PROCEDURE IF EXISTS GetIsTestBarByCastingId //
CREATE PROCEDURE GetIsTestBarByCastingId(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT c.CastingId,
        IF(EXISTS (SELECT 1 FROM BOQMaster m JOIN BOQTrans t ON t.BOQId = m.BOQId JOIN PurchaseItemMaster i ON i.PurchaseItemId = t.PurchaseItemId
                   WHERE m.CastingId = c.CastingId AND m.IsDeleted = 0 AND i.ItemName LIKE '%test bar%'), 1, 0) AS IsTestBar
    FROM CastingMaster c WHERE c.CastingId = CastingId;
END //

-- The molding entries of the casting and pattern whose molds are not all poured yet.
DROP PROCEDURE IF EXISTS GetMoldProductionEntryList //
CREATE PROCEDURE GetMoldProductionEntryList(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN CastingId CHAR(36), IN PatternId CHAR(36))
BEGIN
    SELECT m.MoldingEntryId AS MoldingEntryMasterId, m.EntryNo, m.MoldingDate, t.PatternId, t.CastingId, m.MoldTypeId, m.OkQty, t.HeatCode
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans t ON t.MoldingEntryId = m.MoldingEntryId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND t.CastingId = CastingId
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR t.PatternId = PatternId)
    ORDER BY m.MoldingDate, m.EntryNo;
END //

-- The plant the heat was poured in, or else the plant asked for, or else the entity's first plant.
DROP PROCEDURE IF EXISTS GetPlantIdByType //
CREATE PROCEDURE GetPlantIdByType(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT x.PlantId FROM (SELECT COALESCE((SELECT b.PlantId FROM ProductionBatch b WHERE b.BatchId = BatchId AND BatchId > 0),
                    (SELECT p.PlantId FROM PlantMaster p WHERE p.PlantId = PlantId AND p.IsDeleted = 0),
                    (SELECT p.PlantId FROM PlantMaster p WHERE p.EntityId = EntityId AND p.IsDeleted = 0 ORDER BY p.PlantId LIMIT 1)) AS PlantId) x
    WHERE x.PlantId IS NOT NULL;
END //

-- Saves a new pouring: the heat, its castings and its details; returns the heat's BatchId.
DROP PROCEDURE IF EXISTS InsertPouringEntry //
CREATE PROCEDURE InsertPouringEntry(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN BatchNo VARCHAR(100), IN EntryNo VARCHAR(50),
    IN ProductionDate DATETIME, IN HeatCode VARCHAR(100), IN CustomerCode VARCHAR(100), IN MetalId BIGINT, IN ChargeName VARCHAR(200),
    IN OperatorId INT, IN FurnaceCapacity DOUBLE, IN PassOut TINYINT(1), IN Helpers LONGTEXT, IN RRItems LONGTEXT, IN Castings LONGTEXT, IN BOQItems LONGTEXT,
    IN Cores LONGTEXT, IN MoldTypes LONGTEXT, IN Reasons LONGTEXT, IN MoldTypeIdXML LONGTEXT, IN HeatCodes LONGTEXT, IN Images LONGTEXT)
BEGIN
    DECLARE v_BatchId BIGINT;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, EntityId, PlantId, MetalId, ChargeName, BatchType, EntryNo, ProductionDate, CustomerCode, OperatorId, FurnaceCapacity, PassOut)
    VALUES (BatchNo, HeatCode, EntityId, PlantId, MetalId, ChargeName, 1, EntryNo, ProductionDate, CustomerCode, OperatorId, FurnaceCapacity, PassOut);
    SET v_BatchId = LAST_INSERT_ID();
    CALL SavePouringGrids(v_BatchId, HeatCode, Helpers, RRItems, Castings, BOQItems, Cores, MoldTypes, Reasons, MoldTypeIdXML, HeatCodes, Images);
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details) VALUES (v_BatchId, 'Pouring', 'Insert', EntryNo);
    SELECT v_BatchId;
END //

-- Saves the edit of a pouring: the heat's header, its grids replaced, deleted images removed; returns the BatchId.
DROP PROCEDURE IF EXISTS UpdateProductionSandPouringForMelting //
CREATE PROCEDURE UpdateProductionSandPouringForMelting(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN BatchNo VARCHAR(100), IN EntryNo VARCHAR(50),
    IN ProductionDate DATETIME, IN HeatCode VARCHAR(100), IN CustomerCode VARCHAR(100), IN MetalId BIGINT, IN ChargeName VARCHAR(200),
    IN OperatorId INT, IN FurnaceCapacity DOUBLE, IN PassOut TINYINT(1), IN Helpers LONGTEXT, IN RRItems LONGTEXT, IN Castings LONGTEXT, IN BOQItems LONGTEXT,
    IN Cores LONGTEXT, IN MoldTypes LONGTEXT, IN Reasons LONGTEXT, IN MoldTypeIdXML LONGTEXT, IN HeatCodes LONGTEXT, IN Images LONGTEXT, IN DeleteImages LONGTEXT)
BEGIN
    UPDATE ProductionBatch b SET b.BatchNo = IFNULL(BatchNo, b.BatchNo), b.HeatNo = IFNULL(HeatCode, b.HeatNo), b.MetalId = MetalId,
        b.ChargeName = IFNULL(ChargeName, b.ChargeName), b.ProductionDate = ProductionDate, b.CustomerCode = CustomerCode,
        b.OperatorId = OperatorId, b.FurnaceCapacity = FurnaceCapacity, b.PassOut = PassOut, b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId;
    DELETE c FROM ProductionCasting c WHERE c.BatchId = BatchId;
    DELETE d FROM PouringDetail d WHERE d.BatchId = BatchId;
    DELETE r FROM BatchChargeConsumption r WHERE r.BatchId = BatchId AND r.Type = 'R';
    DELETE i FROM BatchImage i
    JOIN JSON_TABLE(IFNULL(DeleteImages, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo')) j ON j.Photo = i.Photo
    WHERE i.BatchId = BatchId;
    CALL SavePouringGrids(BatchId, HeatCode, Helpers, RRItems, Castings, BOQItems, Cores, MoldTypes, Reasons, MoldTypeIdXML, HeatCodes, Images);
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details) VALUES (BatchId, 'Pouring', 'Update', EntryNo);
    SELECT BatchId;
END //

-- The rows of a pouring's grids, shared by the insert and the update.
DROP PROCEDURE IF EXISTS SavePouringGrids //
CREATE PROCEDURE SavePouringGrids(IN p_BatchId BIGINT, IN p_HeatCode VARCHAR(100), IN Helpers LONGTEXT, IN RRItems LONGTEXT, IN Castings LONGTEXT, IN BOQItems LONGTEXT,
    IN Cores LONGTEXT, IN MoldTypes LONGTEXT, IN Reasons LONGTEXT, IN MoldTypeIdXML LONGTEXT, IN HeatCodes LONGTEXT, IN Images LONGTEXT)
BEGIN
    INSERT INTO ProductionCasting (BatchId, CastingId, PatternId, MoldTypeId, ProdQnty, OkQnty, Cavity, NetWeight, GrossWeight, HeatCode)
    SELECT p_BatchId, j.CastingID, NULLIF(j.PatternId, ''), NULLIF(j.MoldTypeId, ''), IFNULL(j.ProdQnty, 0), IFNULL(j.ProdQnty, 0), IFNULL(j.Cavity, 1),
        IFNULL(j.NetWeight, 0), IFNULL(j.GrossWeight, 0), IFNULL(NULLIF(j.HeatCode, ''), p_HeatCode)
    FROM JSON_TABLE(IFNULL(Castings, '[]'), '$[*]' COLUMNS (CastingID VARCHAR(36) PATH '$.CastingID', PatternId VARCHAR(36) PATH '$.PatternId',
        MoldTypeId VARCHAR(36) PATH '$.MoldTypeId', ProdQnty INT PATH '$.ProdQnty', Cavity INT PATH '$.Cavity',
        NetWeight DOUBLE PATH '$.NetWeight', GrossWeight DOUBLE PATH '$.GrossWeight', HeatCode VARCHAR(100) PATH '$.HeatCode')) j
    WHERE IFNULL(j.CastingID, '') <> '';
    INSERT INTO PouringDetail (BatchId, DetailType, ItemId, ItemName, CastingId, Qty)
    SELECT p_BatchId, 'BOQ', j.PurchaseItemId, j.ItemName, NULLIF(j.CastingID, ''), IFNULL(j.Qty, 0)
    FROM JSON_TABLE(IFNULL(BOQItems, '[]'), '$[*]' COLUMNS (PurchaseItemId VARCHAR(36) PATH '$.PurchaseItemId', ItemName VARCHAR(200) PATH '$.ItemName',
        CastingID VARCHAR(36) PATH '$.CastingID', Qty DOUBLE PATH '$.Qty')) j;
    INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ReturnQty)
    SELECT p_BatchId, (SELECT b.EntityId FROM ProductionBatch b WHERE b.BatchId = p_BatchId), j.PurchaseItemId, 'R', IFNULL(j.RRQty, 0)
    FROM JSON_TABLE(IFNULL(RRItems, '[]'), '$[*]' COLUMNS (PurchaseItemId VARCHAR(36) PATH '$.PurchaseItemId', RRQty DOUBLE PATH '$.RRQty')) j
    WHERE IFNULL(j.PurchaseItemId, '') <> '';
    INSERT INTO PouringDetail (BatchId, DetailType, ItemId, CastingId, MoldTypeId, Qty)
    SELECT p_BatchId, 'Core', j.CoreId, NULLIF(j.CastingID, ''), NULLIF(j.MoldTypeId, ''), IFNULL(j.Qty, 0)
    FROM JSON_TABLE(IFNULL(Cores, '[]'), '$[*]' COLUMNS (CoreId VARCHAR(36) PATH '$.CoreId', CastingID VARCHAR(36) PATH '$.CastingID', MoldTypeId VARCHAR(36) PATH '$.MoldTypeId', Qty DOUBLE PATH '$.Qty')) j;
    INSERT INTO PouringDetail (BatchId, DetailType, MoldTypeId, CastingId, Qty)
    SELECT p_BatchId, 'MoldType', NULLIF(j.MoldTypeId, ''), NULLIF(j.CastingID, ''), IFNULL(j.PourQty, 0)
    FROM JSON_TABLE(IFNULL(MoldTypes, '[]'), '$[*]' COLUMNS (MoldTypeId VARCHAR(36) PATH '$.MoldTypeId', CastingID VARCHAR(36) PATH '$.CastingID', PourQty DOUBLE PATH '$.PourQty')) j;
    INSERT INTO PouringDetail (BatchId, DetailType, PatternId, MoldTypeId, CastingId, Qty)
    SELECT p_BatchId, 'MoldTypeIdXML', NULLIF(j.PatternId, ''), NULLIF(IFNULL(j.MoldType, j.MoldTypeId), ''), NULLIF(j.CastingID, ''), IFNULL(j.PourQty, 0)
    FROM JSON_TABLE(IFNULL(MoldTypeIdXML, '[]'), '$[*]' COLUMNS (PatternId VARCHAR(36) PATH '$.PatternId', MoldType VARCHAR(36) PATH '$.MoldType',
        MoldTypeId VARCHAR(36) PATH '$.MoldTypeId', CastingID VARCHAR(36) PATH '$.CastingID', PourQty DOUBLE PATH '$.PourQty')) j;
    INSERT INTO PouringDetail (BatchId, DetailType, CastingId, PlanMasterId, Reason, Qty)
    SELECT p_BatchId, 'Reason', NULLIF(j.CastingId, ''), IFNULL(j.PlanMasterID, 0), j.Result, IFNULL(j.PouredQty, 0)
    FROM JSON_TABLE(IFNULL(Reasons, '[]'), '$[*]' COLUMNS (CastingId VARCHAR(36) PATH '$.CastingId', PlanMasterID BIGINT PATH '$.PlanMasterID',
        Result VARCHAR(500) PATH '$.Result', PouredQty DOUBLE PATH '$.PouredQty')) j;
    INSERT INTO PouringDetail (BatchId, DetailType, CastingId, HeatCode, Qty)
    SELECT p_BatchId, 'HeatCode', NULLIF(j.CastingID, ''), j.HeatCode, IFNULL(j.Qty, 0)
    FROM JSON_TABLE(IFNULL(HeatCodes, '[]'), '$[*]' COLUMNS (CastingID VARCHAR(36) PATH '$.CastingID', HeatCode VARCHAR(100) PATH '$.HeatCode', Qty DOUBLE PATH '$.Qty')) j;
    INSERT INTO PouringDetail (BatchId, DetailType, ItemId, ItemName)
    SELECT p_BatchId, 'Helper', j.OperatorID, j.OperatorName
    FROM JSON_TABLE(IFNULL(Helpers, '[]'), '$[*]' COLUMNS (OperatorID INT PATH '$.OperatorID', OperatorName VARCHAR(200) PATH '$.OperatorName')) j;
    INSERT INTO BatchImage (BatchId, ImageType, Photo, SrNo)
    SELECT p_BatchId, 1, j.Photo, IFNULL(j.SrNo, 0)
    FROM JSON_TABLE(IFNULL(Images, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', SrNo INT PATH '$.SrNo')) j
    WHERE IFNULL(j.Photo, '') <> '';
END //

-- Pouring weight calculation of the production form

DROP PROCEDURE IF EXISTS SetPouringCalculation //
CREATE PROCEDURE SetPouringCalculation(IN BatchId BIGINT, IN EntityId INT, IN Batch LONGTEXT, IN RR LONGTEXT)
BEGIN
    DECLARE charged DOUBLE DEFAULT IFNULL((SELECT SUM(bc.ChargingQty - bc.ReturnQty) FROM BatchChargeConsumption bc WHERE bc.BatchId = BatchId), 0);
    SELECT ROUND(IFNULL(SUM(j.NetWeight * j.ProdQnty), 0), 3) AS TotalNetWeight, ROUND(IFNULL(SUM(j.GrossWeight * j.ProdQnty), 0), 3) AS TotalGrossWeight,
           charged AS ChargedQty, ROUND(IFNULL(SUM(j.NetWeight * j.ProdQnty), 0) * 100 / NULLIF(charged, 0), 2) AS Yield
    FROM JSON_TABLE(IFNULL(Batch, '[]'), '$[*]' COLUMNS (NetWeight DOUBLE PATH '$.NetWeight', GrossWeight DOUBLE PATH '$.GrossWeight', ProdQnty INT PATH '$.ProdQnty')) j;
    SELECT j.PurchaseItemId, j.ItemName, j.RRQty
    FROM JSON_TABLE(IFNULL(RR, '[]'), '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.PurchaseItemId', ItemName VARCHAR(300) PATH '$.ItemName', RRQty DOUBLE PATH '$.RRQty')) j;
END //

DELIMITER ;
