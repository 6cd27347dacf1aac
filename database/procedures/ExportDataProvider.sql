

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetExportSummary //
CREATE PROCEDURE GetExportSummary(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, cu.CustomerName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND dm.IsExport = 1
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, cu.CustomerName
    ORDER BY dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS FetchExportConfigSetting //
CREATE PROCEDURE FetchExportConfigSetting()
BEGIN
    SELECT IFNULL((SELECT IF(c.ConfigValue IN ('1', 'true', 'True'), 1, 0) FROM ConfigurationSetting c WHERE c.ConfigName = 'DisplayOrderDateInExport' LIMIT 1), 0) AS DisplayOrderDateInExport;
END //

DELIMITER ;
