DELIMITER //

-- Indent lines with the quantity issued against them so far.
DROP PROCEDURE IF EXISTS GetIndentData //
CREATE PROCEDURE GetIndentData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN IndentCode VARCHAR(50),
    IN RequiredBy BIGINT, IN Status VARCHAR(20), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT mr.MRID, mr.MRCode AS IndentCode, DATE_FORMAT(mr.MRDate, '%d-%m-%Y') AS IndentDate, emp.EmployeeName AS RequiredBy,
        mr.MR_Status AS Status, mr.IsShortClosed, i.ItemCode, i.ItemName, x.Qty, u.UOM,
        IFNULL((SELECT SUM(ii.Qty) FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
                WHERE mi.MRID = mr.MRID AND ii.PurchaseItemId = x.PurchaseItemId), 0) AS IssuedQty
    FROM MaterialRequisition mr
    JOIN MaterialRequisitionItem x ON x.MRID = mr.MRID
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = x.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = mr.EmployeeId
    WHERE mr.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mr.PlantId, PlantId))
      AND (FromDate IS NULL OR mr.MRDate >= DATE(FromDate)) AND (ToDate IS NULL OR mr.MRDate <= DATE(ToDate))
      AND (IFNULL(IndentCode, '') = '' OR mr.MRCode = IndentCode)
      AND (IFNULL(RequiredBy, 0) = 0 OR mr.EmployeeId = RequiredBy)
      AND (IFNULL(Status, '') = '' OR mr.MR_Status = Status)
    ORDER BY mr.MRDate DESC, mr.MRID DESC, x.MRTransID
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS IndentTotalRecords //
CREATE PROCEDURE IndentTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN IndentCode VARCHAR(50),
    IN RequiredBy BIGINT, IN Status VARCHAR(20))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM MaterialRequisition mr JOIN MaterialRequisitionItem x ON x.MRID = mr.MRID
    WHERE mr.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mr.PlantId, PlantId))
      AND (FromDate IS NULL OR mr.MRDate >= DATE(FromDate)) AND (ToDate IS NULL OR mr.MRDate <= DATE(ToDate))
      AND (IFNULL(IndentCode, '') = '' OR mr.MRCode = IndentCode)
      AND (IFNULL(RequiredBy, 0) = 0 OR mr.EmployeeId = RequiredBy)
      AND (IFNULL(Status, '') = '' OR mr.MR_Status = Status);
END //

DROP PROCEDURE IF EXISTS GetIndentDataForDownload //
CREATE PROCEDURE GetIndentDataForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN IndentCode VARCHAR(50),
    IN RequiredBy BIGINT, IN Status VARCHAR(20))
BEGIN
    CALL GetIndentData(EntityId, PlantId, FromDate, ToDate, IndentCode, RequiredBy, Status, 0, 0);
END //

DROP PROCEDURE IF EXISTS GetIndentCode //
CREATE PROCEDURE GetIndentCode(IN EntityId INT)
BEGIN
    SELECT mr.MRID, mr.MRCode AS IndentCode FROM MaterialRequisition mr WHERE mr.EntityId = EntityId ORDER BY mr.MRID DESC;
END //

DROP PROCEDURE IF EXISTS GetRequiredBy //
CREATE PROCEDURE GetRequiredBy(IN EntityId INT)
BEGIN
    SELECT DISTINCT emp.EmployeeId, emp.EmployeeName
    FROM MaterialRequisition mr JOIN EmployeeMaster emp ON emp.EmployeeId = mr.EmployeeId
    WHERE mr.EntityId = EntityId ORDER BY emp.EmployeeName;
END //

DROP PROCEDURE IF EXISTS ShortCloseIndent //
CREATE PROCEDURE ShortCloseIndent(IN MRID BIGINT, IN UserId BIGINT)
BEGIN
    UPDATE MaterialRequisition mr SET mr.IsShortClosed = 1, mr.MR_Status = 'Short Closed', mr.ShortClosedBy = UserId, mr.ShortClosedOn = NOW()
    WHERE mr.MRID = MRID AND mr.IsShortClosed = 0;
END //

DELIMITER ;
