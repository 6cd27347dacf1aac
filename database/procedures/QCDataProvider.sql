-- Quality: route-card processes, charts, casting dimension inspection and incoming inspection reports.
DELIMITER //

DROP PROCEDURE IF EXISTS RouteCardWisePrevProcess //
CREATE PROCEDURE RouteCardWisePrevProcess(IN CastingId CHAR(36), IN MetalId BIGINT, IN UserId BIGINT)
BEGIN
    SELECT rc.ProcessId AS ProcessID, pm.ProcessName, rc.Sequence AS ProcessSequence, rc.Sequence,
           IFNULL((SELECT MAX(r2.Sequence) FROM CastingRouteCard r2 WHERE r2.CastingId = rc.CastingId AND r2.Sequence < rc.Sequence), 0) AS PrevProcess, 1 AS IsEnabled,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = rc.CastingId AND s.ProcessId = rc.ProcessId), 0) AS SIGNED) AS ProcessStock,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = rc.CastingId), 0) AS SIGNED) AS TotalStock
    FROM CastingRouteCard rc JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
    WHERE rc.CastingId = CastingId
    ORDER BY rc.Sequence;
END //

DROP PROCEDURE IF EXISTS RouteCardWisePrevProcess2 //
CREATE PROCEDURE RouteCardWisePrevProcess2()
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, pm.Sequence AS ProcessSequence, pm.Sequence, 0 AS PrevProcess, 1 AS IsEnabled
    FROM ProcessMaster pm WHERE pm.IsDeleted = 0 ORDER BY pm.Sequence, pm.ProcessName;
END //

DROP PROCEDURE IF EXISTS OrderVsSalesChart //
CREATE PROCEDURE OrderVsSalesChart(IN CastingId CHAR(36), IN CustomerId CHAR(36), IN EntityId BIGINT, IN PlantId VARCHAR(200))
BEGIN
    SELECT m.IntMonth, MONTHNAME(STR_TO_DATE(m.IntMonth, '%m')) AS Months,
           IFNULL((SELECT SUM(ot.Qty) FROM OrderTrans ot JOIN OrderMaster o ON o.OrderID = ot.OrderID WHERE o.EntityId = EntityId AND o.IsDeleted = 0 AND MONTH(o.OrderDate) = m.IntMonth
                   AND YEAR(o.OrderDate) = YEAR(CURDATE()) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
                   AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)), 0) AS TotalOrder,
           IFNULL((SELECT SUM(dt.Qty) FROM DispatchTrans dt JOIN DispatchMaster d ON d.DispatchID = dt.DispatchID WHERE d.EntityId = EntityId AND d.IsDeleted = 0 AND d.IsCancel = 0
                   AND MONTH(d.DispatchDate) = m.IntMonth AND YEAR(d.DispatchDate) = YEAR(CURDATE()) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR d.CustomerId = CustomerId)
                   AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(d.PlantId, PlantId) > 0)), 0) AS TotalSales
    FROM (SELECT 1 AS IntMonth UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7
          UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10 UNION ALL SELECT 11 UNION ALL SELECT 12) m
    ORDER BY m.IntMonth;
END //

DROP PROCEDURE IF EXISTS InsertCastingDimInspEntry //
CREATE PROCEDURE InsertCastingDimInspEntry(IN ReportNo VARCHAR(50), IN InspectionDate DATETIME, IN CastingId CHAR(36), IN EntryNo VARCHAR(50), IN CreatedBy INT, IN EntityId INT, IN SeriesId BIGINT, IN OrderId CHAR(36), IN InspectionQty DECIMAL(18,3), IN Note VARCHAR(1000), IN UpdateSrNo INT, IN SampleQty DECIMAL(18,3), IN DrawingNo VARCHAR(100), IN IsStatic TINYINT(1), IN ProcessId CHAR(36), IN MetalId INT, IN SurfaceCondition VARCHAR(200), IN InspectionDetail LONGTEXT, IN HeatWiseEntry LONGTEXT)
BEGIN
    DECLARE id BIGINT;
    INSERT INTO CastingDimInspection (ReportNo, EntryNo, InspectionDate, CastingId, SeriesId, OrderId, InspectionQty, SampleQty, Note, UpdateSrNo, DrawingNo, IsStatic, ProcessId, MetalId,
        SurfaceCondition, EntityId, CreatedBy)
    VALUES (ReportNo, EntryNo, IFNULL(InspectionDate, NOW()), CastingId, NULLIF(SeriesId, 0), OrderId, IFNULL(InspectionQty, 0), IFNULL(SampleQty, 0), Note, IFNULL(UpdateSrNo, 0),
        DrawingNo, IFNULL(IsStatic, 0), ProcessId, MetalId, SurfaceCondition, EntityId, CreatedBy);
    SET id = LAST_INSERT_ID();
    INSERT INTO CastingDimInspectionDetail (InspectionId, SrNo, ParameterId, ColumnSrNo, ObserDim, Remarks, MeasuringTechId)
    SELECT id, IFNULL(j.SrNo, 0), IFNULL(j.ParameterId, 0), IFNULL(j.ColumnSrNo, 0), j.ObserDim, j.Remarks, j.MeasuringTechId
    FROM JSON_TABLE(IFNULL(InspectionDetail, '[]'), '$[*]' COLUMNS (SrNo INT PATH '$.SrNo', ParameterId INT PATH '$.ParameterId', ColumnSrNo INT PATH '$.ColumnSrNo',
        ObserDim DOUBLE PATH '$.ObserDim', Remarks VARCHAR(500) PATH '$.Remarks', MeasuringTechId VARCHAR(50) PATH '$.MeasuringTechId')) j;
    INSERT INTO CastingDimInspectionHeat (InspectionId, StockBatchId, BatchId, HeatCodeId, TransferQty, BatchWeight, ProcessId)
    SELECT id, j.StockBatchId, j.BatchId, j.HeatCodeId, IFNULL(j.TransferQty, 0), IFNULL(j.BatchWeight, 0), j.ProcessId
    FROM JSON_TABLE(IFNULL(HeatWiseEntry, '[]'), '$[*]' COLUMNS (StockBatchId BIGINT PATH '$.stockbatchid', BatchId BIGINT PATH '$.batchID', HeatCodeId BIGINT PATH '$.HeatCodeId',
        TransferQty INT PATH '$.TransferQty', BatchWeight DOUBLE PATH '$.BatchWeight', ProcessId CHAR(36) PATH '$.ProcessId')) j;
    SELECT id;
END //

DROP PROCEDURE IF EXISTS GradeWiseProductionChart //
CREATE PROCEDURE GradeWiseProductionChart(IN StartDate DATETIME, IN EndDate DATETIME, IN CustomerId CHAR(36), IN EntityId BIGINT, IN PlantId VARCHAR(200))
BEGIN
    SELECT t.MetalName, t.MetalId, t.GradewiseWeight AS TotalKg, t.GradewiseWeight, SUM(t.GradewiseWeight) OVER () AS TotalProduction,
           ROUND(t.GradewiseWeight * 100 / NULLIF(SUM(t.GradewiseWeight) OVER (), 0), 2) AS ProductionPer
    FROM (SELECT m.MetalName, m.MetalId, SUM(cp.OKQty * c.NetWeight) AS GradewiseWeight
          FROM CastingProduction cp JOIN CastingMaster c ON c.CastingId = cp.CastingId JOIN MetalMaster m ON m.MetalId = IFNULL(cp.MetalId, c.MetalId)
          WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId) AND (StartDate IS NULL OR StartDate < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (EndDate IS NULL OR EndDate < '1901-01-01' OR cp.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY)
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
          GROUP BY m.MetalName, m.MetalId) t
    ORDER BY t.MetalName;
END //

DROP PROCEDURE IF EXISTS CastingDimRejDetail //
CREATE PROCEDURE CastingDimRejDetail(IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN CastingId CHAR(36))
BEGIN
    SELECT i.InspectionId, i.ReportNo, i.EntryNo, i.InspectionDate, i.CastingId, c.CastingCode, c.CastingName, i.InspectionQty, i.SampleQty, i.DrawingNo, i.SurfaceCondition, i.Note
    FROM CastingDimInspection i LEFT JOIN CastingMaster c ON c.CastingId = i.CastingId
    WHERE i.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CastingId = CastingId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR i.InspectionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR i.InspectionDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY i.InspectionDate DESC, i.InspectionId DESC;
    SELECT d.InspectionId, d.SrNo, d.ParameterId, d.ColumnSrNo, d.ObserDim, d.Remarks, d.MeasuringTechId
    FROM CastingDimInspectionDetail d JOIN CastingDimInspection i ON i.InspectionId = d.InspectionId
    WHERE i.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CastingId = CastingId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR i.InspectionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR i.InspectionDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY d.InspectionId, d.SrNo, d.ColumnSrNo;
END //

DROP PROCEDURE IF EXISTS GetMaterialInspectionAnalsisReport //
CREATE PROCEDURE GetMaterialInspectionAnalsisReport(IN DateFrom DATETIME, IN DateTo DATETIME, IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN InwardId CHAR(36))
BEGIN
    SELECT g.GRNId, g.GRNNo, g.GRNDate, g.SupplierId, s.CustomerName AS SupplierName, pi.ItemName, gi.Qty, smi.InspectionDate, smi.Result, smi.Remarks, smi.InspectedBy,
           IF(smi.InspectionId IS NULL, 'Pending', 'Inspected') AS Status
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = gi.PurchaseItemId
    LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId LEFT JOIN SampleMaterialInspection smi ON smi.GRNItemId = gi.GRNItemId
    WHERE (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId) AND (IFNULL(InwardId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR CAST(g.GRNId AS CHAR) = InwardId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR g.GRNDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR g.GRNDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY g.GRNDate DESC, g.GRNNo;
END //

DROP PROCEDURE IF EXISTS GetPenddingRejectionReport //
CREATE PROCEDURE GetPenddingRejectionReport(IN DateFrom DATETIME, IN DateTo DATETIME, IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN InwardId CHAR(36))
BEGIN
    SELECT r.RejectionId, r.RejectionCode, r.RejectionDate, g.GRNNo, g.GRNDate, r.SupplierId, s.CustomerName AS SupplierName, pi.ItemName, r.Qty, r.Reason
    FROM RawMaterialRejection r LEFT JOIN GRNItem gi ON gi.GRNItemId = r.GRNItemId LEFT JOIN GRN g ON g.GRNId = gi.GRNId
    LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = r.PurchaseItemId LEFT JOIN CustomerMaster s ON s.CustomerId = r.SupplierId
    WHERE (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId) AND (IFNULL(InwardId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR CAST(g.GRNId AS CHAR) = InwardId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR r.RejectionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR r.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY r.RejectionDate DESC, r.RejectionId DESC;
END //

DROP PROCEDURE IF EXISTS GetIncomingInspectionReport //
CREATE PROCEDURE GetIncomingInspectionReport(IN StartDate DATETIME, IN EndDate DATETIME, IN PurchaseItemId CHAR(36), IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN ItemGroupId CHAR(36), IN ItemTypeId CHAR(36), IN ItemSubGroupId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT g.GRNNo, g.GRNDate, s.CustomerName AS SupplierName, pi.ItemCode, pi.ItemName, gi.Qty, gi.Rate,
           IFNULL((SELECT SUM(r.Qty) FROM RawMaterialRejection r WHERE r.GRNItemId = gi.GRNItemId), 0) AS RejectedQty,
           gi.Qty - IFNULL((SELECT SUM(r.Qty) FROM RawMaterialRejection r WHERE r.GRNItemId = gi.GRNItemId), 0) AS AcceptedQty
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId
    WHERE g.EntityId = EntityId AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId) AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
      AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemGroupId = ItemGroupId) AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemTypeId = ItemTypeId) AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemCategoryId = ItemSubGroupId)
      AND (StartDate IS NULL OR StartDate < '1901-01-01' OR g.GRNDate >= DATE(StartDate)) AND (EndDate IS NULL OR EndDate < '1901-01-01' OR g.GRNDate < DATE(EndDate) + INTERVAL 1 DAY) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
    ORDER BY g.GRNDate DESC, g.GRNNo;
END //

DROP PROCEDURE IF EXISTS GetQcGRNNo //
CREATE PROCEDURE GetQcGRNNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN InwardId CHAR(36), IN ReportType VARCHAR(50))
BEGIN
    SELECT DISTINCT g.GRNNo AS GrnNo, g.GRNId FROM GRN g
    WHERE (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId) AND (IFNULL(InwardId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR CAST(g.GRNId AS CHAR) = InwardId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR g.GRNDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR g.GRNDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(ReportType, '') <> 'Rejection' OR EXISTS (SELECT 1 FROM GRNItem gi JOIN RawMaterialRejection r ON r.GRNItemId = gi.GRNItemId WHERE gi.GRNId = g.GRNId))
    ORDER BY g.GRNNo;
END //
DELIMITER ;

-- The next entry and report number of a module (entry numbers counted in EntryNumberLog, report numbers from the series)
DELIMITER //

DROP PROCEDURE IF EXISTS FetchEntryNo //
CREATE PROCEDURE FetchEntryNo(IN `Date` DATETIME, IN EntityId BIGINT, IN `Month` INT, IN SeriesId BIGINT, IN Module VARCHAR(100), IN ModuleCode VARCHAR(10),
    IN PaddingZeros INT, IN CHeckDuplicate TINYINT(1))
BEGIN
    SELECT CONCAT(ModuleCode, LPAD((SELECT COUNT(*) FROM EntryNumberLog l WHERE l.EntityId = EntityId AND l.ModuleCode = ModuleCode) + 1, IFNULL(NULLIF(PaddingZeros, 0), 5), '0')) AS EntryNo,
           IFNULL((SELECT CONCAT(IFNULL(s.Prefix, ''), IFNULL(s.LastNo, IFNULL(s.StartNo, 0)) + 1) FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesId),
                  CONCAT(ModuleCode, LPAD((SELECT COUNT(*) FROM CastingDimInspection i WHERE i.EntityId = EntityId) + 1, IFNULL(NULLIF(PaddingZeros, 0), 5), '0'))) AS ReportNo;
END //

DELIMITER ;
