DELIMITER //

DROP PROCEDURE IF EXISTS GetItemCodeItemNameMaterialIssue //
CREATE PROCEDURE GetItemCodeItemNameMaterialIssue(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE mi.EntityId = EntityId ORDER BY i.ItemName;
END //

-- Issue (forwarding note) lines.
DROP PROCEDURE IF EXISTS GetAllDataMaterialIssue //
CREATE PROCEDURE GetAllDataMaterialIssue(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT mi.IssueId, mi.IssueNo, DATE_FORMAT(mi.IssueDate, '%d-%m-%Y') AS IssueDate, d.DepartmentName, emp.EmployeeName,
        i.ItemCode, i.ItemName, ii.BatchNo, ii.Qty, u.UOM
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = mi.DepartmentId
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = mi.EmployeeId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId)
    ORDER BY mi.IssueDate DESC, mi.IssueId DESC, ii.IssueItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MaterialIssueNoteTotalRecords //
CREATE PROCEDURE MaterialIssueNoteTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId);
END //

DELIMITER ;
