DELIMITER //

DROP PROCEDURE IF EXISTS MaterialIssueGetSeries //
CREATE PROCEDURE MaterialIssueGetSeries(IN EntityId INT)
BEGIN
    SELECT s.SeriesId, s.SeriesName FROM Series s WHERE s.EntityId = EntityId AND s.Module = 'Material Issue' ORDER BY s.SeriesName;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetPurchaseItemGroupDetails //
CREATE PROCEDURE MaterialIssueGetPurchaseItemGroupDetails(IN EntityId INT)
BEGIN
    SELECT g.PurchaseItemGroupId, g.GroupName FROM PurchaseItemGroupMaster g WHERE g.EntityId = EntityId ORDER BY g.GroupName;
END //

-- Categories, of one group when it is given.
DROP PROCEDURE IF EXISTS MaterialIssueGetPurchaseItemCategoryDetails //
CREATE PROCEDURE MaterialIssueGetPurchaseItemCategoryDetails(IN EntityId INT, IN PurchaseItemGroupId CHAR(36))
BEGIN
    SELECT sg.PurchaseItemCategoryId, sg.CategoryName, sg.PurchaseItemGroupId
    FROM PurchaseItemCategoryMaster sg
    WHERE sg.EntityId = EntityId
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR sg.PurchaseItemGroupId = PurchaseItemGroupId)
    ORDER BY sg.CategoryName;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetPurchaseItemTypeDetails //
CREATE PROCEDURE MaterialIssueGetPurchaseItemTypeDetails(IN EntityId INT)
BEGIN
    SELECT t.PurchaseItemTypeId, t.TypeName AS ItemType FROM PurchaseItemTypeMaster t WHERE t.EntityId = EntityId ORDER BY t.TypeName;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetEmployeeRecord //
CREATE PROCEDURE MaterialIssueGetEmployeeRecord(IN EntityId INT)
BEGIN
    SELECT emp.EmployeeId, emp.EmployeeCode, emp.EmployeeName, emp.DepartmentCode FROM EmployeeMaster emp
    WHERE emp.EntityId = EntityId AND emp.IsActive = 1 AND emp.IsDeleted = 0
    ORDER BY emp.EmployeeName;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetItemNameItemCodeDetails //
CREATE PROCEDURE MaterialIssueGetItemNameItemCodeDetails(IN EntityId INT, IN ItemGroupId CHAR(36), IN ItemSubGroupId CHAR(36), IN ItemTypeId CHAR(36))
BEGIN
    SELECT i.PurchaseItemId, i.ItemCode, i.ItemName, u.UOM FROM PurchaseItemMaster i LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0
      AND (IFNULL(ItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = ItemGroupId)
      AND (IFNULL(ItemSubGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = ItemSubGroupId)
      AND (IFNULL(ItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = ItemTypeId)
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetDepartment //
CREATE PROCEDURE MaterialIssueGetDepartment()
BEGIN
    SELECT d.DepartmentId, d.DepartmentName FROM DepartmentMaster d ORDER BY d.DepartmentName;
END //

DROP PROCEDURE IF EXISTS GetMaterialIssueno //
CREATE PROCEDURE GetMaterialIssueno(IN EntityId INT)
BEGIN
    SELECT mi.IssueId, mi.IssueNo FROM MaterialIssue mi WHERE mi.EntityId = EntityId ORDER BY mi.IssueId DESC;
END //

DROP PROCEDURE IF EXISTS MaterialIssueGetAllRecord //
CREATE PROCEDURE MaterialIssueGetAllRecord(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN SeriesId BIGINT,
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN PurchaseItemId CHAR(36),
    IN DepartmentId BIGINT, IN EmployeeId BIGINT, IN IssueNo VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT mi.IssueId, mi.IssueNo, DATE_FORMAT(mi.IssueDate, '%d-%m-%Y') AS IssueDate, s.SeriesName, d.DepartmentName, emp.EmployeeName,
        i.ItemCode, i.ItemName, ii.BatchNo, ii.HeatNo, ii.Qty, u.UOM, ii.Rate, ii.Qty * ii.Rate AS Amount
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN Series s ON s.SeriesId = mi.SeriesId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = mi.DepartmentId
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = mi.EmployeeId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR mi.SeriesId = SeriesId)
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemCategoryId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(DepartmentId, 0) = 0 OR mi.DepartmentId = DepartmentId)
      AND (IFNULL(EmployeeId, 0) = 0 OR mi.EmployeeId = EmployeeId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo)
    ORDER BY mi.IssueDate DESC, mi.IssueId DESC, ii.IssueItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MaterialIssueTotalRecords //
CREATE PROCEDURE MaterialIssueTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN SeriesId BIGINT,
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN PurchaseItemId CHAR(36),
    IN DepartmentId BIGINT, IN EmployeeId BIGINT, IN IssueNo VARCHAR(50))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR mi.SeriesId = SeriesId)
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemCategoryId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(DepartmentId, 0) = 0 OR mi.DepartmentId = DepartmentId)
      AND (IFNULL(EmployeeId, 0) = 0 OR mi.EmployeeId = EmployeeId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo);
END //

DROP PROCEDURE IF EXISTS MaterialIssueRegisterReport //
CREATE PROCEDURE MaterialIssueRegisterReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN SeriesId BIGINT,
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN PurchaseItemId CHAR(36),
    IN DepartmentId BIGINT, IN EmployeeId BIGINT, IN IssueNo VARCHAR(50))
BEGIN
    CALL MaterialIssueGetAllRecord(EntityId, PlantId, FromDate, ToDate, SeriesId, PurchaseItemGroupId, PurchaseItemCategoryId, PurchaseItemTypeId,
        PurchaseItemId, DepartmentId, EmployeeId, IssueNo, 0, 0);
END //

-- Issued quantity per heat and batch of each item.
DROP PROCEDURE IF EXISTS GetHeatWiseBatchWIseIssueConsumption //
CREATE PROCEDURE GetHeatWiseBatchWIseIssueConsumption(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN SeriesId BIGINT,
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN PurchaseItemId CHAR(36),
    IN DepartmentId BIGINT, IN EmployeeId BIGINT, IN IssueNo VARCHAR(50))
BEGIN
    SELECT ii.HeatNo, ii.BatchNo, i.ItemCode, i.ItemName, SUM(ii.Qty) AS Qty, u.UOM, SUM(ii.Qty * ii.Rate) AS Amount
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR mi.SeriesId = SeriesId)
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemCategoryId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(DepartmentId, 0) = 0 OR mi.DepartmentId = DepartmentId)
      AND (IFNULL(EmployeeId, 0) = 0 OR mi.EmployeeId = EmployeeId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo)
    GROUP BY ii.HeatNo, ii.BatchNo, i.ItemCode, i.ItemName, u.UOM
    ORDER BY ii.HeatNo, ii.BatchNo, i.ItemName;
END //

-- Issued quantity and value per department and item.
DROP PROCEDURE IF EXISTS DepartmentWiseMaterialIssueReport //
CREATE PROCEDURE DepartmentWiseMaterialIssueReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN SeriesId BIGINT,
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN PurchaseItemId CHAR(36),
    IN DepartmentId BIGINT, IN EmployeeId BIGINT, IN IssueNo VARCHAR(50))
BEGIN
    SELECT d.DepartmentName, i.ItemCode, i.ItemName, SUM(ii.Qty) AS Qty, u.UOM, SUM(ii.Qty * ii.Rate) AS Amount
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = mi.DepartmentId
    WHERE mi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId))
      AND (FromDate IS NULL OR mi.IssueDate >= DATE(FromDate)) AND (ToDate IS NULL OR mi.IssueDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR mi.SeriesId = SeriesId)
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemCategoryId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ii.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(DepartmentId, 0) = 0 OR mi.DepartmentId = DepartmentId)
      AND (IFNULL(EmployeeId, 0) = 0 OR mi.EmployeeId = EmployeeId)
      AND (IFNULL(IssueNo, '') = '' OR mi.IssueNo = IssueNo)
    GROUP BY d.DepartmentName, i.ItemCode, i.ItemName, u.UOM
    ORDER BY d.DepartmentName, i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetMaterialIssueById //
CREATE PROCEDURE GetMaterialIssueById(IN IssueId BIGINT)
BEGIN
    SELECT mi.IssueId, mi.IssueNo, DATE_FORMAT(mi.IssueDate, '%d-%m-%Y') AS IssueDate, mi.SeriesId, mi.DepartmentId, mi.EmployeeId, mi.MRID,
        mi.Remarks, ii.IssueItemId, ii.PurchaseItemId, i.ItemCode, i.ItemName, ii.BatchNo, ii.HeatNo, ii.Qty, u.UOM, ii.Rate
    FROM MaterialIssue mi
    JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = ii.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE mi.IssueId = IssueId ORDER BY ii.IssueItemId;
END //

DELIMITER ;
