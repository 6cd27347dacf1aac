DELIMITER //

DROP PROCEDURE IF EXISTS StoreReturnGetItemData //
CREATE PROCEDURE StoreReturnGetItemData(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM StoreReturn r JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId JOIN PurchaseItemMaster i ON i.PurchaseItemId = ri.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS StoreReturnGetIssueNo //
CREATE PROCEDURE StoreReturnGetIssueNo(IN EntityId INT)
BEGIN
    SELECT mi.IssueId, mi.IssueNo FROM MaterialIssue mi WHERE mi.EntityId = EntityId ORDER BY mi.IssueId DESC;
END //

DROP PROCEDURE IF EXISTS GetStoreReturnDetails //
CREATE PROCEDURE GetStoreReturnDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN IssueNo VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT r.ReturnId, r.ReturnNo, DATE_FORMAT(r.ReturnDate, '%d-%m-%Y') AS ReturnDate, mi.IssueNo, i.ItemCode, i.ItemName,
        ri.BatchNo, ri.Qty, u.UOM, r.Remarks
    FROM StoreReturn r
    JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId
    LEFT JOIN MaterialIssue mi ON mi.IssueId = r.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ri.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReturnDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReturnDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ri.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo)
    ORDER BY r.ReturnDate DESC, r.ReturnId DESC, ri.ReturnItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS StoreReturnTotalRecords //
CREATE PROCEDURE StoreReturnTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN IssueNo VARCHAR(50))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM StoreReturn r
    JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId
    LEFT JOIN MaterialIssue mi ON mi.IssueId = r.IssueId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReturnDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReturnDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ri.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo);
END //

DROP PROCEDURE IF EXISTS GetStoreReturnDataForDownload //
CREATE PROCEDURE GetStoreReturnDataForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN IssueNo VARCHAR(50))
BEGIN
    CALL GetStoreReturnDetails(EntityId, PlantId, FromDate, ToDate, PurchaseItemId, IssueNo, 0, 0);
END //

DELIMITER ;
