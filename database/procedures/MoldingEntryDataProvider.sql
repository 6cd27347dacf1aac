DELIMITER //

DROP PROCEDURE IF EXISTS FetchMoldboxName //
CREATE PROCEDURE FetchMoldboxName(IN EntityId INT)
BEGIN
    SELECT mb.MoldBoxId, mb.MoldBoxName FROM MoldBoxMaster mb WHERE mb.EntityId = EntityId AND mb.IsDeleted = 0 ORDER BY mb.MoldBoxName;
END //

DROP PROCEDURE IF EXISTS FetchMoldingEntryDetailsByDate //
CREATE PROCEDURE FetchMoldingEntryDetailsByDate(IN EntityId INT, IN PlantId VARCHAR(500), IN `Date` DATETIME)
BEGIN
    SELECT m.MoldingEntryId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, s.ShiftName, e.EmployeeName AS MolderName,
        mb.MoldBoxName, m.MoldQty, m.OkQty, m.RejectedQty,
        (SELECT GROUP_CONCAT(pm.PatternCode ORDER BY mt.SrNo) FROM MoldingEntryTrans mt JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
         WHERE mt.MoldingEntryId = m.MoldingEntryId) AS PatternCodes
    FROM MoldingEntryMaster m
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.MolderId
    LEFT JOIN MoldBoxMaster mb ON mb.MoldBoxId = m.MoldBoxId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.MoldingDate = DATE(`Date`)
      AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY m.EntryNo;
END //

-- Table 0: the entry; table 1: its pattern rows; table 2: its helpers; table 3: its consumption.
DROP PROCEDURE IF EXISTS FetchMoldingEntryDetails //
CREATE PROCEDURE FetchMoldingEntryDetails(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT m.MoldingEntryId, m.EntryNo, m.MoldingDate, m.ShiftId, m.MolderId, m.MoldLineId, m.MoldBoxId, m.MoldTypeId, m.SandTypeId, m.MoldQty,
        m.OkQty, m.RejectedQty, m.ReasonId, m.BunchWeight, m.SandWeight, m.PlanMasterId, m.Remarks, m.PlantId
    FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId;
    SELECT mt.MoldingEntryTransId AS MoldingEntryTransID, mt.PatternId, pm.PatternCode, mt.CastingId, cm.CastingName, mt.MatchPlateId, mt.Qty,
        mt.HeatCode, mt.SrNo
    FROM MoldingEntryTrans mt
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE mt.MoldingEntryId = MoldingEntryId ORDER BY mt.SrNo;
    SELECT h.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName
    FROM MoldingEntryHelper h LEFT JOIN EmployeeMaster e ON e.EmployeeId = h.EmployeeId
    WHERE h.MoldingEntryId = MoldingEntryId;
    SELECT c.PurchaseItemId AS purchaseItemId, i.ItemCode, i.ItemName, c.ConsumedQty, c.IsBOQ
    FROM MoldingConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    WHERE c.MoldingEntryId = MoldingEntryId ORDER BY c.IsBOQ, i.ItemName;
END //

DROP PROCEDURE IF EXISTS FetchMoldType //
CREATE PROCEDURE FetchMoldType(IN EntityId INT)
BEGIN
    SELECT mt.MoldTypeId, mt.MoldTypeName FROM MoldTypeMaster mt WHERE mt.EntityId = EntityId AND mt.IsDeleted = 0 ORDER BY mt.MoldTypeName;
END //

-- Reasons an edit of a molding entry can give.
DROP PROCEDURE IF EXISTS FetchEditTimeReasonMasterForMolding //
CREATE PROCEDURE FetchEditTimeReasonMasterForMolding(IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND r.IsDeleted = 0 AND r.ReasonType = 'MoldingEdit' ORDER BY r.ReasonName;
END //

-- The pattern's castings with their cavities and weight, and whether the pattern is loose or mounted.
DROP PROCEDURE IF EXISTS FetchPatternCastingDetailForMolding //
CREATE PROCEDURE FetchPatternCastingDetailForMolding(IN PatternId CHAR(36))
BEGIN
    SELECT cm.CastingId, cm.CastingName AS Castings, pm.CavityCount AS Cavity, cm.GrossWeight AS GrossWt,
        IFNULL(pd.PatternType, 1) AS LooseOrMounted, cm.CastingId AS MultiCastingID
    FROM PatternMaster pm
    JOIN CastingMaster cm ON cm.CastingId = pm.CastingId
    LEFT JOIN PatternMoldingDetail pd ON pd.PatternId = pm.PatternId
    WHERE pm.PatternId = PatternId;
END //

-- The entry's heat codes with their pattern and casting.
DROP PROCEDURE IF EXISTS FetchMoldingHeatCodeHistoryEdit //
CREATE PROCEDURE FetchMoldingHeatCodeHistoryEdit(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT mt.MoldingEntryTransId, mt.HeatCode, pm.PatternCode, cm.CastingName, mt.Qty
    FROM MoldingEntryTrans mt
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE mt.MoldingEntryId = MoldingEntryId AND IFNULL(mt.HeatCode, '') <> '' ORDER BY mt.SrNo;
END //

-- Open customer order lines of the casting.
DROP PROCEDURE IF EXISTS FetchCustomerOrderDetailsForMolding //
CREATE PROCEDURE FetchCustomerOrderDetailsForMolding(IN EntityId INT, IN CastingId CHAR(36))
BEGIN
    SELECT o.OrderID, o.OaSRNo AS OrderNo, DATE_FORMAT(o.OrderDate, '%d-%m-%Y') AS OrderDate, o.CustomerOrderNo, ot.OrderItemId, ot.CastingId,
        ot.Qty AS OrderQty, DATE_FORMAT(ot.DeliveryDate, '%d-%m-%Y') AS DeliveryDate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    WHERE o.EntityId = EntityId AND ot.CastingId = CastingId AND o.IsDeleted = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND o.IsCancel = 0
    ORDER BY ot.DeliveryDate, o.OrderID;
END //

DROP PROCEDURE IF EXISTS FetchMoldingImage //
CREATE PROCEDURE FetchMoldingImage(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT i.ImageId, i.ImagePath FROM MoldingEntryImage i WHERE i.MoldingEntryId = MoldingEntryId ORDER BY i.ImageId;
END //

DROP PROCEDURE IF EXISTS FetchCastingNameAllDistinct //
CREATE PROCEDURE FetchCastingNameAllDistinct(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingName, cm.CastingCode
    FROM PatternMaster pm JOIN CastingMaster cm ON cm.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND pm.IsActive = 1 AND (IFNULL(PlantId, '') IN ('', '0') OR pm.PlantId IS NULL OR FIND_IN_SET(pm.PlantId, PlantId))
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchCastingNameFromMoldPlan //
CREATE PROCEDURE FetchCastingNameFromMoldPlan(IN EntityId INT, IN PlantId VARCHAR(500), IN `Date` DATETIME)
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingName, cm.CastingCode, p.PlanMasterId
    FROM PlanningMaster p JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(`Date`)
      AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(p.PlantId, PlantId))
    ORDER BY cm.CastingName;
END //

-- For the pattern rows (JSON: PatternId, CastingId, Qty): table 0 the castings' gross weight with their metal's density,
-- table 1 their cores' weight, cores x quantity and the core sand's density.
DROP PROCEDURE IF EXISTS FetchWeightDensity //
CREATE PROCEDURE FetchWeightDensity(IN PatternRows LONGTEXT)
BEGIN
    SELECT r.PatternId, cm.CastingId, cm.CastingName, r.Qty, cm.GrossWeight, cm.NetWeight AS NetWt, mm.Density
    FROM JSON_TABLE(IFNULL(PatternRows, '[]'), '$[*]' COLUMNS (PatternId CHAR(36) PATH '$.PatternId', CastingId VARCHAR(36) PATH '$.CastingId',
        Qty INT PATH '$.Qty')) r
    JOIN PatternMaster pm ON pm.PatternId = r.PatternId
    JOIN CastingMaster cm ON cm.CastingId = IF(IFNULL(r.CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000'), pm.CastingId, r.CastingId)
    LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId;
    SELECT r.PatternId, c.CoreId, c.CoreName, c.CoreWeight AS GrossWeight, c.NoOfCorePerCasting * r.Qty AS Qty, st.Density
    FROM JSON_TABLE(IFNULL(PatternRows, '[]'), '$[*]' COLUMNS (PatternId CHAR(36) PATH '$.PatternId', Qty INT PATH '$.Qty')) r
    JOIN CoreMaster c ON c.PatternId = r.PatternId AND c.IsDeleted = 0
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = c.SandTypeId;
END //

-- Table 0: the pattern's castings (names and ids comma separated); table 1: the first casting's weight.
DROP PROCEDURE IF EXISTS FetchPatternsCasting //
CREATE PROCEDURE FetchPatternsCasting(IN PatternId CHAR(36))
BEGIN
    SELECT GROUP_CONCAT(cm.CastingName) AS Castings, GROUP_CONCAT(cm.CastingId) AS MultiCastingID
    FROM PatternMaster pm JOIN CastingMaster cm ON cm.CastingId = pm.CastingId WHERE pm.PatternId = PatternId
    HAVING COUNT(*) > 0;
    SELECT cm.GrossWeight AS GrossWt, cm.NetWeight AS NetWt
    FROM PatternMaster pm JOIN CastingMaster cm ON cm.CastingId = pm.CastingId WHERE pm.PatternId = PatternId;
END //

-- The pattern's bill of materials with the plant's batch stock of each item.
DROP PROCEDURE IF EXISTS FetchPatternBOQDetail //
CREATE PROCEDURE FetchPatternBOQDetail(IN PatternId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT b.PurchaseItemId AS purchaseItemId, i.ItemCode, i.ItemName, b.Qty,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = b.PurchaseItemId
                AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(s.PlantId, PlantId))), 0) AS Stock,
        0 AS Consumption, 0 AS ConsumedQty, '' AS BatchDetails
    FROM PatternBOQ b LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = b.PurchaseItemId
    WHERE b.PatternId = PatternId
    ORDER BY i.ItemName;
END //

-- How many molds have been made with the pattern.
DROP PROCEDURE IF EXISTS FetchPatternsQty //
CREATE PROCEDURE FetchPatternsQty(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, IFNULL(SUM(m.MoldQty), 0) AS MoldQty
    FROM PatternMaster pm
    LEFT JOIN MoldingEntryTrans mt ON mt.PatternId = pm.PatternId
    LEFT JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId AND m.IsDeleted = 0
    WHERE pm.PatternId = PatternId
    GROUP BY pm.PatternId, pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS FetchCoreNoOfCorePerCastingByPatternId //
CREATE PROCEDURE FetchCoreNoOfCorePerCastingByPatternId(IN PatternId CHAR(36))
BEGIN
    SELECT c.CoreId, c.CoreName, c.NoOfCorePerCasting AS NoofCoreperCasting FROM CoreMaster c
    WHERE c.PatternId = PatternId AND c.IsDeleted = 0 ORDER BY c.CoreName;
END //

DROP PROCEDURE IF EXISTS FetchMoldingEntryTrans //
CREATE PROCEDURE FetchMoldingEntryTrans(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT mt.MoldingEntryTransId AS MoldingEntryTransID, mt.PatternId, pm.PatternCode, mt.CastingId, cm.CastingName, cm.CastingCode, mt.Qty,
        mt.HeatCode, mt.MatchPlateId, mt.SrNo
    FROM MoldingEntryTrans mt
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE mt.MoldingEntryId = MoldingEntryId ORDER BY mt.SrNo;
END //

-- The box's inside volume in cubic units of its dimensions.
DROP PROCEDURE IF EXISTS FetchMoldboxVolume //
CREATE PROCEDURE FetchMoldboxVolume(IN MoldBoxId CHAR(36))
BEGIN
    SELECT mb.MoldBoxId, mb.Length * mb.Width * mb.Height AS BoxVolume FROM MoldBoxMaster mb WHERE mb.MoldBoxId = MoldBoxId;
END //

DROP PROCEDURE IF EXISTS FetchMatchPlateCodeByPattern //
CREATE PROCEDURE FetchMatchPlateCodeByPattern(IN PatternId CHAR(36))
BEGIN
    SELECT pd.MatchPlateId, pd.MatchPlateCode FROM PatternMoldingDetail pd WHERE pd.PatternId = PatternId AND pd.MatchPlateId IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS FetchPatternCodeQty //
CREATE PROCEDURE FetchPatternCodeQty(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, IFNULL(pd.NoOfPatternOnMatchPlate, 1) AS NoOfPatternOnMatchPlate
    FROM PatternMaster pm LEFT JOIN PatternMoldingDetail pd ON pd.PatternId = pm.PatternId
    WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS FetchMoldlineByPattern //
CREATE PROCEDURE FetchMoldlineByPattern(IN PatternId CHAR(36))
BEGIN
    SELECT pm.MoldLineId FROM PatternMaster pm WHERE pm.PatternId = PatternId AND pm.MoldLineId IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS FetchMoldboxByPattern //
CREATE PROCEDURE FetchMoldboxByPattern(IN PatternId CHAR(36))
BEGIN
    SELECT mb.MoldBoxId, mb.MoldBoxName FROM PatternMoldingDetail pd JOIN MoldBoxMaster mb ON mb.MoldBoxId = pd.MoldBoxId
    WHERE pd.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS FetchMoldBoxDetails //
CREATE PROCEDURE FetchMoldBoxDetails(IN EntityId INT, IN MoldBoxId CHAR(36))
BEGIN
    SELECT mb.MoldBoxId, mb.MoldBoxName, mb.Length, mb.Width, mb.Height, mb.Length * mb.Width * mb.Height AS BoxVolume, mb.MoldLineId
    FROM MoldBoxMaster mb
    WHERE mb.EntityId = EntityId AND mb.IsDeleted = 0 AND (MoldBoxId IS NULL OR mb.MoldBoxId = MoldBoxId)
    ORDER BY mb.MoldBoxName;
END //

DROP PROCEDURE IF EXISTS FetchSandWeightByPattern //
CREATE PROCEDURE FetchSandWeightByPattern(IN PatternId CHAR(36))
BEGIN
    SELECT pd.SandWeight FROM PatternMoldingDetail pd WHERE pd.PatternId = PatternId AND pd.SandWeight > 0;
END //

-- Molds of the pattern in the plant's stock.
DROP PROCEDURE IF EXISTS FetchMoldAvailableStock //
CREATE PROCEDURE FetchMoldAvailableStock(IN EntityId INT, IN PlantId VARCHAR(500), IN PatternId CHAR(36))
BEGIN
    SELECT ms.PatternId, pm.PatternCode, ms.CastingId, cm.CastingName, SUM(ms.Qty) AS AvailStock
    FROM MoldStock ms
    LEFT JOIN PatternMaster pm ON pm.PatternId = ms.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityId AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(ms.PlantId, PlantId))
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR ms.PatternId = PatternId)
    GROUP BY ms.PatternId, pm.PatternCode, ms.CastingId, cm.CastingName
    HAVING SUM(ms.Qty) > 0;
END //

DROP PROCEDURE IF EXISTS FetchSandtypeByPattern //
CREATE PROCEDURE FetchSandtypeByPattern(IN PatternId CHAR(36))
BEGIN
    SELECT st.SandTypeId, st.SandTypeName, st.Density FROM PatternMoldingDetail pd JOIN SandTypeMaster st ON st.SandTypeId = pd.SandTypeId
    WHERE pd.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS FetchMoldlineByMatchplate //
CREATE PROCEDURE FetchMoldlineByMatchplate(IN MatchPlateId CHAR(36))
BEGIN
    SELECT DISTINCT pm.MoldLineId FROM PatternMoldingDetail pd JOIN PatternMaster pm ON pm.PatternId = pd.PatternId
    WHERE pd.MatchPlateId = MatchPlateId AND pm.MoldLineId IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS FetchMoldboxByMatchplate //
CREATE PROCEDURE FetchMoldboxByMatchplate(IN MatchPlateId CHAR(36))
BEGIN
    SELECT DISTINCT mb.MoldBoxId, mb.MoldBoxName FROM PatternMoldingDetail pd JOIN MoldBoxMaster mb ON mb.MoldBoxId = pd.MoldBoxId
    WHERE pd.MatchPlateId = MatchPlateId;
END //

-- The plan's rows for the casting with the molds made against them (other than by this entry).
DROP PROCEDURE IF EXISTS FetchPlanningRecordMoldProduction //
CREATE PROCEDURE FetchPlanningRecordMoldProduction(IN PlanMasterId BIGINT, IN CastingId CHAR(36), IN MoldingEntryId CHAR(36))
BEGIN
    SELECT pt.PlanTransId AS PlanId, pt.CastingId, pt.PatternId, DATE_FORMAT(pt.PlanDate, '%d %b %Y') AS PlanDate, '' AS ActualDate,
        pt.PlanQty, x.MoldQty AS ActualQty, x.MoldQty AS ActualMoldQty, x.MoldQty AS OldActualQty,
        CEIL(pt.PlanQty / GREATEST(IFNULL(pm.CavityCount, 1), 1)) AS ReqMoldQty, IFNULL(pm.CavityCount, 1) AS Cavity, IFNULL(pm.CavityCount, 1) AS GridCavity,
        IF(x.MoldQty >= pt.PlanQty, 1, 0) AS Result, 0 AS NotMatchedDate, 0 AS NotMatchedQty, IFNULL(pt.PlanningReasonId, 0) AS MyReasonId
    FROM PlanningTrans pt
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    JOIN (SELECT t.PlanTransId, IFNULL((SELECT SUM(m.MoldQty) FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
              WHERE m.PlanMasterId = t.PlanMasterId AND m.IsDeleted = 0 AND mt.PatternId = t.PatternId AND m.MoldingEntryId <> IFNULL(MoldingEntryId, '')), 0) AS MoldQty
          FROM PlanningTrans t) x ON x.PlanTransId = pt.PlanTransId
    WHERE pt.PlanMasterId = PlanMasterId AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pt.CastingId = CastingId)
    ORDER BY pt.PlanDate, pt.PlanTransId;
END //

-- The day's mold plan rows for the casting with the molds made against them (other than by this entry).
DROP PROCEDURE IF EXISTS FetchPlanningRecordFromMoldPlan //
CREATE PROCEDURE FetchPlanningRecordFromMoldPlan(IN EntityId INT, IN PlantId VARCHAR(500), IN `Date` DATETIME, IN CastingId CHAR(36), IN MoldingEntryId CHAR(36))
BEGIN
    SELECT pt.PlanTransId AS PlanId, pt.CastingId, pt.PatternId, DATE_FORMAT(pt.PlanDate, '%d %b %Y') AS PlanDate, '' AS ActualDate,
        pt.PlanQty, x.MoldQty AS ActualQty, x.MoldQty AS ActualMoldQty, x.MoldQty AS OldActualQty,
        CEIL(pt.PlanQty / GREATEST(IFNULL(pm.CavityCount, 1), 1)) AS ReqMoldQty, IFNULL(pm.CavityCount, 1) AS Cavity, IFNULL(pm.CavityCount, 1) AS GridCavity,
        IF(x.MoldQty >= pt.PlanQty, 1, 0) AS Result, 0 AS NotMatchedDate, 0 AS NotMatchedQty, IFNULL(pt.PlanningReasonId, 0) AS MyReasonId
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    JOIN (SELECT t.PlanTransId, IFNULL((SELECT SUM(m.MoldQty) FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
              WHERE m.PlanMasterId = t.PlanMasterId AND m.IsDeleted = 0 AND mt.PatternId = t.PatternId AND m.MoldingEntryId <> IFNULL(MoldingEntryId, '')), 0) AS MoldQty
          FROM PlanningTrans t) x ON x.PlanTransId = pt.PlanTransId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(`Date`)
      AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(p.PlantId, PlantId))
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pt.CastingId = CastingId)
    ORDER BY pt.PlanTransId;
END //

-- Molds made and not yet poured, per pattern, in the plant.
DROP PROCEDURE IF EXISTS FetchMoldOnFloorStock //
CREATE PROCEDURE FetchMoldOnFloorStock(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT ms.PatternId, pm.PatternCode, ms.CastingId, cm.CastingName, SUM(ms.Qty) AS OnFloorQty
    FROM MoldStock ms
    LEFT JOIN PatternMaster pm ON pm.PatternId = ms.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityId AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(ms.PlantId, PlantId))
    GROUP BY ms.PatternId, pm.PatternCode, ms.CastingId, cm.CastingName
    HAVING SUM(ms.Qty) > 0
    ORDER BY pm.PatternCode;
END //

-- What the molder made in the shift that day against the day's plan.
DROP PROCEDURE IF EXISTS FetchMoldPlanDetailsByMolderAndShiftAndPlantDate //
CREATE PROCEDURE FetchMoldPlanDetailsByMolderAndShiftAndPlantDate(IN EntityId INT, IN PlantId VARCHAR(500), IN `Date` DATETIME, IN MolderId BIGINT, IN ShiftId INT)
BEGIN
    SELECT pt.PlanTransId AS PlanId, pm.PatternCode, cm.CastingName, pt.PlanQty,
        IFNULL((SELECT SUM(m.MoldQty) FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
                WHERE m.PlanMasterId = p.PlanMasterId AND m.IsDeleted = 0 AND mt.PatternId = pt.PatternId AND m.MoldingDate = DATE(`Date`)
                  AND (IFNULL(MolderId, 0) = 0 OR m.MolderId = MolderId) AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId)), 0) AS ActualQty
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1 AND pt.PlanDate = DATE(`Date`)
      AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(p.PlantId, PlantId))
    ORDER BY pm.PatternCode;
END //

-- Molds rejected at molding over the range, per pattern and reason.
DROP PROCEDURE IF EXISTS GetMoldingRejection //
CREATE PROCEDURE GetMoldingRejection(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT pm.PatternCode, cm.CastingName, r.ReasonName, SUM(m.RejectedQty) AS RejectedQty
    FROM MoldingEntryMaster m
    JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId AND mt.SrNo = 1
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    LEFT JOIN ReasonMaster r ON r.ReasonId = m.ReasonId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.RejectedQty > 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
    GROUP BY pm.PatternCode, cm.CastingName, r.ReasonName
    ORDER BY pm.PatternCode;
END //

-- Patterns of the day's mold plan (or of one plan).
DROP PROCEDURE IF EXISTS GetMoldPlanPattern //
CREATE PROCEDURE GetMoldPlanPattern(IN EntityId INT, IN PlantId VARCHAR(500), IN `Date` DATETIME, IN PlanMasterId BIGINT)
BEGIN
    SELECT DISTINCT pt.PatternId, pm.PatternCode, pt.CastingId, cm.CastingName, p.PlanMasterId
    FROM PlanningMaster p
    JOIN PlanningTrans pt ON pt.PlanMasterId = p.PlanMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.PlanType = 1
      AND (IFNULL(PlanMasterId, 0) = 0 AND pt.PlanDate = DATE(`Date`) OR p.PlanMasterId = PlanMasterId)
      AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(p.PlantId, PlantId))
    ORDER BY pm.PatternCode;
END //

-- The highest heat code of the entity and whether the given one is already taken by another entry.
DROP PROCEDURE IF EXISTS FetchMaxAndDuplicateHeatCode //
CREATE PROCEDURE FetchMaxAndDuplicateHeatCode(IN EntityId INT, IN HeatCode VARCHAR(100), IN MoldingEntryId CHAR(36))
BEGIN
    SELECT (SELECT MAX(mt.HeatCode) FROM MoldingEntryTrans mt JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId
            WHERE m.EntityId = EntityId AND m.IsDeleted = 0) AS MaxHeatCode,
        (SELECT COUNT(*) FROM MoldingEntryTrans mt JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId
         WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND mt.HeatCode = HeatCode AND m.MoldingEntryId <> IFNULL(MoldingEntryId, '')) AS DuplicateCount;
END //

-- Saves the entry (new id when none is given, next Molding Entry number when none is given), its pattern rows (JSON of the pattern mapping table) and its molds in stock.
DROP PROCEDURE IF EXISTS InsertMoldingEntryMaster //
CREATE PROCEDURE InsertMoldingEntryMaster(IN MoldingEntryId CHAR(36), IN EntryNo VARCHAR(50), IN MoldingDate DATETIME, IN ShiftId INT, IN MolderId BIGINT,
    IN MoldLineId CHAR(36), IN MoldBoxId CHAR(36), IN MoldTypeId CHAR(36), IN SandTypeId INT, IN MoldQty INT, IN OkQty INT, IN RejectedQty INT,
    IN ReasonId BIGINT, IN BunchWeight DOUBLE, IN SandWeight DOUBLE, IN PlanMasterId BIGINT, IN Remarks VARCHAR(500), IN EntityId INT, IN PlantId BIGINT,
    IN UserId INT, IN ProcessEntryStartFromMolding TINYINT(1), IN HeatCode VARCHAR(100), IN PatternRows LONGTEXT, IN SandRows LONGTEXT, IN BOQRows LONGTEXT)
BEGIN
    DECLARE newId CHAR(36) DEFAULT IF(IFNULL(MoldingEntryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000', UUID(), MoldingEntryId);
    DECLARE vEntryNo VARCHAR(50) DEFAULT IFNULL(NULLIF(EntryNo, ''),
        (SELECT CONCAT('25', LPAD(COUNT(*) + 1, 5, '0')) FROM EntryNumberLog l WHERE l.EntityId = EntityId AND l.ModuleCode = '25'));
    INSERT INTO MoldingEntryMaster (MoldingEntryId, EntryNo, MoldingDate, ShiftId, MolderId, MoldLineId, MoldBoxId, MoldTypeId, SandTypeId, MoldQty, OkQty,
        RejectedQty, ReasonId, BunchWeight, SandWeight, PlanMasterId, ProcessEntryStartFromMolding, Remarks, EntityId, PlantId, CreatedBy)
    VALUES (newId, vEntryNo, DATE(MoldingDate), NULLIF(ShiftId, 0), NULLIF(MolderId, 0), MoldLineId, MoldBoxId, MoldTypeId, NULLIF(SandTypeId, 0), MoldQty,
        IF(IFNULL(OkQty, 0) = 0, MoldQty - IFNULL(RejectedQty, 0), OkQty), IFNULL(RejectedQty, 0), NULLIF(ReasonId, 0), BunchWeight, SandWeight,
        IFNULL(PlanMasterId, 0), IFNULL(ProcessEntryStartFromMolding, 0), Remarks, EntityId, NULLIF(PlantId, 0), UserId);
    CALL SaveMoldingEntryRows(newId, HeatCode, PatternRows, SandRows, BOQRows);
    INSERT INTO EntryNumberLog (EntityId, ModuleCode, EntryNo) VALUES (EntityId, '25', vEntryNo);
    INSERT INTO MoldingEntryEditLog (MoldingEntryId, Action, MoldQty, OkQty, EditedBy)
    SELECT m.MoldingEntryId, 'Insert', m.MoldQty, m.OkQty, UserId FROM MoldingEntryMaster m WHERE m.MoldingEntryId = newId;
    SELECT 1 AS Result;
END //

DROP PROCEDURE IF EXISTS UpdateMoldingEntryMaster //
CREATE PROCEDURE UpdateMoldingEntryMaster(IN MoldingEntryId CHAR(36), IN EntryNo VARCHAR(50), IN MoldingDate DATETIME, IN ShiftId INT, IN MolderId BIGINT,
    IN MoldLineId CHAR(36), IN MoldBoxId CHAR(36), IN MoldTypeId CHAR(36), IN SandTypeId INT, IN MoldQty INT, IN OkQty INT, IN RejectedQty INT,
    IN ReasonId BIGINT, IN BunchWeight DOUBLE, IN SandWeight DOUBLE, IN PlanMasterId BIGINT, IN Remarks VARCHAR(500), IN EntityId INT, IN PlantId BIGINT,
    IN UserId INT, IN ProcessEntryStartFromMolding TINYINT(1), IN HeatCode VARCHAR(100), IN PatternRows LONGTEXT, IN SandRows LONGTEXT, IN BOQRows LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId AND m.IsDeleted = 0) THEN
        SELECT 0 AS Result;
    ELSE
        CALL MoveMoldStock(MoldingEntryId, -1);
        UPDATE MoldingEntryMaster m SET m.MoldingDate = DATE(MoldingDate), m.ShiftId = NULLIF(ShiftId, 0), m.MolderId = NULLIF(MolderId, 0),
            m.MoldLineId = MoldLineId, m.MoldBoxId = MoldBoxId, m.MoldTypeId = MoldTypeId, m.SandTypeId = NULLIF(SandTypeId, 0), m.MoldQty = MoldQty,
            m.OkQty = IF(IFNULL(OkQty, 0) = 0, MoldQty - IFNULL(RejectedQty, 0), OkQty), m.RejectedQty = IFNULL(RejectedQty, 0),
            m.ReasonId = NULLIF(ReasonId, 0), m.BunchWeight = BunchWeight, m.SandWeight = SandWeight, m.PlanMasterId = IFNULL(PlanMasterId, 0),
            m.ProcessEntryStartFromMolding = IFNULL(ProcessEntryStartFromMolding, 0), m.Remarks = Remarks, m.ModifiedBy = UserId, m.ModifiedOn = NOW()
        WHERE m.MoldingEntryId = MoldingEntryId;
        DELETE FROM MoldingEntryTrans WHERE MoldingEntryTrans.MoldingEntryId = MoldingEntryId;
        DELETE FROM MoldingConsumption WHERE MoldingConsumption.MoldingEntryId = MoldingEntryId;
        CALL SaveMoldingEntryRows(MoldingEntryId, HeatCode, PatternRows, SandRows, BOQRows);
        INSERT INTO MoldingEntryEditLog (MoldingEntryId, Action, MoldQty, OkQty, EditedBy)
        SELECT m.MoldingEntryId, 'Update', m.MoldQty, m.OkQty, UserId FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId;
        SELECT 1 AS Result;
    END IF;
END //

-- The entry's pattern rows from the mapping table's JSON, each with the entry's heat code, its sand and BOQ consumption (purchaseItemId, ConsumedQty),
-- then its good molds into mold stock.
DROP PROCEDURE IF EXISTS SaveMoldingEntryRows //
CREATE PROCEDURE SaveMoldingEntryRows(IN EntryId CHAR(36), IN HeatCode VARCHAR(100), IN PatternRows LONGTEXT, IN SandRows LONGTEXT, IN BOQRows LONGTEXT)
BEGIN
    INSERT INTO MoldingEntryTrans (MoldingEntryTransId, MoldingEntryId, PatternId, CastingId, MatchPlateId, Qty, HeatCode, SrNo)
    SELECT IF(IFNULL(r.TransId, '') IN ('', '00000000-0000-0000-0000-000000000000'), UUID(), r.TransId), EntryId, r.PatternId,
        NULLIF(r.CastingId, '00000000-0000-0000-0000-000000000000'), NULLIF(NULLIF(r.MatchPlateId, ''), '00000000-0000-0000-0000-000000000000'),
        IFNULL(r.Qty, 0), NULLIF(HeatCode, ''), IFNULL(r.SrNo, 0)
    FROM JSON_TABLE(IFNULL(PatternRows, '[]'), '$[*]' COLUMNS (PatternId CHAR(36) PATH '$.PatternId', CastingId VARCHAR(36) PATH '$.CastingId',
        TransId VARCHAR(36) PATH '$.MoldingEntryTransID', MatchPlateId VARCHAR(36) PATH '$.MatchPlateId', Qty INT PATH '$.Qty',
        SrNo INT PATH '$.SrNo')) r;
    INSERT INTO MoldingConsumption (MoldingEntryId, PurchaseItemId, ConsumedQty, IsBOQ)
    SELECT EntryId, c.PurchaseItemId, c.ConsumedQty, 0
    FROM JSON_TABLE(IFNULL(SandRows, '[]'), '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.purchaseItemId', ConsumedQty DECIMAL(18,3) PATH '$.ConsumedQty')) c
    WHERE c.PurchaseItemId IS NOT NULL AND IFNULL(c.ConsumedQty, 0) > 0
    UNION ALL
    SELECT EntryId, c.PurchaseItemId, c.ConsumedQty, 1
    FROM JSON_TABLE(IFNULL(BOQRows, '[]'), '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.purchaseItemId', ConsumedQty DECIMAL(18,3) PATH '$.ConsumedQty')) c
    WHERE c.PurchaseItemId IS NOT NULL AND IFNULL(c.ConsumedQty, 0) > 0;
    CALL MoveMoldStock(EntryId, 1);
END //

-- Adds (Direction 1) or takes back (-1) the entry's good molds in mold stock, one row per pattern row.
DROP PROCEDURE IF EXISTS MoveMoldStock //
CREATE PROCEDURE MoveMoldStock(IN EntryId CHAR(36), IN Direction INT)
BEGIN
    INSERT INTO MoldStock (PatternId, CastingId, MoldingTypeId, ProcessEntryStartFromMolding, Qty, EntityId, PlantId)
    SELECT mt.PatternId, mt.CastingId, m.MoldTypeId, m.ProcessEntryStartFromMolding, Direction * m.OkQty, m.EntityId, m.PlantId
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    WHERE m.MoldingEntryId = EntryId;
END //

DELIMITER ;
