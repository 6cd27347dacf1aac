DELIMITER //

DROP PROCEDURE IF EXISTS BOQConsumptionData //
CREATE PROCEDURE BOQConsumptionData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN ProcessId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT b.BOQConsumptionId, DATE_FORMAT(b.ConsumptionDate, '%d-%m-%Y') AS ConsumptionDate, pr.ProcessName, i.ItemCode, i.ItemName,
        b.BatchNo, b.BOQQty, b.ActualQty, b.ActualQty - b.BOQQty AS Variance
    FROM BOQConsumption b
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = b.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN ProcessMaster pr ON pr.ProcessId = b.ProcessId
    WHERE b.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId))
      AND (FromDate IS NULL OR b.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR b.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR b.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR b.BatchNo = BatchNo)
      AND (IFNULL(ProcessId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR b.ProcessId = ProcessId)
    ORDER BY b.ConsumptionDate DESC, b.BOQConsumptionId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS BOQConsumptionTotalRecords //
CREATE PROCEDURE BOQConsumptionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN ProcessId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM BOQConsumption b
    WHERE b.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId))
      AND (FromDate IS NULL OR b.ConsumptionDate >= DATE(FromDate)) AND (ToDate IS NULL OR b.ConsumptionDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR b.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR b.BatchNo = BatchNo)
      AND (IFNULL(ProcessId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR b.ProcessId = ProcessId);
END //

DROP PROCEDURE IF EXISTS BOQConsumptionDownload //
CREATE PROCEDURE BOQConsumptionDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN ProcessId CHAR(36))
BEGIN
    CALL BOQConsumptionData(EntityId, PlantId, FromDate, ToDate, PurchaseItemId, BatchNo, ProcessId, 0, 0);
END //

DROP PROCEDURE IF EXISTS BOQConsumptionGetItemNameItemCode //
CREATE PROCEDURE BOQConsumptionGetItemNameItemCode(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM BOQConsumption b JOIN PurchaseItemMaster i ON i.PurchaseItemId = b.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE b.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId))
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS BOQConsumptionGetBatchNo //
CREATE PROCEDURE BOQConsumptionGetBatchNo()
BEGIN
    SELECT DISTINCT b.BatchNo FROM BOQConsumption b WHERE IFNULL(b.BatchNo, '') <> '' ORDER BY b.BatchNo;
END //

DROP PROCEDURE IF EXISTS BOQConsumptionGetProcessName //
CREATE PROCEDURE BOQConsumptionGetProcessName(IN UserId INT)
BEGIN
    SELECT pr.ProcessId, pr.ProcessName FROM ProcessMaster pr JOIN UserMaster um ON um.EntityId = pr.EntityId AND um.UserId = UserId
    WHERE pr.IsDeleted = 0 ORDER BY pr.ProcessName;
END //

DELIMITER ;
