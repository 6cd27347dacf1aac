DELIMITER //

DROP PROCEDURE IF EXISTS GetAppConfigurations //
CREATE PROCEDURE GetAppConfigurations()
BEGIN
    SELECT a.* FROM ApplicationConfiguration a ORDER BY a.ConfigId LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetPageConfigurations //
CREATE PROCEDURE GetPageConfigurations(IN EntityId INT)
BEGIN
    SELECT pc.* FROM PageConfiguration pc WHERE pc.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetServerConfigurations //
CREATE PROCEDURE GetServerConfigurations()
BEGIN
    SELECT sc.* FROM ServerConfiguration sc ORDER BY sc.ServerConfigurationId;
END //

DROP PROCEDURE IF EXISTS GetDateBefore //
CREATE PROCEDURE GetDateBefore(IN PageCode VARCHAR(50))
BEGIN
    SELECT IFNULL(MAX(d.DaysBefore), 0) FROM DateLockSetting d WHERE d.PageCode = PageCode;
END //

DROP PROCEDURE IF EXISTS GetDateForward //
CREATE PROCEDURE GetDateForward(IN PageCode VARCHAR(50))
BEGIN
    SELECT IFNULL(MAX(d.DaysForward), 0) FROM DateLockSetting d WHERE d.PageCode = PageCode;
END //

DROP PROCEDURE IF EXISTS GetCurrency //
CREATE PROCEDURE GetCurrency()
BEGIN
    SELECT c.CurrencyID, c.Currency, c.Symbol, c.IsDefault FROM CurrencyMaster c ORDER BY c.Currency;
END //

DROP PROCEDURE IF EXISTS GetUqcData //
CREATE PROCEDURE GetUqcData()
BEGIN
    SELECT u.Id, u.UQC, u.UQCDisplayName FROM UQCMaster u;
END //

-- Next entry number of a module: ModuleCode and the running number padded to PaddingZeros digits.
-- Saves log the numbers they take in EntryNumberLog.
DROP PROCEDURE IF EXISTS GetEntryNumber //
CREATE PROCEDURE GetEntryNumber(IN Module VARCHAR(100), IN ModuleCode VARCHAR(10), IN PaddingZeros VARCHAR(5), IN EntityId BIGINT, IN `Month` BIGINT)
BEGIN
    SELECT CONCAT(ModuleCode, LPAD(COUNT(*) + 1, CAST(IFNULL(NULLIF(PaddingZeros, ''), '5') AS UNSIGNED), '0')) AS EntryNo
    FROM EntryNumberLog l WHERE l.EntityId = EntityId AND l.ModuleCode = ModuleCode;
END //

DROP PROCEDURE IF EXISTS GetOtherName //
CREATE PROCEDURE GetOtherName()
BEGIN
    SELECT DISTINCT cm.OtherName FROM CastingMaster cm WHERE cm.IsDelete = 0 AND IFNULL(cm.OtherName, '') <> '' ORDER BY cm.OtherName;
END //

DROP PROCEDURE IF EXISTS GetOANoFilter //
CREATE PROCEDURE GetOANoFilter(IN PageName VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME)
BEGIN
    SELECT o.OrderID, o.OaSRNo FROM OrderMaster o
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    ORDER BY o.OrderID DESC;
END //

DROP PROCEDURE IF EXISTS GetReforderNo //
CREATE PROCEDURE GetReforderNo(IN PageName VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME)
BEGIN
    SELECT DISTINCT o.CustomerOrderNo FROM OrderMaster o
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY)) AND IFNULL(o.CustomerOrderNo, '') <> ''
    ORDER BY o.CustomerOrderNo;
END //

DROP PROCEDURE IF EXISTS GetOANo //
CREATE PROCEDURE GetOANo(IN PageName VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME)
BEGIN
    SELECT o.OrderID, o.OaSRNo, o.OrderDate, o.CustomerId FROM OrderMaster o
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY)) AND o.IsCancel = 0
    ORDER BY o.OrderID DESC;
END //

DROP PROCEDURE IF EXISTS FetchExcelReportName //
CREATE PROCEDURE FetchExcelReportName(IN PageCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT r.ReportId, r.ReportName FROM ExcelReportMaster r WHERE r.PageCode = PageCode AND r.EntityId = EntityId ORDER BY r.ReportName;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetCommonDataTable //
CREATE PROCEDURE GetCommonDataTable(IN `GroupName` VARCHAR(500))
BEGIN
    SELECT c.CommonDataId AS Id, c.DataValue AS Displaytext, IF(c.CommonDataId = (SELECT MIN(c2.CommonDataId) FROM CommonData c2 WHERE c2.GroupName = GroupName), 1, 0) AS IsDefault FROM CommonData c WHERE c.GroupName = GroupName ORDER BY c.CommonDataId;
END //

DROP PROCEDURE IF EXISTS GetOrderWiseFlagForPendingProduction //
CREATE PROCEDURE GetOrderWiseFlagForPendingProduction()
BEGIN
    SELECT c.ConfigName, c.ConfigValue FROM ConfigurationSetting c WHERE c.ConfigName = 'OrderWisePendingProduction';
END //

-- Series prefix for the quality entry numbers

DROP PROCEDURE IF EXISTS GetPrefixSuffix //
CREATE PROCEDURE GetPrefixSuffix(IN SeriesId INT, IN ApplyDate DATETIME)
BEGIN
    SELECT 0 AS IsProforma, 0 AS IsRawMaterial, s.Prefix, '/' AS `Separator`, '' AS Suffix, s.CreatedOn AS Applydate
    FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesId AND (ApplyDate IS NULL OR s.CreatedOn <= ApplyDate + INTERVAL 1 DAY);
END //

DELIMITER ;
