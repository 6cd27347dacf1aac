DELIMITER //

DROP PROCEDURE IF EXISTS ConsumptionGetItemNameItemCode //
CREATE PROCEDURE ConsumptionGetItemNameItemCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM MaterialConsumption m JOIN PurchaseItemMaster i ON i.PurchaseItemId = m.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE m.EntityId = EntityId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetConsumptionData //
CREATE PROCEDURE GetConsumptionData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.ConsumptionId, DATE_FORMAT(m.ConsumptionDate, '%d-%m-%Y') AS ConsumptionDate, d.DepartmentName, i.ItemCode, i.ItemName,
        m.BatchNo, m.Qty, u.UOM
    FROM MaterialConsumption m
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = m.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = m.DepartmentId
    WHERE m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR m.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR m.BatchNo = BatchNo)
    ORDER BY m.ConsumptionDate DESC, m.ConsumptionId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS ConsumptionTotalRecords //
CREATE PROCEDURE ConsumptionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50))
BEGIN
    SELECT COUNT(*) AS TotalRecords FROM MaterialConsumption m
    WHERE m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR m.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR m.BatchNo = BatchNo);
END //

-- Item by department totals.
DROP PROCEDURE IF EXISTS GetConsumptionMatrixReport //
CREATE PROCEDURE GetConsumptionMatrixReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50))
BEGIN
    SELECT i.ItemCode, i.ItemName, d.DepartmentName, SUM(m.Qty) AS Qty
    FROM MaterialConsumption m
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = m.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = m.DepartmentId
    WHERE m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR m.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR m.BatchNo = BatchNo)
    GROUP BY i.ItemCode, i.ItemName, d.DepartmentName
    ORDER BY i.ItemName, d.DepartmentName;
END //

-- Table 0: consumption rows; table 1: total per item.
DROP PROCEDURE IF EXISTS GetConsumptionDetailReport //
CREATE PROCEDURE GetConsumptionDetailReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50))
BEGIN
    CALL GetConsumptionData(EntityId, PlantId, FromDate, ToDate, PurchaseItemId, BatchNo, 0, 0);
    SELECT i.ItemCode, i.ItemName, SUM(m.Qty) AS TotalQty, u.UOM
    FROM MaterialConsumption m
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = m.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR m.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR m.BatchNo = BatchNo)
    GROUP BY i.ItemCode, i.ItemName, u.UOM
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS ConsumptionGetBatchNo //
CREATE PROCEDURE ConsumptionGetBatchNo(IN EntityId INT, IN PurchaseItemId CHAR(36))
BEGIN
    SELECT DISTINCT m.BatchNo FROM MaterialConsumption m
    WHERE m.EntityId = EntityId AND IFNULL(m.BatchNo, '') <> ''
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR m.PurchaseItemId = PurchaseItemId)
    ORDER BY m.BatchNo;
END //

DELIMITER ;
