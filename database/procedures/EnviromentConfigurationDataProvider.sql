DELIMITER //

DROP PROCEDURE IF EXISTS CheckPayOutDone //
CREATE PROCEDURE CheckPayOutDone(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT s.MonthNo, s.YearNo, s.IsPayOutDone, s.PayOutOn FROM SalaryPayOut s
    WHERE s.EntityId = EntityId AND s.MonthNo = MonthNo AND s.YearNo = YearNo;
END //

DROP PROCEDURE IF EXISTS Fetch_Process //
CREATE PROCEDURE Fetch_Process(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT p.ProcessId, p.ProcessName FROM ProcessMaster p WHERE p.EntityId = EntityId AND p.IsDeleted = 0 ORDER BY p.ProcessName;
END //

DROP PROCEDURE IF EXISTS Fetch_CustomLabelText //
CREATE PROCEDURE Fetch_CustomLabelText(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT l.PageName, l.LabelKey, l.LabelText FROM CustomLabel l
    WHERE l.EntityId = EntityId AND (IFNULL(PageName, '') = '' OR l.PageName = PageName) ORDER BY l.PageName, l.LabelKey;
END //

DROP PROCEDURE IF EXISTS FetchColorCode //
CREATE PROCEDURE FetchColorCode()
BEGIN
    SELECT c.ColorCodeId, c.ColorName, c.ColorCode FROM ColorCode c ORDER BY c.ColorCodeId;
END //

DROP PROCEDURE IF EXISTS FetchHRConfiguration //
CREATE PROCEDURE FetchHRConfiguration(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT h.HRConfigurationId, h.ConfigName, h.ConfigValue FROM HRConfiguration h WHERE h.EntityId = EntityId ORDER BY h.ConfigName;
END //

DROP PROCEDURE IF EXISTS FetchHRMiniWageConfiguration //
CREATE PROCEDURE FetchHRMiniWageConfiguration(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT w.MinimumWageId, w.SkillCategory, w.BasicWage, w.DearnessAllowance, w.EffectiveFrom FROM HRMinimumWage w
    WHERE w.EntityId = EntityId ORDER BY w.SkillCategory;
END //

DROP PROCEDURE IF EXISTS UpdateConfigurationSetting //
CREATE PROCEDURE UpdateConfigurationSetting(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    UPDATE ConfigurationSetting c SET c.ConfigValue = ConfigValue WHERE c.ConfigName = ConfigName AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS UpdateConfigurationSettingForLYT //
CREATE PROCEDURE UpdateConfigurationSettingForLYT(IN EntityId INT, IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500))
BEGIN
    UPDATE ConfigurationSetting c SET c.ConfigValue = ConfigValue WHERE c.ConfigName = ConfigName AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS DeleteUserXmlPath //
CREATE PROCEDURE DeleteUserXmlPath(IN UserId INT)
BEGIN
    UPDATE UserMaster u SET u.MenuXml = NULL WHERE u.UserId = UserId;
END //

DROP PROCEDURE IF EXISTS CheckCustomerCode //
CREATE PROCEDURE CheckCustomerCode()
BEGIN
    SELECT c.EntityId, c.ConfigValue AS CustomerCode FROM ConfigurationSetting c WHERE c.ConfigName = 'CustomerCode';
END //

DROP PROCEDURE IF EXISTS FetchEmpGroupWiseLeaveImapct //
CREATE PROCEDURE FetchEmpGroupWiseLeaveImapct()
BEGIN
    SELECT g.EmployeeGroupId, g.EmployeeGroupName, g.LeaveImpact FROM EmployeeGroupLeaveImpact g ORDER BY g.EmployeeGroupName;
END //

DROP PROCEDURE IF EXISTS Check_MaterialInwardApproval //
CREATE PROCEDURE Check_MaterialInwardApproval(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT c.ConfigName, c.ConfigValue FROM ConfigurationSetting c WHERE c.ConfigName = 'MaterialInwardApproval' AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS FetchAllConfigarationSettings //
CREATE PROCEDURE FetchAllConfigarationSettings(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT c.ConfigId, c.ConfigGroup, c.ConfigName, c.ConfigValue FROM ConfigurationSetting c WHERE c.EntityId = EntityId ORDER BY c.ConfigName;
END //

DROP PROCEDURE IF EXISTS Fetch_Series //
CREATE PROCEDURE Fetch_Series(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT s.SeriesId, s.InvoiceSeriesName, s.Prefix, s.IsDefault FROM InvoiceSeriesMaster s
    WHERE s.EntityId = EntityId AND s.SeriesType = SeriesType AND s.IsDeleted = 0 AND s.IsActive = 1 ORDER BY s.InvoiceSeriesName;
END //

DROP PROCEDURE IF EXISTS FetchServerConfiguration //
CREATE PROCEDURE FetchServerConfiguration()
BEGIN
    SELECT s.ServerConfigurationId, s.DatabaseBackupFilePath, s.StaticIP, s.Port FROM ServerConfiguration s ORDER BY s.ServerConfigurationId;
END //

DROP PROCEDURE IF EXISTS FetchAllConfigarationSettingsProdcutinMethod //
CREATE PROCEDURE FetchAllConfigarationSettingsProdcutinMethod()
BEGIN
    SELECT c.ConfigId, c.EntityId, c.ConfigName, c.ConfigValue FROM ConfigurationSetting c WHERE c.ConfigGroup = 'ProductionMethod' ORDER BY c.ConfigName;
END //

DROP PROCEDURE IF EXISTS FetchEarningNameForTemplate //
CREATE PROCEDURE FetchEarningNameForTemplate(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    SELECT e.EarningId, e.EarningName FROM EarningMaster e WHERE e.TemplateId = TemplateId AND e.EntityId = EntityId ORDER BY e.EarningName;
END //

DROP PROCEDURE IF EXISTS Fetch_UserName_Page //
CREATE PROCEDURE Fetch_UserName_Page()
BEGIN
    SELECT u.UserId, u.UserName FROM UserMaster u WHERE u.IsDeleted = 0 ORDER BY u.UserName;
END //

DROP PROCEDURE IF EXISTS Insert_UserIdFlag //
CREATE PROCEDURE Insert_UserIdFlag(IN EntityId INT, IN UserId INT, IN MonthNo INT, IN YearNo INT, IN PageName VARCHAR(200), IN ConfigName VARCHAR(200), IN ConfigValue VARCHAR(500), IN SeriesType INT, IN TemplateId INT, IN Flag TINYINT)
BEGIN
    INSERT INTO UserIdFlag (UserId, PageName, Flag) VALUES (UserId, IFNULL(PageName, ''), Flag)
    ON DUPLICATE KEY UPDATE Flag = VALUES(Flag);
END //

DROP PROCEDURE IF EXISTS CheckStockAvailInSandItem //
CREATE PROCEDURE CheckStockAvailInSandItem()
BEGIN
    SELECT COUNT(*) FROM PurchaseItemMaster i
    JOIN PurchaseItemTypeMaster t ON t.PurchaseItemTypeId = i.PurchaseItemTypeId
    JOIN InventoryDetails d ON d.PurchaseItemID = i.PurchaseItemID
    WHERE t.TypeName = 'Sand' AND d.StockQty > 0 AND i.IsDeleted = 0;
END //

DELIMITER ;
