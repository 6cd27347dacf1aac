DELIMITER //

DROP PROCEDURE IF EXISTS RMRejectionGetAllRejectionCode //
CREATE PROCEDURE RMRejectionGetAllRejectionCode(IN EntityId INT)
BEGIN
    SELECT r.RejectionId, r.RejectionCode FROM RawMaterialRejection r WHERE r.EntityId = EntityId ORDER BY r.RejectionId DESC;
END //

DROP PROCEDURE IF EXISTS RMRejectionGetItemName //
CREATE PROCEDURE RMRejectionGetItemName(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM RawMaterialRejection r JOIN PurchaseItemMaster i ON i.PurchaseItemId = r.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS RMRejectionGetAllRecord //
CREATE PROCEDURE RMRejectionGetAllRecord(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN RejectionCode VARCHAR(50), IN PurchaseItemId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT r.RejectionId, r.RejectionCode, DATE_FORMAT(r.RejectionDate, '%d-%m-%Y') AS RejectionDate, g.GRNNo, sp.CustomerName AS SupplierName,
        i.ItemCode, i.ItemName, r.Qty, u.UOM, r.Reason
    FROM RawMaterialRejection r
    LEFT JOIN GRNItem gi ON gi.GRNItemId = r.GRNItemId
    LEFT JOIN GRN g ON g.GRNId = gi.GRNId
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = r.SupplierId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = r.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.RejectionDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.RejectionDate <= DATE(ToDate))
      AND (IFNULL(RejectionCode, '') = '' OR r.RejectionCode = RejectionCode)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR r.PurchaseItemId = PurchaseItemId)
    ORDER BY r.RejectionDate DESC, r.RejectionId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS RMRejectionTotalRecords //
CREATE PROCEDURE RMRejectionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN RejectionCode VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords FROM RawMaterialRejection r WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.RejectionDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.RejectionDate <= DATE(ToDate))
      AND (IFNULL(RejectionCode, '') = '' OR r.RejectionCode = RejectionCode)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR r.PurchaseItemId = PurchaseItemId);
END //

-- Rejected quantity per supplier and item.
DROP PROCEDURE IF EXISTS RMRejectionGetAllReportRecord //
CREATE PROCEDURE RMRejectionGetAllReportRecord(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN RejectionCode VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    SELECT sp.CustomerName AS SupplierName, i.ItemCode, i.ItemName, COUNT(*) AS Rejections, SUM(r.Qty) AS Qty, u.UOM
    FROM RawMaterialRejection r
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = r.SupplierId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = r.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.RejectionDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.RejectionDate <= DATE(ToDate))
      AND (IFNULL(RejectionCode, '') = '' OR r.RejectionCode = RejectionCode)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR r.PurchaseItemId = PurchaseItemId)
    GROUP BY sp.CustomerName, i.ItemCode, i.ItemName, u.UOM
    ORDER BY sp.CustomerName, i.ItemName;
END //

DROP PROCEDURE IF EXISTS RMRejectionGetCoatDetail //
CREATE PROCEDURE RMRejectionGetCoatDetail(IN RejectionId BIGINT)
BEGIN
    SELECT c.CoatId, c.CoatName, c.Observation FROM RawMaterialRejectionCoat c WHERE c.RejectionId = RejectionId ORDER BY c.CoatId;
END //

DELIMITER ;
