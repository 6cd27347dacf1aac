DELIMITER //

-- Requisitions with their requester and item count. MRA = 1 lists only those awaiting approval.
DROP PROCEDURE IF EXISTS GetMaterialRequisitionRegisterList //
CREATE PROCEDURE GetMaterialRequisitionRegisterList(IN PageNumber BIGINT, IN PageSize BIGINT, IN DateFrom VARCHAR(30), IN DateTo VARCHAR(30),
    IN EmployeeId BIGINT, IN MR_Status VARCHAR(20), IN PurchaseItemId CHAR(36), IN EntityID BIGINT, IN PlantId VARCHAR(500), IN MRA INT,
    IN MRCode VARCHAR(50), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemSubGroupId CHAR(36), IN PurchaseItemTypeId CHAR(36))
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT mr.MRID, mr.MRCode, DATE_FORMAT(mr.MRDate, '%d-%m-%Y') AS MRDate, emp.EmployeeName, mr.MR_Status, mr.Reason, mr.Remarks,
        (SELECT COUNT(*) FROM MaterialRequisitionItem x WHERE x.MRID = mr.MRID) AS Items
    FROM MaterialRequisition mr
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = mr.EmployeeId
    WHERE mr.EntityId = EntityID AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mr.PlantId, PlantId))
      AND (IFNULL(DateFrom, '') = '' OR mr.MRDate >= DATE(DateFrom)) AND (IFNULL(DateTo, '') = '' OR mr.MRDate <= DATE(DateTo))
      AND (IFNULL(EmployeeId, 0) = 0 OR mr.EmployeeId = EmployeeId)
      AND (IFNULL(MR_Status, '') = '' OR mr.MR_Status = MR_Status)
      AND (IFNULL(MRA, 0) = 0 OR mr.MR_Status = 'Pending')
      AND (IFNULL(MRCode, '') = '' OR mr.MRCode = MRCode)
      AND EXISTS (SELECT 1 FROM MaterialRequisitionItem x LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = x.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
          WHERE x.MRID = mr.MRID
            AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR x.PurchaseItemId = PurchaseItemId)
            AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
            AND (IFNULL(PurchaseItemSubGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemSubGroupId)
            AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId))
    ORDER BY mr.MRDate DESC, mr.MRID DESC
    LIMIT ofs, lim;
END //

-- The desktop list: one row per requisition line.
DROP PROCEDURE IF EXISTS GetDesktopMaterialRequisitionRegisterList //
CREATE PROCEDURE GetDesktopMaterialRequisitionRegisterList(IN PageNumber BIGINT, IN PageSize BIGINT, IN DateFrom VARCHAR(30), IN DateTo VARCHAR(30),
    IN EmployeeId BIGINT, IN MR_Status VARCHAR(20), IN PurchaseItemId CHAR(36), IN EntityID BIGINT, IN PlantId VARCHAR(500), IN MRA INT,
    IN MRCode VARCHAR(50), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemSubGroupId CHAR(36), IN PurchaseItemTypeId CHAR(36))
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT mr.MRID, mr.MRCode, DATE_FORMAT(mr.MRDate, '%d-%m-%Y') AS MRDate, emp.EmployeeName, mr.MR_Status,
        x.MRTransID, i.ItemCode, i.ItemName, x.Qty, u.UOM
    FROM MaterialRequisition mr
    JOIN MaterialRequisitionItem x ON x.MRID = mr.MRID
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = x.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = mr.EmployeeId
    WHERE mr.EntityId = EntityID AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mr.PlantId, PlantId))
      AND (IFNULL(DateFrom, '') = '' OR mr.MRDate >= DATE(DateFrom)) AND (IFNULL(DateTo, '') = '' OR mr.MRDate <= DATE(DateTo))
      AND (IFNULL(EmployeeId, 0) = 0 OR mr.EmployeeId = EmployeeId)
      AND (IFNULL(MR_Status, '') = '' OR mr.MR_Status = MR_Status)
      AND (IFNULL(MRA, 0) = 0 OR mr.MR_Status = 'Pending')
      AND (IFNULL(MRCode, '') = '' OR mr.MRCode = MRCode)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR x.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(PurchaseItemGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemSubGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = PurchaseItemSubGroupId)
      AND (IFNULL(PurchaseItemTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = PurchaseItemTypeId)
    ORDER BY mr.MRDate DESC, mr.MRID DESC, x.MRTransID
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS GetMaterialRequisitionItemList //
CREATE PROCEDURE GetMaterialRequisitionItemList(IN MRID BIGINT)
BEGIN
    SELECT x.MRID, x.MRTransID, i.ItemName, x.Qty, u.UOM
    FROM MaterialRequisitionItem x LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = x.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE x.MRID = MRID ORDER BY x.MRTransID;
END //

DROP PROCEDURE IF EXISTS ApproveMaterialRequisition //
CREATE PROCEDURE ApproveMaterialRequisition(IN MRID BIGINT, IN UserId BIGINT)
BEGIN
    UPDATE MaterialRequisition mr SET mr.MR_Status = 'Approved', mr.ApprovedBy = UserId, mr.ApprovedOn = NOW()
    WHERE mr.MRID = MRID AND mr.MR_Status = 'Pending';
END //

DROP PROCEDURE IF EXISTS DisapproveMaterialRequisition //
CREATE PROCEDURE DisapproveMaterialRequisition(IN MRID BIGINT, IN UserId BIGINT, IN Reason VARCHAR(500))
BEGIN
    UPDATE MaterialRequisition mr SET mr.MR_Status = 'Disapproved', mr.ApprovedBy = UserId, mr.ApprovedOn = NOW(), mr.Reason = Reason
    WHERE mr.MRID = MRID AND mr.MR_Status = 'Pending';
END //

DELIMITER ;
