-- M8: the inspection intimation register.
DELIMITER //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetGRNNo //
CREATE PROCEDURE InspectionIntimation_GetGRNNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT DISTINCT i.GRNNo FROM InspectionIntimation i
    WHERE i.EntityId = EntityId AND IFNULL(i.GRNNo, '') <> ''
      AND (DateFrom < '1900-01-01' OR DATE(i.IntimationDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(i.IntimationDate) <= DATE(DateTo))
    ORDER BY i.GRNNo;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetSlipNo //
CREATE PROCEDURE InspectionIntimation_GetSlipNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT DISTINCT i.SlipNo FROM InspectionIntimation i
    WHERE i.EntityId = EntityId AND (IFNULL(GRNNo, '') = '' OR i.GRNNo = GRNNo)
      AND (DateFrom < '1900-01-01' OR DATE(i.IntimationDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(i.IntimationDate) <= DATE(DateTo))
    ORDER BY i.SlipNo;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetData //
CREATE PROCEDURE InspectionIntimation_GetData(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT i.IntimationId, i.SlipNo, i.IntimationDate, i.GRNNo, i.SupplierId, s.SupplierName, i.PurchaseItemId, p.ItemName, i.Qty, i.Status, i.Remarks
    FROM InspectionIntimation i
    LEFT JOIN Supplier s ON s.SupplierId = i.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemId = i.PurchaseItemId
    WHERE i.EntityId = EntityId
      AND (DateFrom < '1900-01-01' OR DATE(i.IntimationDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(i.IntimationDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(i.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR i.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR i.SlipNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
    ORDER BY i.IntimationDate DESC, i.IntimationId DESC
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetTotalRecords //
CREATE PROCEDURE InspectionIntimation_GetTotalRecords(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM InspectionIntimation i
    WHERE i.EntityId = EntityId
      AND (DateFrom < '1900-01-01' OR DATE(i.IntimationDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(i.IntimationDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(i.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR i.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR i.SlipNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId);
END //

-- The slip's lines for the printed intimation.
DROP PROCEDURE IF EXISTS InspectionIntimation_GetDataForRDLC //
CREATE PROCEDURE InspectionIntimation_GetDataForRDLC(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT i.SlipNo, i.IntimationDate, i.GRNNo, s.SupplierName, p.ItemName, i.Qty, i.Status, i.Remarks
    FROM InspectionIntimation i
    LEFT JOIN Supplier s ON s.SupplierId = i.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemId = i.PurchaseItemId
    WHERE i.EntityId = EntityId AND (IFNULL(SlipNo, '') = '' OR i.SlipNo = SlipNo) AND (IFNULL(GRNNo, '') = '' OR i.GRNNo = GRNNo)
    ORDER BY i.SlipNo, i.IntimationId;
END //

DELIMITER ;
