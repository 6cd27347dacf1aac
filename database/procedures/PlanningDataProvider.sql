DELIMITER //

-- PlanningDataProvider: the procurement planning register.

DROP PROCEDURE IF EXISTS GetProcurementRegisterDataList //
CREATE PROCEDURE GetProcurementRegisterDataList(IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT m.ProcurementMstID, m.ProcurementDate, m.Type, m.Rate, m.FromDate, m.ToDate, cm.CastingCode, cm.CastingName,
           (SELECT COUNT(*) FROM ProcurementPlanningTrans t WHERE t.ProcurementMstID = m.ProcurementMstID) AS ItemCount
    FROM ProcurementPlanningMaster m LEFT JOIN CastingMaster cm ON cm.CastingId = m.CastingId
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId
      AND (StartDate < '1900-01-01' OR m.ProcurementDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.ProcurementDate <= DATE(EndDate))
    ORDER BY m.ProcurementDate DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetProcurementDownloadData //
CREATE PROCEDURE GetProcurementDownloadData(IN ProcurementMstID CHAR(36))
BEGIN
    SELECT p.ItemCode, p.ItemName, u.UOM, t.RequiredQty, t.StockQty, GREATEST(t.RequiredQty - t.StockQty, 0) AS ProcurementQty, t.Rate,
           ROUND(GREATEST(t.RequiredQty - t.StockQty, 0) * t.Rate, 2) AS Amount
    FROM ProcurementPlanningTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = p.UOMId
    WHERE t.ProcurementMstID = ProcurementMstID ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS DeleteProcurementData //
CREATE PROCEDURE DeleteProcurementData(IN ProcurementMstID CHAR(36))
BEGIN
    UPDATE ProcurementPlanningMaster m SET m.IsDeleted = 1 WHERE m.ProcurementMstID = ProcurementMstID AND m.IsDeleted = 0;
END //

-- Table 0: the day's mold plan rows (PlanType 1); table 1: molds planned per mold line.
DROP PROCEDURE IF EXISTS GetMoldSheetDataForDailyMoldPlan //
CREATE PROCEDURE GetMoldSheetDataForDailyMoldPlan(IN EntityId INT, IN PlantId VARCHAR(500), IN PlanDate DATETIME)
BEGIN
    SELECT p.PlanMasterId, pt.PlanTransId, pm.PatternCode, cm.CastingName, cm.CastingCode, pt.PlanQty, pt.OrderNo, pm.MoldLineId,
        pt.PlanQty * cm.GrossWeight AS PlannedWeight
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(PlanDate)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
    ORDER BY pm.PatternCode;
    SELECT pm.MoldLineId, SUM(pt.PlanQty) AS PlanQty
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(PlanDate)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
    GROUP BY pm.MoldLineId;
END //

DROP PROCEDURE IF EXISTS GetSleeveAndRiserReqForDailyMoldPlan //
CREATE PROCEDURE GetSleeveAndRiserReqForDailyMoldPlan(IN EntityId INT, IN PlantId VARCHAR(500), IN PlanDate DATETIME)
BEGIN
    SELECT cm.CastingName, cm.CastingCode, SUM(pt.PlanQty) AS PlanQty, SUM(pt.SleeveQty * pt.PlanQty) AS SleeveRequired,
        SUM(pt.RiserQty * pt.PlanQty) AS RiserRequired
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(PlanDate)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
    GROUP BY cm.CastingName, cm.CastingCode
    ORDER BY cm.CastingName;
END //

-- Planned against actual: molds (plan type 1) from molding entries, cores (plan type 2) from core production.
DROP PROCEDURE IF EXISTS GetMoldCorePlanningReportDetails //
CREATE PROCEDURE GetMoldCorePlanningReportDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PlanType INT)
BEGIN
    SELECT p.PlanMasterId, p.PlanType, DATE_FORMAT(pt.PlanDate, '%d-%m-%Y') AS PlanDate, cm.CastingName, pm.PatternCode, c.CoreName,
        pt.PlanQty, pt.ReqCore,
        IF(p.PlanType = 2,
            IFNULL((SELECT SUM(t.QtyOk) FROM CoreProductionMaster cpm JOIN CoreProductionTrans t ON t.CoreProductionMasterId = cpm.CoreProductionMasterId
                    WHERE cpm.PlanMasterId = p.PlanMasterId AND cpm.IsDeleted = 0 AND t.CoreMasterId = pt.CoreId), 0),
            IFNULL((SELECT SUM(m.OkQty) FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
                    WHERE m.PlanMasterId = p.PlanMasterId AND m.IsDeleted = 0 AND mt.PatternId = pt.PatternId), 0)) AS ActualQty
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CoreMaster c ON c.CoreId = pt.CoreId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlanType, 0) = 0 OR p.PlanType = PlanType)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
      AND (FromDate IS NULL OR pt.PlanDate >= DATE(FromDate)) AND (ToDate IS NULL OR pt.PlanDate <= DATE(ToDate))
    ORDER BY pt.PlanDate, cm.CastingName;
END //

-- Table 0: the plans of the range; table 1: their rows.
DROP PROCEDURE IF EXISTS DailyPlanningDetails //
CREATE PROCEDURE DailyPlanningDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PlanType INT)
BEGIN
    SELECT p.PlanMasterId, DATE_FORMAT(p.PlanDate, '%d-%m-%Y') AS PlanDate, p.PlanType, p.ProductionBatchNo, p.Remarks,
        (SELECT SUM(pt.PlanQty) FROM PlanningTrans pt WHERE pt.PlanMasterId = p.PlanMasterId) AS PlanQty
    FROM PlanningMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlanType, 0) = 0 OR p.PlanType = PlanType)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
      AND (FromDate IS NULL OR p.PlanDate >= DATE(FromDate)) AND (ToDate IS NULL OR p.PlanDate <= DATE(ToDate))
    ORDER BY p.PlanDate;
    SELECT pt.PlanTransId, pt.PlanMasterId, DATE_FORMAT(pt.PlanDate, '%d-%m-%Y') AS PlanDate, cm.CastingName, pm.PatternCode, c.CoreName,
        pt.PlanQty, pt.ReqCore, pt.OrderNo, pr.ReasonName
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CoreMaster c ON c.CoreId = pt.CoreId
    LEFT JOIN PlanningReason pr ON pr.PlanningReasonId = pt.PlanningReasonId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlanType, 0) = 0 OR p.PlanType = PlanType)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
      AND (FromDate IS NULL OR p.PlanDate >= DATE(FromDate)) AND (ToDate IS NULL OR p.PlanDate <= DATE(ToDate))
    ORDER BY pt.PlanDate, pt.PlanTransId;
END //

-- How many molding and core production entries were booked against the plan.
DROP PROCEDURE IF EXISTS CheckPlanningUsed //
CREATE PROCEDURE CheckPlanningUsed(IN PlanMasterId BIGINT)
BEGIN
    SELECT (SELECT COUNT(*) FROM MoldingEntryMaster m WHERE m.PlanMasterId = PlanMasterId AND m.IsDeleted = 0)
         + (SELECT COUNT(*) FROM CoreProductionMaster c WHERE c.PlanMasterId = PlanMasterId AND c.IsDeleted = 0) AS UsedCount;
END //

DROP PROCEDURE IF EXISTS GetPlanningDetail //
CREATE PROCEDURE GetPlanningDetail(IN PlanMasterId BIGINT)
BEGIN
    SELECT pt.PlanTransId, pt.PlanMasterId, DATE_FORMAT(pt.PlanDate, '%d-%m-%Y') AS PlanDate, pt.CastingId, cm.CastingName, pt.PatternId, pm.PatternCode,
        pt.CoreId, c.CoreName, pt.PlanQty, pt.ReqCore, pt.OrderNo, pt.PlanningReasonId
    FROM PlanningTrans pt
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CoreMaster c ON c.CoreId = pt.CoreId
    WHERE pt.PlanMasterId = PlanMasterId
    ORDER BY pt.PlanDate, pt.PlanTransId;
END //

DROP PROCEDURE IF EXISTS FetchPlanningProductionBatchno //
CREATE PROCEDURE FetchPlanningProductionBatchno(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PlanType INT)
BEGIN
    SELECT DISTINCT p.PlanMasterId, p.ProductionBatchNo
    FROM PlanningMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND IFNULL(p.ProductionBatchNo, '') <> ''
      AND (IFNULL(PlanType, 0) = 0 OR p.PlanType = PlanType) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId))
      AND (FromDate IS NULL OR p.PlanDate >= DATE(FromDate)) AND (ToDate IS NULL OR p.PlanDate <= DATE(ToDate))
    ORDER BY p.ProductionBatchNo;
END //

DROP PROCEDURE IF EXISTS SearchPlanningReasons //
CREATE PROCEDURE SearchPlanningReasons(IN EntityId INT, IN SearchText VARCHAR(200))
BEGIN
    SELECT pr.PlanningReasonId, pr.ReasonName FROM PlanningReason pr
    WHERE pr.EntityId = EntityId AND pr.IsDeleted = 0 AND (IFNULL(SearchText, '') = '' OR pr.ReasonName LIKE CONCAT('%', SearchText, '%'))
    ORDER BY pr.ReasonName;
END //

-- Another live reason of the entity with the same name.
DROP PROCEDURE IF EXISTS CheckDuplicatePlanningReason //
CREATE PROCEDURE CheckDuplicatePlanningReason(IN EntityId INT, IN PlanningReasonId BIGINT, IN ReasonName VARCHAR(200))
BEGIN
    SELECT pr.PlanningReasonId, pr.ReasonName FROM PlanningReason pr
    WHERE pr.EntityId = EntityId AND pr.IsDeleted = 0 AND pr.ReasonName = TRIM(ReasonName) AND pr.PlanningReasonId <> IFNULL(PlanningReasonId, 0);
END //

DROP PROCEDURE IF EXISTS InsertPlanningReason //
CREATE PROCEDURE InsertPlanningReason(IN EntityId INT, IN ReasonName VARCHAR(200), IN UserId INT)
BEGIN
    INSERT INTO PlanningReason (ReasonName, EntityId, CreatedBy) VALUES (TRIM(ReasonName), EntityId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdatePlanningReason //
CREATE PROCEDURE UpdatePlanningReason(IN EntityId INT, IN PlanningReasonId BIGINT, IN ReasonName VARCHAR(200), IN UserId INT)
BEGIN
    UPDATE PlanningReason pr SET pr.ReasonName = TRIM(ReasonName), pr.ModifiedBy = UserId, pr.ModifiedOn = NOW()
    WHERE pr.PlanningReasonId = PlanningReasonId AND pr.EntityId = EntityId AND pr.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeletePlanningReason //
CREATE PROCEDURE DeletePlanningReason(IN PlanningReasonId BIGINT, IN UserId INT)
BEGIN
    UPDATE PlanningReason pr SET pr.IsDeleted = 1, pr.ModifiedBy = UserId, pr.ModifiedOn = NOW()
    WHERE pr.PlanningReasonId = PlanningReasonId AND pr.IsDeleted = 0;
END //

-- Saves the header (a new one when CastingSchedulingMstId is 0) and replaces its process rows; returns the header id.
DROP PROCEDURE IF EXISTS InsertCastingSchedulingConfig //
CREATE PROCEDURE InsertCastingSchedulingConfig(IN CastingSchedulingMstId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT, IN BatchQty INT,
    IN MoldLineId CHAR(36), IN PatternId CHAR(36), IN EntityId BIGINT, IN UserId BIGINT, IN ProcessRows LONGTEXT)
BEGIN
    DECLARE mstId BIGINT DEFAULT IFNULL(CastingSchedulingMstId, 0);
    IF mstId = 0 THEN
        INSERT INTO CastingSchedulingMst (CastingId, MetalId, BatchQty, MoldLineId, PatternId, EntityId, CreatedBy)
        VALUES (CastingId, MetalId, BatchQty, MoldLineId, PatternId, EntityId, UserId);
        SET mstId = LAST_INSERT_ID();
    ELSE
        UPDATE CastingSchedulingMst s SET s.CastingId = CastingId, s.MetalId = MetalId, s.BatchQty = BatchQty, s.MoldLineId = MoldLineId,
            s.PatternId = PatternId WHERE s.CastingSchedulingMstId = mstId;
        DELETE FROM CastingSchedulingDtl WHERE CastingSchedulingDtl.CastingSchedulingMstId = mstId;
    END IF;
    INSERT INTO CastingSchedulingDtl (CastingSchedulingMstId, RProcessId, BatchQty, SrNo, ProcessTimeDays, ProcessTimeHours)
    SELECT mstId, j.RProcessId, j.BatchQty, j.SrNo, j.ProcessTimeDays, j.ProcessTimeHours
    FROM JSON_TABLE(IFNULL(ProcessRows, '[]'), '$[*]' COLUMNS (RProcessId CHAR(36) PATH '$.RProcessId', BatchQty BIGINT PATH '$.BatchQty',
        SrNo BIGINT PATH '$.SrNo', ProcessTimeDays BIGINT PATH '$.ProcessTimeDays', ProcessTimeHours BIGINT PATH '$.ProcessTimeHours')) j;
    SELECT mstId AS CastingSchedulingMstId;
END //

-- The casting's latest saved schedule steps; without one, its route card with the header batch quantity of none.
DROP PROCEDURE IF EXISTS FetchCastingRouteCardDetails //
CREATE PROCEDURE FetchCastingRouteCardDetails(IN CastingId CHAR(36), IN MetalId BIGINT, IN EntityId BIGINT)
BEGIN
    DECLARE mstId BIGINT DEFAULT (SELECT MAX(s.CastingSchedulingMstId) FROM CastingSchedulingMst s
        WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR s.MetalId = MetalId));
    IF mstId IS NOT NULL THEN
        SELECT d.CastingSchedulingMstId, d.CastingSchedulingDtlId, d.RProcessId, d.BatchQty, d.SrNo, pm.ProcessName AS RProcessName,
            'Process' AS RType, d.ProcessTimeDays, d.ProcessTimeHours
        FROM CastingSchedulingDtl d LEFT JOIN ProcessMaster pm ON pm.ProcessId = d.RProcessId
        WHERE d.CastingSchedulingMstId = mstId ORDER BY d.SrNo;
    ELSE
        SELECT 0 AS CastingSchedulingMstId, 0 AS CastingSchedulingDtlId, rc.ProcessId AS RProcessId, 0 AS BatchQty, rc.Sequence AS SrNo,
            pm.ProcessName AS RProcessName, 'Process' AS RType, 0 AS ProcessTimeDays, 0 AS ProcessTimeHours
        FROM CastingRouteCard rc LEFT JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
        WHERE rc.CastingId = CastingId AND rc.EntityId = EntityId ORDER BY rc.Sequence;
    END IF;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetMonthPlaningDetails //
CREATE PROCEDURE GetMonthPlaningDetails(IN `EntityId` INT,
    IN `PlanStartDate` DATETIME,
    IN `PlanEndDate` DATETIME)
BEGIN
    SELECT DATE(pm.PlanDate) AS PlanDate, cm.CastingCode, cm.CastingName, SUM(pt.PlanQty) AS PlanQty FROM PlanningMaster pm JOIN PlanningTrans pt ON pt.PlanMasterId = pm.PlanMasterId LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE pm.IsDeleted = 0 AND pm.EntityId = EntityId AND (IFNULL(PlanStartDate, '0001-01-01') < '1901-01-01' OR pm.PlanDate >= DATE(PlanStartDate)) AND (IFNULL(PlanEndDate, '0001-01-01') < '1901-01-01' OR pm.PlanDate < DATE_ADD(DATE(PlanEndDate), INTERVAL 1 DAY))
    GROUP BY DATE(pm.PlanDate), cm.CastingCode, cm.CastingName ORDER BY PlanDate, cm.CastingName;
END //

-- Production process: planned against molded, mold line by mold line.

DROP PROCEDURE IF EXISTS MoldLineWisePlanningAnalysis //
CREATE PROCEDURE MoldLineWisePlanningAnalysis(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN MetalId INT, IN MetalType VARCHAR(100), IN CastingName VARCHAR(200),
    IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT ml.MoldLineId, ml.MoldLine, c.CastingId, c.CastingCode, c.CastingName, SUM(t.PlanQty) AS PlanQty,
           IFNULL((SELECT SUM(mt.Qty) FROM MoldingEntryMaster me JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = me.MoldingEntryId
                   WHERE me.IsDeleted = 0 AND me.MoldLineId = p.MoldLineId AND mt.CastingId = c.CastingId AND me.EntityId = EntityId
                     AND (DateFrom IS NULL OR me.MoldingDate >= DATE(DateFrom)) AND (DateTo IS NULL OR me.MoldingDate < DATE(DateTo) + INTERVAL 1 DAY)), 0) AS ActualQty
    FROM PlanningMaster p JOIN PlanningTrans t ON t.PlanMasterId = p.PlanMasterId
    JOIN CastingMaster c ON c.CastingId = t.CastingId
    LEFT JOIN MoldLineMaster ml ON ml.MoldLineId = p.MoldLineId
    LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId
      AND (DateFrom IS NULL OR t.PlanDate >= DATE(DateFrom)) AND (DateTo IS NULL OR t.PlanDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId) AND (IFNULL(MetalType, '') = '' OR m.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(p.PlantId, PlantIdString) > 0)
    GROUP BY ml.MoldLineId, ml.MoldLine, c.CastingId, c.CastingCode, c.CastingName, p.MoldLineId
    ORDER BY ml.MoldLine, c.CastingName;
END //

DELIMITER ;
