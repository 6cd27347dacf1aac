DELIMITER //

DROP PROCEDURE IF EXISTS GetReclaimData //
CREATE PROCEDURE GetReclaimData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN ProcessId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT r.ReclaimId, DATE_FORMAT(r.ReclaimDate, '%d-%m-%Y') AS ReclaimDate, i.ItemCode, i.ItemName, r.BatchNo, r.Qty, r.Remarks
    FROM Reclaim r
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = r.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReclaimDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReclaimDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR r.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR r.BatchNo = BatchNo)
    ORDER BY r.ReclaimDate DESC, r.ReclaimId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS ReclaimTotalRecords //
CREATE PROCEDURE ReclaimTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN BatchNo VARCHAR(50), IN ProcessId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM Reclaim r
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReclaimDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReclaimDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR r.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(BatchNo, '') = '' OR r.BatchNo = BatchNo);
END //

DROP PROCEDURE IF EXISTS ReclaimGetItemNameItemCode //
CREATE PROCEDURE ReclaimGetItemNameItemCode()
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM Reclaim r JOIN PurchaseItemMaster i ON i.PurchaseItemId = r.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS ReclaimGetBatchNo //
CREATE PROCEDURE ReclaimGetBatchNo()
BEGIN
    SELECT DISTINCT r.BatchNo FROM Reclaim r WHERE IFNULL(r.BatchNo, '') <> '' ORDER BY r.BatchNo;
END //

DELIMITER ;
