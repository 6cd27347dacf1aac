-- PurchaseIndentRegisterDataProvider: the purchase indent register page.
DELIMITER //

DROP PROCEDURE IF EXISTS IndentRegisterComboFill //
CREATE PROCEDURE IndentRegisterComboFill(IN EntityId INT, IN PlantId VARCHAR(500), IN Type VARCHAR(50))
BEGIN
    -- Type picks the list: Item, Employee or Department; anything else gives the indent codes.
    IF Type = 'Item' THEN
        SELECT DISTINCT p.PurchaseItemID AS Id, p.ItemCode AS Code, p.ItemName AS Name FROM PurchaseIndentMaster m JOIN PurchaseIndentTrans t ON t.IndentID = m.IndentID
        JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE m.IsDeleted = 0 AND m.EntityId = EntityId ORDER BY p.ItemName;
    ELSEIF Type = 'Employee' THEN
        SELECT DISTINCT m.EmployeeId AS Id, m.EmployeeId AS Code, m.EmployeeId AS Name FROM PurchaseIndentMaster m WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND m.EmployeeId <> 0;
    ELSEIF Type = 'Department' THEN
        SELECT DISTINCT m.DepartmentId AS Id, m.DepartmentId AS Code, m.DepartmentId AS Name FROM PurchaseIndentMaster m WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND m.DepartmentId IS NOT NULL;
    ELSE
        SELECT m.IndentID AS Id, m.Indent_Code AS Code, m.Indent_Code AS Name FROM PurchaseIndentMaster m
        WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId)) ORDER BY m.IndentID DESC;
    END IF;
END //

DROP PROCEDURE IF EXISTS GetPurchaseIndentData //
CREATE PROCEDURE GetPurchaseIndentData(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PlantId VARCHAR(500), IN StartDate DATETIME, IN EndDate DATETIME, IN IndentID BIGINT,
    IN EmployeeId BIGINT, IN DepartmentId CHAR(36), IN PurchaseItemId CHAR(36), IN IsDelivered TINYINT(1), IN IsShortClose TINYINT(1), IN IsALL TINYINT(1))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT m.IndentID, m.Indent_Code, m.IndentDate, m.RequiredBy, m.EmployeeId, m.DepartmentId, m.ReferenceDocNo, m.Remarks, m.IsApprove, m.IsDisapprove, m.IsDelivered, m.IsShortClose,
           (SELECT COUNT(*) FROM PurchaseIndentTrans t WHERE t.IndentID = m.IndentID) AS ItemCount
    FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (StartDate < '1900-01-01' OR m.IndentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.IndentDate <= DATE(EndDate))
      AND (IndentID = 0 OR m.IndentID = IndentID) AND (EmployeeId = 0 OR m.EmployeeId = EmployeeId)
      AND (DepartmentId = '00000000-0000-0000-0000-000000000000' OR m.DepartmentId = DepartmentId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseIndentTrans t WHERE t.IndentID = m.IndentID AND t.PurchaseItemId = PurchaseItemId))
      AND (IsALL = 1 OR (m.IsDelivered = IsDelivered AND m.IsShortClose = IsShortClose))
    ORDER BY m.IndentDate DESC, m.IndentID DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetPurchaseIndentTotalRecords //
CREATE PROCEDURE GetPurchaseIndentTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN StartDate DATETIME, IN EndDate DATETIME, IN IndentID BIGINT,
    IN EmployeeId BIGINT, IN DepartmentId CHAR(36), IN PurchaseItemId CHAR(36), IN IsDelivered TINYINT(1), IN IsShortClose TINYINT(1), IN IsALL TINYINT(1))
BEGIN
    SELECT COUNT(*) FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (StartDate < '1900-01-01' OR m.IndentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.IndentDate <= DATE(EndDate))
      AND (IndentID = 0 OR m.IndentID = IndentID) AND (EmployeeId = 0 OR m.EmployeeId = EmployeeId)
      AND (DepartmentId = '00000000-0000-0000-0000-000000000000' OR m.DepartmentId = DepartmentId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseIndentTrans t WHERE t.IndentID = m.IndentID AND t.PurchaseItemId = PurchaseItemId))
      AND (IsALL = 1 OR (m.IsDelivered = IsDelivered AND m.IsShortClose = IsShortClose));
END //

DROP PROCEDURE IF EXISTS GetPurchaseIndentDataForDownload //
CREATE PROCEDURE GetPurchaseIndentDataForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN StartDate DATETIME, IN EndDate DATETIME, IN IndentID BIGINT,
    IN EmployeeId BIGINT, IN DepartmentId CHAR(36), IN PurchaseItemId CHAR(36), IN IsDelivered TINYINT(1), IN IsShortClose TINYINT(1), IN IsALL TINYINT(1))
BEGIN
    SELECT m.Indent_Code, m.IndentDate, m.RequiredBy, m.ReferenceDocNo, p.ItemCode, p.ItemName, t.Qty, u.UOM, t.Remarks
    FROM PurchaseIndentMaster m JOIN PurchaseIndentTrans t ON t.IndentID = m.IndentID JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(t.UOMId, p.UOMId)
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (StartDate < '1900-01-01' OR m.IndentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.IndentDate <= DATE(EndDate))
      AND (IndentID = 0 OR m.IndentID = IndentID) AND (EmployeeId = 0 OR m.EmployeeId = EmployeeId)
      AND (DepartmentId = '00000000-0000-0000-0000-000000000000' OR m.DepartmentId = DepartmentId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId)
      AND (IsALL = 1 OR (m.IsDelivered = IsDelivered AND m.IsShortClose = IsShortClose))
    ORDER BY m.IndentDate DESC, m.IndentID DESC, t.IndentTransID;
END //

DROP PROCEDURE IF EXISTS GetIndentByIndentId //
CREATE PROCEDURE GetIndentByIndentId(IN IndentID BIGINT)
BEGIN
    SELECT m.IndentID, m.Indent_Code, m.IndentDate, m.RequiredBy, m.EmployeeId, m.DepartmentId, m.ReferenceDocNo, m.CustomerId, m.Remarks, m.IsApprove, m.IsDisapprove, m.Reason
    FROM PurchaseIndentMaster m WHERE m.IndentID = IndentID AND m.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetIndentTransByIndentId //
CREATE PROCEDURE GetIndentTransByIndentId(IN IndentID BIGINT)
BEGIN
    SELECT t.IndentTransID, t.IndentID, t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, t.UOMId, u.UOM, t.Remarks
    FROM PurchaseIndentTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(t.UOMId, p.UOMId)
    WHERE t.IndentID = IndentID ORDER BY t.IndentTransID;
END //

DROP PROCEDURE IF EXISTS GetIndentDataById //
CREATE PROCEDURE GetIndentDataById(IN IndentID BIGINT)
BEGIN
    SELECT m.IndentID, m.Indent_Code, m.IndentDate, m.RequiredBy, m.ReferenceDocNo, t.IndentTransID, p.ItemCode, p.ItemName, t.Qty, u.UOM,
           (SELECT IFNULL(SUM(ot.Qty), 0) FROM PurchaseOrderTrans ot JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = ot.PurchaseOrderId AND o.IsDeleted = 0 WHERE ot.IndentTransID = t.IndentTransID) AS OrderedQty
    FROM PurchaseIndentMaster m JOIN PurchaseIndentTrans t ON t.IndentID = m.IndentID JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(t.UOMId, p.UOMId)
    WHERE m.IndentID = IndentID AND m.IsDeleted = 0 ORDER BY t.IndentTransID;
END //

DELIMITER ;
