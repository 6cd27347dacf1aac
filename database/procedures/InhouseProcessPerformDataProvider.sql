-- In-house process perform: stock at the casting's process, heats, shifts, reasons, floor items and machine bookings.
DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingProcessStock //
CREATE PROCEDURE GetCastingProcessStock(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT CAST(IFNULL(SUM(s.Qty), 0) AS SIGNED) AS Stock FROM CastingStock s WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId) AND (IFNULL(HeatNo, '') = '' OR s.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId);
END //

DROP PROCEDURE IF EXISTS GetProcessBatchDetails //
CREATE PROCEDURE GetProcessBatchDetails(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT, IN MethodFlag INT, IN IsCastCodeEnable TINYINT(1), IN PrintOrderNo TINYINT(1))
BEGIN
    SELECT s.HeatNo, IF(IsCastCodeEnable, s.HeatCode, NULL) AS HeatCode, b.BatchId, b.BatchNo, DATE_FORMAT(IFNULL(s.ProductionDate, b.ProductionDate), '%Y-%m-%d') AS StockDate,
           CAST(SUM(s.Qty) AS SIGNED) AS BatchStock, SUM(s.Qty) * MAX(c.NetWeight) AS BatchWeight
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId LEFT JOIN ProductionBatch b ON b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId
    WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId) AND (IFNULL(HeatNo, '') = '' OR s.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
    GROUP BY s.HeatNo, IF(IsCastCodeEnable, s.HeatCode, NULL), b.BatchId, b.BatchNo, DATE_FORMAT(IFNULL(s.ProductionDate, b.ProductionDate), '%Y-%m-%d')
    HAVING SUM(s.Qty) > 0
    ORDER BY IF(MethodFlag = 1, StockDate, NULL) DESC, StockDate, s.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetRejectionReworkProcess //
CREATE PROCEDURE GetRejectionReworkProcess(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT rc.ProcessId, pm.ProcessName, rc.Sequence FROM CastingRouteCard rc JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
    WHERE rc.CastingId = CastingId AND rc.Sequence <= IFNULL((SELECT r2.Sequence FROM CastingRouteCard r2 WHERE r2.CastingId = CastingId AND r2.ProcessId = ProcessId LIMIT 1), 2147483647)
    ORDER BY rc.Sequence;
END //

DROP PROCEDURE IF EXISTS GetProcessShift //
CREATE PROCEDURE GetProcessShift(IN ProcessId CHAR(36), IN EntityId INT)
BEGIN
    SELECT sm.ShiftId, sm.ShiftName, sm.StartTime, sm.EndTime FROM ShiftMaster sm
    WHERE sm.EntityId = EntityId AND sm.IsDeleted = 0
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR NOT EXISTS (SELECT 1 FROM ShiftProcess sp WHERE sp.ProcessId = ProcessId)
           OR EXISTS (SELECT 1 FROM ShiftProcess sp WHERE sp.ShiftId = sm.ShiftId AND sp.ProcessId = ProcessId))
    ORDER BY sm.StartTime;
END //

DROP PROCEDURE IF EXISTS GetCastingProcessWeight //
CREATE PROCEDURE GetCastingProcessWeight(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT CAST(IFNULL((SELECT cm.FettlingWeight FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId AND cm.MetalId = MetalId AND cm.FettlingWeight > 0), c.NetWeight) AS DOUBLE) AS Weight
    FROM CastingMaster c WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS GetRouteCardEarlierProcessDefaultInspection //
CREATE PROCEDURE GetRouteCardEarlierProcessDefaultInspection(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT rc.ProcessId, pm.ProcessName, rc.Sequence FROM CastingRouteCard rc JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
    WHERE rc.CastingId = CastingId AND pm.IsInspection = 1
      AND rc.Sequence < IFNULL((SELECT r2.Sequence FROM CastingRouteCard r2 WHERE r2.CastingId = CastingId AND r2.ProcessId = ProcessId LIMIT 1), 2147483647)
    ORDER BY rc.Sequence;
END //

DROP PROCEDURE IF EXISTS GetAllCastingDetailsForSelectedProcessAndHeat //
CREATE PROCEDURE GetAllCastingDetailsForSelectedProcessAndHeat(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT, IN PrintOrderNo TINYINT(1), IN MethodFlag INT)
BEGIN
    SELECT s.CastingId, c.CastingCode, c.CastingName, s.HeatNo, s.HeatCode, s.ProcessId, CAST(SUM(s.Qty) AS SIGNED) AS Stock, SUM(s.Qty) * MAX(c.NetWeight) AS Weight
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId
    WHERE s.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.CastingId = CastingId) AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId) AND (IFNULL(HeatNo, '') = '' OR s.HeatNo = HeatNo)
      AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
    GROUP BY s.CastingId, c.CastingCode, c.CastingName, s.HeatNo, s.HeatCode, s.ProcessId HAVING SUM(s.Qty) > 0
    ORDER BY c.CastingCode, s.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetShiftStartEndTime //
CREATE PROCEDURE GetShiftStartEndTime(IN ShiftId BIGINT)
BEGIN
    SELECT sm.ShiftId, sm.ShiftName, sm.StartTime, sm.EndTime FROM ShiftMaster sm WHERE sm.ShiftId = ShiftId;
END //

DROP PROCEDURE IF EXISTS GetProcessDrawingNo //
CREATE PROCEDURE GetProcessDrawingNo(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId INT, IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT IFNULL((SELECT cm.DrawingNo FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId AND cm.MetalId = MetalId), c.DrawingNo) AS DrawingNo
    FROM CastingMaster c WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS GetProcessReason //
CREATE PROCEDURE GetProcessReason(IN EntityId INT, IN ProcessId CHAR(36), IN IsRejection INT, IN IsRework INT, IN IsFoundry INT, IN IsMachineShop INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName, r.ShortCode, r.ReasonType FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND r.IsDeleted = 0
      AND (IsMachineShop <> 1 OR IFNULL(r.ReasonType, '') IN ('', 'MachineShop'))
      AND (IsFoundry <> 1 OR IFNULL(r.ReasonType, '') IN ('', 'Foundry'))
    ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetFloorInventoryDet //
CREATE PROCEDURE GetFloorInventoryDet(IN PurchaseItemId CHAR(36), IN EntityId INT, IN PlantId INT, IN IsInwardBatchWise TINYINT(1))
BEGIN
    SELECT s.PurchaseItemId, pi.ItemCode, pi.ItemName, IF(IsInwardBatchWise, s.RawBatchId, NULL) AS RawBatchId, IF(IsInwardBatchWise, s.RawBatchNo, NULL) AS RawBatchNo, SUM(s.BatchStock) AS Stock
    FROM ItemBatchStock s LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = s.PurchaseItemId
    WHERE IFNULL(s.EntityId, EntityId) = EntityId AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.PurchaseItemId = PurchaseItemId) AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
    GROUP BY s.PurchaseItemId, pi.ItemCode, pi.ItemName, IF(IsInwardBatchWise, s.RawBatchId, NULL), IF(IsInwardBatchWise, s.RawBatchNo, NULL)
    HAVING SUM(s.BatchStock) > 0
    ORDER BY pi.ItemName;
END //

DROP PROCEDURE IF EXISTS CheckBookTime //
CREATE PROCEDURE CheckBookTime(IN MachineId CHAR(36), IN StartTime DATETIME, IN EndTime DATETIME, IN MachineShopEntryId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM MachineShopEntry m
    WHERE m.MachineId = MachineId AND m.EntityId = EntityId AND m.MachineShopEntryId <> IFNULL(MachineShopEntryId, 0)
      AND m.StartTime < EndTime AND m.EndTime > StartTime;
END //
DELIMITER ;
