DELIMITER //

DROP PROCEDURE IF EXISTS GetRateContractDetails //
CREATE PROCEDURE GetRateContractDetails(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId)
    ORDER BY r.FromDate DESC, r.RateContractId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetRateContractDetailsTotalRecords //
CREATE PROCEDURE GetRateContractDetailsTotalRecords(IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    SELECT COUNT(*) FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId);
END //

DROP PROCEDURE IF EXISTS GetRateContractDetailsDownload //
CREATE PROCEDURE GetRateContractDetailsDownload(IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId)
    ORDER BY r.FromDate DESC, r.RateContractId DESC;
END //

DROP PROCEDURE IF EXISTS GetPendingRateContractRegister //
CREATE PROCEDURE GetPendingRateContractRegister(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200))
BEGIN
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0) AND (IFNULL(PageName, '') = '' OR r.PageName = PageName) AND r.IsBlock = 0 AND r.Rate IS NULL
    ORDER BY r.RateContractId;
END //

-- A job-out line (one casting or item of a challan to a supplier) with its names and what is still out.
CREATE OR REPLACE VIEW vwJobOut AS
SELECT j.JobOutChallanId AS JOID, j.ChallanNo AS JONO, j.ChallanDate AS JODate, j.SupplierId, s.CustomerName AS SupplierName, s.GST AS SupplierGST,
    j.ProcessId, pm.ProcessName, j.CastingId, c.CastingCode, c.CastingName, c.MetalId, j.ItemId, i.ItemCode, i.ItemName, j.BOMId, j.POId,
    j.BatchId, b.HeatNo, j.HeatCode, j.Qty, j.ReturnedQty, j.Qty - j.ReturnedQty AS PendingQty, j.Weight, j.Rate, j.Qty * j.Rate AS Amount,
    j.GSTPercent, j.VehicleNo, j.EwayBillNo, j.TransporterName, j.DeliveryDate, j.Remarks, j.SeriesId, j.IsCancel, j.EntityId, j.PlantId,
    j.CreatedBy, j.CreatedOn, j.UpdatedBy, j.UpdatedOn
FROM JobOutChallan j
LEFT JOIN CustomerMaster s ON s.CustomerId = j.SupplierId
LEFT JOIN ProcessMaster pm ON pm.ProcessId = j.ProcessId
LEFT JOIN CastingMaster c ON c.CastingId = j.CastingId
LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = j.ItemId
LEFT JOIN ProductionBatch b ON b.BatchId = j.BatchId //

-- A job-return line with its names and the job-out it came back against.
CREATE OR REPLACE VIEW vwJobReturn AS
SELECT r.JobReturnId AS JRID, r.JRNo AS JRNO, r.JRDate, r.JobOutChallanId AS JOID, j.ChallanNo AS JONO, j.ChallanDate AS JODate,
    r.SupplierId AS SupplierID, s.CustomerName, s.GST AS SupplierGST, r.ProcessId, pm.ProcessName, r.CastingId, c.CastingCode, c.CastingName, c.MetalId,
    m.MetalName, r.ItemId, i.ItemName, r.BatchId, b.HeatNo, r.HeatCode, r.OkQty, r.RejectedQty, r.LossQty,
    r.OkQty + r.RejectedQty + r.LossQty AS InwardQty, IFNULL(j.Qty, 0) AS OutwardQty, IFNULL(j.Qty - j.ReturnedQty, 0) AS PendingQty,
    r.InwardWeight, IFNULL(j.Weight, 0) AS OutwardWeight, IFNULL(j.Rate, 0) AS Rate, r.PartyChallanNo AS ChallanNo, r.PartyChallanDate AS ChallanDate,
    r.VehicleNo, r.PageName, r.SeriesId, r.EntityId, r.PlantId, r.CreatedBy, r.CreatedOn, r.UpdatedBy, r.UpdatedOn
FROM JobReturn r
LEFT JOIN JobOutChallan j ON j.JobOutChallanId = r.JobOutChallanId
LEFT JOIN CustomerMaster s ON s.CustomerId = r.SupplierId
LEFT JOIN ProcessMaster pm ON pm.ProcessId = r.ProcessId
LEFT JOIN CastingMaster c ON c.CastingId = r.CastingId
LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = r.ItemId
LEFT JOIN ProductionBatch b ON b.BatchId = r.BatchId
WHERE r.IsDeleted = 0 //

-- Job-out numbers in the date range: IsPending 1 keeps those not fully returned, PageType 1 those with a job return.
DROP PROCEDURE IF EXISTS GetJobOutNumberDate //
CREATE PROCEDURE GetJobOutNumberDate(IN IsPending INT, IN EntityId INT, IN PlantId VARCHAR(500), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME)
BEGIN
    SELECT v.JONO, MIN(v.JOID) AS JOID, MIN(v.JODate) AS JODate FROM vwJobOut v
    WHERE v.EntityId = EntityId AND v.IsCancel = 0
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR v.JODate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR v.JODate <= DATE(DateTo))
      AND (IFNULL(IsPending, 0) = 0 OR v.PendingQty > 0)
      AND (IFNULL(PageType, 0) <> 1 OR EXISTS (SELECT 1 FROM JobReturn r WHERE r.JobOutChallanId = v.JOID AND r.IsDeleted = 0))
    GROUP BY v.JONO
    ORDER BY JODate DESC, JONO;
END //

DROP PROCEDURE IF EXISTS GetJONO_JobReturn_Register //
CREATE PROCEDURE GetJONO_JobReturn_Register(IN IsPending INT, IN EntityId INT, IN PlantId VARCHAR(500), IN PageType INT, IN DateFrom DATETIME, IN DateTo DATETIME)
BEGIN
    CALL GetJobOutNumberDate(IsPending, EntityId, PlantId, PageType, DateFrom, DateTo);
END //

-- The job return screen's lists from the live job-outs (IsPending 1: those not fully returned, PageType 1: those with a job return):
-- Type S the suppliers, C the castings, P the processes, otherwise the job-out numbers.
DROP PROCEDURE IF EXISTS JobReturnCombofill //
CREATE PROCEDURE JobReturnCombofill(IN IsPending INT, IN EntityId INT, IN PlantId VARCHAR(500), IN PageType INT, IN Type VARCHAR(10))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpJobOutCombo;
    CREATE TEMPORARY TABLE tmpJobOutCombo
    SELECT v.* FROM vwJobOut v
    WHERE v.EntityId = EntityId AND v.IsCancel = 0 AND (IFNULL(IsPending, 0) = 0 OR v.PendingQty > 0)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
      AND (IFNULL(PageType, 0) <> 1 OR EXISTS (SELECT 1 FROM JobReturn r WHERE r.JobOutChallanId = v.JOID AND r.IsDeleted = 0));
    IF Type = 'S' THEN
        SELECT DISTINCT t.SupplierId AS Id, t.SupplierName AS Name FROM tmpJobOutCombo t ORDER BY Name;
    ELSEIF Type = 'C' THEN
        SELECT DISTINCT t.CastingId AS Id, t.CastingName AS Name FROM tmpJobOutCombo t WHERE t.CastingId IS NOT NULL ORDER BY Name;
    ELSEIF Type = 'P' THEN
        SELECT DISTINCT t.ProcessId AS Id, t.ProcessName AS Name FROM tmpJobOutCombo t WHERE t.ProcessId IS NOT NULL ORDER BY Name;
    ELSE
        SELECT DISTINCT t.JOID AS Id, t.JONO AS Name, t.JODate FROM tmpJobOutCombo t ORDER BY t.JODate DESC, t.JOID DESC;
    END IF;
END //

-- Fills tmpJobOut with the job-out lines of the register's filters (an empty casting, supplier, process, date, series, plant, item,
-- BOM, order, batch or heat code means any). JobOutStatus 1 keeps the pending lines, 2 the returned ones, unless ShowAll;
-- the gate-inward page (GIPage 1) sees only pending lines; cancelled lines only with IsCancel 1.
DROP PROCEDURE IF EXISTS FilterJobOut //
CREATE PROCEDURE FilterJobOut(IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME,
    IN JobOutStatus INT, IN ShowAll TINYINT(1), IN GIPage INT, IN SeriesId BIGINT, IN EntityId INT, IN PlantId VARCHAR(500), IN ItemId CHAR(36),
    IN BOMId INT, IN POId BIGINT, IN IsCancel INT, IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpJobOut;
    CREATE TEMPORARY TABLE tmpJobOut (JobOutChallanId BIGINT NOT NULL PRIMARY KEY)
    SELECT j.JobOutChallanId FROM JobOutChallan j
    WHERE j.EntityId = EntityId
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR j.CastingId = CastingId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR j.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR j.ProcessId = ProcessId)
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR j.ItemId = ItemId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR j.ChallanDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR j.ChallanDate <= DATE(EndDate))
      AND (IFNULL(ShowAll, 0) = 1 OR IFNULL(JobOutStatus, 0) = 0 OR (JobOutStatus = 1 AND j.Qty > j.ReturnedQty) OR (JobOutStatus = 2 AND j.Qty <= j.ReturnedQty))
      AND (IFNULL(GIPage, 0) = 0 OR j.Qty > j.ReturnedQty)
      AND (IFNULL(SeriesId, 0) = 0 OR j.SeriesId = SeriesId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(j.PlantId, PlantId) > 0)
      AND (IFNULL(BOMId, 0) = 0 OR j.BOMId = BOMId)
      AND (IFNULL(POId, 0) = 0 OR j.POId = POId)
      AND (IFNULL(IsCancel, 0) = 1 OR j.IsCancel = 0)
      AND (IFNULL(BatchId, 0) = 0 OR j.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR j.HeatCode = HeatCode);
END //

-- One page of the job-out register, newest first; a page size of 0 gives every row.
DROP PROCEDURE IF EXISTS GetJobOutDetails //
CREATE PROCEDURE GetJobOutDetails(IN PageNumber INT, IN PageSize INT, IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36),
    IN StartDate DATETIME, IN EndDate DATETIME, IN JobOutStatus INT, IN ShowAll TINYINT(1), IN GIPage INT, IN SeriesId BIGINT, IN EntityId INT,
    IN PlantId VARCHAR(500), IN ItemId CHAR(36), IN BOMId INT, IN POId BIGINT, IN IsCancel INT, IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    CALL FilterJobOut(CastingId, SupplierId, ProcessId, StartDate, EndDate, JobOutStatus, ShowAll, GIPage, SeriesId, EntityId, PlantId, ItemId,
        BOMId, POId, IsCancel, BatchId, HeatCode);
    SELECT v.* FROM tmpJobOut t JOIN vwJobOut v ON v.JOID = t.JobOutChallanId
    ORDER BY v.JODate DESC, v.JOID DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetJobOutDetailsTotalRecords //
CREATE PROCEDURE GetJobOutDetailsTotalRecords(IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36), IN StartDate DATETIME,
    IN EndDate DATETIME, IN JobOutStatus INT, IN ShowAll TINYINT(1), IN GIPage INT, IN SeriesId BIGINT, IN EntityId INT, IN PlantId VARCHAR(500),
    IN ItemId CHAR(36), IN BOMId INT, IN POId BIGINT, IN IsCancel INT, IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterJobOut(CastingId, SupplierId, ProcessId, StartDate, EndDate, JobOutStatus, ShowAll, GIPage, SeriesId, EntityId, PlantId, ItemId,
        BOMId, POId, IsCancel, BatchId, HeatCode);
    SELECT COUNT(*) AS TotalRecords FROM tmpJobOut t;
END //

DROP PROCEDURE IF EXISTS GetJobOutDetailsDownload //
CREATE PROCEDURE GetJobOutDetailsDownload(IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36), IN StartDate DATETIME,
    IN EndDate DATETIME, IN JobOutStatus INT, IN ShowAll TINYINT(1), IN GIPage INT, IN SeriesId BIGINT, IN EntityId INT, IN PlantId VARCHAR(500),
    IN ItemId CHAR(36), IN BOMId INT, IN POId BIGINT, IN IsCancel INT, IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    CALL GetJobOutDetails(0, 0, CastingId, SupplierId, ProcessId, StartDate, EndDate, JobOutStatus, ShowAll, GIPage, SeriesId, EntityId, PlantId,
        ItemId, BOMId, POId, IsCancel, BatchId, HeatCode);
END //

-- The lines of the job-out's challan (same challan number) with the company and the supplier; IsCastCodeEnable prints the casting code.
DROP PROCEDURE IF EXISTS GetJobDetailsReportChallan //
CREATE PROCEDURE GetJobDetailsReportChallan(IN JOId BIGINT, IN IsCastCodeEnable TINYINT(1), IN EntityId INT)
BEGIN
    SELECT l.JOID, l.JONO, l.JODate, co.NameOfOrganization AS CompanyName, co.Address AS CompanyAddress, co.GSTNo AS CompanyGST,
        l.SupplierName, l.SupplierGST, l.ProcessName,
        IF(IsCastCodeEnable = 1, IFNULL(l.CastingCode, l.ItemCode), IFNULL(l.CastingName, l.ItemName)) AS DescriptionOfGoods,
        l.HeatNo, l.HeatCode, l.Qty, l.Weight, l.Rate, l.Amount, l.VehicleNo, l.Remarks
    FROM JobOutChallan j
    JOIN vwJobOut l ON l.JONO = j.ChallanNo AND l.EntityId = j.EntityId
    LEFT JOIN CompanyMaster co ON co.EntityId = j.EntityId
    WHERE j.JobOutChallanId = JOId AND j.EntityId = EntityId
    ORDER BY l.JOID;
END //

-- The challan's taxable value and GST, rate by rate.
DROP PROCEDURE IF EXISTS GetJobOutGSTDetailsReportChallan //
CREATE PROCEDURE GetJobOutGSTDetailsReportChallan(IN JOId BIGINT)
BEGIN
    SELECT l.GSTPercent, SUM(l.Qty * l.Rate) AS TaxableValue, ROUND(SUM(l.Qty * l.Rate) * l.GSTPercent / 100, 2) AS GSTAmount
    FROM JobOutChallan j JOIN JobOutChallan l ON l.ChallanNo = j.ChallanNo AND l.EntityId = j.EntityId
    WHERE j.JobOutChallanId = JOId
    GROUP BY l.GSTPercent
    ORDER BY l.GSTPercent;
END //

DROP PROCEDURE IF EXISTS GetCastingDetailsOfJobOut //
CREATE PROCEDURE GetCastingDetailsOfJobOut(IN JOId BIGINT)
BEGIN
    SELECT l.JOID, l.JONO, l.CastingId, l.CastingCode, l.CastingName, l.ItemId, l.ItemName, l.ProcessId, l.ProcessName, l.BatchId, l.HeatNo, l.HeatCode,
        l.Qty, l.ReturnedQty, l.PendingQty, l.Weight, l.Rate
    FROM JobOutChallan j JOIN vwJobOut l ON l.JONO = j.ChallanNo AND l.EntityId = j.EntityId
    WHERE j.JobOutChallanId = JOId
    ORDER BY l.JOID;
END //

DROP PROCEDURE IF EXISTS CheckJobReturnGenetare //
CREATE PROCEDURE CheckJobReturnGenetare(IN JOId BIGINT)
BEGIN
    SELECT r.JobReturnId AS JRID, r.JRNo AS JRNO, r.JRDate FROM JobReturn r
    WHERE r.JobOutChallanId = JOId AND r.IsDeleted = 0 ORDER BY r.JobReturnId;
END //

-- Heat numbers (Parameter 1) or heat codes of the job-outs in the date range.
DROP PROCEDURE IF EXISTS GetHeatNo_JobOut //
CREATE PROCEDURE GetHeatNo_JobOut(IN Parameter INT, IN EntityId INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
    SELECT DISTINCT IF(Parameter = 1, v.HeatNo, v.HeatCode) AS HeatNo FROM vwJobOut v
    WHERE v.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR v.JODate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR v.JODate <= DATE(EndDate))
      AND IFNULL(IF(Parameter = 1, v.HeatNo, v.HeatCode), '') <> ''
    ORDER BY 1;
END //

-- Fills tmpJobReturn with the job-return lines of the register's filters (an empty casting, supplier, process, return, job-out, date,
-- plant, series, batch or heat code means any).
DROP PROCEDURE IF EXISTS FilterJobReturn //
CREATE PROCEDURE FilterJobReturn(IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36), IN JRId BIGINT, IN JOId BIGINT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT, IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpJobReturn;
    CREATE TEMPORARY TABLE tmpJobReturn (JobReturnId BIGINT NOT NULL PRIMARY KEY)
    SELECT r.JobReturnId FROM JobReturn r
    WHERE r.IsDeleted = 0 AND r.EntityId = EntityId
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(JRId, 0) = 0 OR r.JobReturnId = JRId)
      AND (IFNULL(JOId, 0) = 0 OR r.JobOutChallanId = JOId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR r.JRDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR r.JRDate <= DATE(EndDate))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(SeriesId, 0) = 0 OR r.SeriesId = SeriesId)
      AND (IFNULL(BatchId, 0) = 0 OR r.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR r.HeatCode = HeatCode);
END //

-- One page of the job-return register, newest first; a page size of 0 gives every row.
DROP PROCEDURE IF EXISTS GetJobReturnDetails //
CREATE PROCEDURE GetJobReturnDetails(IN PageNumber INT, IN PageSize INT, IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36),
    IN JRId BIGINT, IN JOId BIGINT, IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT,
    IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    CALL FilterJobReturn(CastingId, SupplierId, ProcessId, JRId, JOId, StartDate, EndDate, EntityId, PlantId, SeriesId, BatchId, HeatCode);
    SELECT v.* FROM tmpJobReturn t JOIN vwJobReturn v ON v.JRID = t.JobReturnId
    ORDER BY v.JRDate DESC, v.JRID DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetJobReturnDetailsTotalRecords //
CREATE PROCEDURE GetJobReturnDetailsTotalRecords(IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36), IN JRId BIGINT,
    IN JOId BIGINT, IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT, IN BatchId BIGINT,
    IN HeatCode VARCHAR(50))
BEGIN
    CALL FilterJobReturn(CastingId, SupplierId, ProcessId, JRId, JOId, StartDate, EndDate, EntityId, PlantId, SeriesId, BatchId, HeatCode);
    SELECT COUNT(*) AS TotalRecords FROM tmpJobReturn t;
END //

-- Every row of the filters; WithOutHeat 1 sums each return line over its heat codes.
DROP PROCEDURE IF EXISTS GetJobReturnDetailsDownload //
CREATE PROCEDURE GetJobReturnDetailsDownload(IN WithOutHeat INT, IN CastingId CHAR(36), IN SupplierId CHAR(36), IN ProcessId CHAR(36),
    IN JRId BIGINT, IN JOId BIGINT, IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT,
    IN BatchId BIGINT, IN HeatCode VARCHAR(50))
BEGIN
    IF IFNULL(WithOutHeat, 0) = 1 THEN
        CALL FilterJobReturn(CastingId, SupplierId, ProcessId, JRId, JOId, StartDate, EndDate, EntityId, PlantId, SeriesId, BatchId, HeatCode);
        SELECT v.JRNO, MIN(v.JRDate) AS JRDate, v.JONO, v.SupplierID, v.CustomerName, v.SupplierGST, v.ProcessName, v.CastingId, v.CastingCode,
            v.CastingName, SUM(v.OkQty) AS OkQty, SUM(v.RejectedQty) AS RejectedQty, SUM(v.LossQty) AS LossQty, SUM(v.InwardQty) AS InwardQty,
            SUM(v.InwardWeight) AS InwardWeight, MAX(v.Rate) AS Rate
        FROM tmpJobReturn t JOIN vwJobReturn v ON v.JRID = t.JobReturnId
        GROUP BY v.JRNO, v.JONO, v.SupplierID, v.CustomerName, v.SupplierGST, v.ProcessName, v.CastingId, v.CastingCode, v.CastingName
        ORDER BY JRDate DESC, v.JRNO;
    ELSE
        CALL GetJobReturnDetails(0, 0, CastingId, SupplierId, ProcessId, JRId, JOId, StartDate, EndDate, EntityId, PlantId, SeriesId, BatchId, HeatCode);
    END IF;
END //

-- The job-return numbers of the date range (of the page, when one is given).
DROP PROCEDURE IF EXISTS GetJRNO_JobReturn_Register //
CREATE PROCEDURE GetJRNO_JobReturn_Register(IN EntityId INT, IN PlantId VARCHAR(500), IN StartDate DATETIME, IN EndDate DATETIME, IN PageName VARCHAR(100))
BEGIN
    SELECT r.JRNo AS JRNO, MIN(r.JobReturnId) AS JRID, MIN(r.JRDate) AS JRDate FROM JobReturn r
    WHERE r.IsDeleted = 0 AND r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR r.JRDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR r.JRDate <= DATE(EndDate))
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
    GROUP BY r.JRNo
    ORDER BY JRDate DESC, JRNO;
END //

-- The lines of the job return (same return number).
DROP PROCEDURE IF EXISTS GetCastingDetailsOfJobReturn //
CREATE PROCEDURE GetCastingDetailsOfJobReturn(IN JRId BIGINT)
BEGIN
    SELECT l.* FROM JobReturn r JOIN vwJobReturn l ON l.JRNO = r.JRNo AND l.EntityId = r.EntityId
    WHERE r.JobReturnId = JRId
    ORDER BY l.JRID;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetJoNo //
CREATE PROCEDURE GetJoNo(IN `CustomerID` CHAR(36),
    IN `JoDateFrom` DATETIME,
    IN `JoDateTo` DATETIME,
    IN `JOID` INT,
    IN `CastingID` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `PlantIdString` VARCHAR(500),
    IN `EntityId` INT,
    IN `ProcessId` CHAR(36),
    IN `SupplierId` CHAR(36),
    IN `ItemId` CHAR(36),
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `ReportType` VARCHAR(500))
BEGIN
    SELECT jo.ChallanNo AS JONO, jo.JobOutChallanId AS JOID, DATE_FORMAT(jo.ChallanDate, '%d-%m-%Y') AS Jodate, CONCAT(jo.ChallanNo, ' - ', DATE_FORMAT(jo.ChallanDate, '%d-%m-%Y')) AS JONO_DATE
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND (IFNULL(JOID, 0) = 0 OR jo.JobOutChallanId = JOID)
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = CustomerID)
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = CustomerID)
      AND (IFNULL(JoDateFrom, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(JoDateFrom))
      AND (IFNULL(JoDateTo, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(JoDateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingID)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(jo.PlantId, PlantIdString) > 0)
      AND jo.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY jo.ChallanDate DESC;
END //

DROP PROCEDURE IF EXISTS GetItemWiseJobOutAndJobReturnDetail //
CREATE PROCEDURE GetItemWiseJobOutAndJobReturnDetail(IN `JOFromDate` DATETIME,
    IN `JOToDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `SupplierId` CHAR(36),
    IN `ProcessId` CHAR(36),
    IN `ShowHeatWise` TINYINT(1),
    IN `ShowHeatCodeWise` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ShowInMatrix` TINYINT(1))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY jo.ChallanDate) AS SRNO, su.CustomerName, cm.CastingName, cm.CastingCode, jo.ChallanNo AS JONO, DATE_FORMAT(jo.ChallanDate, '%d-%m-%Y') AS JODate, jo.Qty AS OutwardQty, jo.ReturnedQty AS InwardQty, jo.Qty - jo.ReturnedQty AS PendingQty, IFNULL(cm.NetWeight, 0) AS PerPcWeight, ROUND((jo.Qty - jo.ReturnedQty) * IFNULL(cm.NetWeight, 0), 2) AS PendingWeight, mm.MetalName, DATEDIFF(CURDATE(), DATE(jo.ChallanDate)) AS SinceDays, '' AS DeliveryDate, '' AS ProcessName, '' AS FilePath
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND (IFNULL(JOFromDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(JOFromDate))
      AND (IFNULL(JOToDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(JOToDate), INTERVAL 1 DAY))
      AND (IFNULL(JOFromDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(JOFromDate))
      AND (IFNULL(JOToDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(JOToDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId)
      AND jo.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(jo.PlantId, PlantId) > 0)
    ORDER BY jo.ChallanDate;
END //

DROP PROCEDURE IF EXISTS GetJobOutANDJobReturnTransaction //
CREATE PROCEDURE GetJobOutANDJobReturnTransaction(IN `CastingId` CHAR(36),
    IN `PlantId` VARCHAR(500),
    IN `EntityId` INT,
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME,
    IN `SupplierId` CHAR(36))
BEGIN
    SELECT jo.JobOutChallanId AS JOID, jo.ChallanNo AS JONO, DATE(jo.ChallanDate) AS JODate, su.CustomerName AS SupplierName, cm.CastingCode, cm.CastingName, mm.MetalName, jo.Qty AS OutwardQty, jo.ReturnedQty AS InwardQty, jo.Qty - jo.ReturnedQty AS PendingQty
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(jo.PlantId, PlantId) > 0)
      AND jo.EntityId = EntityId
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId)
    ORDER BY jo.ChallanDate;
END //

DROP PROCEDURE IF EXISTS GetJobOutConsumedItem //
CREATE PROCEDURE GetJobOutConsumedItem(IN `EntityId` INT)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, SUM(jo.Qty) AS OutwardQty, SUM(jo.ReturnedQty) AS InwardQty
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND jo.EntityId = EntityId
    GROUP BY cm.CastingCode, cm.CastingName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetJobOutConsumedMaterial //
CREATE PROCEDURE GetJobOutConsumedMaterial(IN `PlantId` VARCHAR(500),
    IN `EntityId` INT,
    IN `SupplierId` CHAR(36),
    IN `JoId` INT,
    IN `ItemId` CHAR(36),
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `JOBOrderID` CHAR(36),
    IN `PageName` VARCHAR(500))
BEGIN
    SELECT jo.JobOutChallanId AS JOID, jo.ChallanNo AS JONO, DATE(jo.ChallanDate) AS JODate, su.CustomerName AS SupplierName, cm.CastingCode, cm.CastingName, mm.MetalName, jo.Qty AS OutwardQty, jo.ReturnedQty AS InwardQty, jo.Qty - jo.ReturnedQty AS PendingQty
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND (IFNULL(JoId, 0) = 0 OR jo.JobOutChallanId = JoId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(jo.PlantId, PlantId) > 0)
      AND jo.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY jo.ChallanDate;
END //

DROP PROCEDURE IF EXISTS GetJobWorkPaymentReport //
CREATE PROCEDURE GetJobWorkPaymentReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `JobId` BIGINT,
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ProcessId` CHAR(36))
BEGIN
    SELECT jo.JobOutChallanId AS JOID, jo.ChallanNo AS JONO, DATE(jo.ChallanDate) AS JODate, su.CustomerName AS SupplierName, cm.CastingCode, cm.CastingName, mm.MetalName, jo.Qty AS OutwardQty, jo.ReturnedQty AS InwardQty, jo.Qty - jo.ReturnedQty AS PendingQty, ROUND(jo.ReturnedQty * IFNULL((SELECT MAX(rc.Rate) FROM RateContract rc WHERE rc.SupplierId = jo.SupplierId AND rc.CastingId = jo.CastingId), 0), 2) AS Amount
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND (IFNULL(JobId, 0) = 0 OR jo.JobOutChallanId = JobId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND jo.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(jo.PlantId, PlantId) > 0)
    ORDER BY jo.ChallanDate;
END //

DELIMITER ;
