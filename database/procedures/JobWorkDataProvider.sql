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

DELIMITER ;

-- Reports, charts and dashboards (M10)
DELIMITER //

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

DROP PROCEDURE IF EXISTS GetJobReturnDetailsDownload //
CREATE PROCEDURE GetJobReturnDetailsDownload(IN `WithOutHeat` INT,
    IN `CastingId` CHAR(36),
    IN `SupplierId` CHAR(36),
    IN `ProcessId` CHAR(36),
    IN `JrId` BIGINT,
    IN `JoId` BIGINT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ItcTable` INT,
    IN `SeriesId` INT,
    IN `WithHeatCode` INT,
    IN `HeatCode` VARCHAR(500))
BEGIN
    SELECT jo.JobOutChallanId AS JOID, jo.ChallanNo AS JONO, DATE(jo.ChallanDate) AS JODate, su.CustomerName AS SupplierName, cm.CastingCode, cm.CastingName, mm.MetalName, jo.Qty AS OutwardQty, jo.ReturnedQty AS InwardQty, jo.Qty - jo.ReturnedQty AS PendingQty
    FROM JobOutChallan jo LEFT JOIN CastingMaster cm ON cm.CastingId = jo.CastingId LEFT JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE 1 = 1
      AND jo.ReturnedQty > 0
      AND (IFNULL(JoId, 0) = 0 OR jo.JobOutChallanId = JoId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND jo.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(jo.PlantId, PlantId) > 0)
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
