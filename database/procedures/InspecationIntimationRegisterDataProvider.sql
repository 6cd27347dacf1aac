-- The inspection intimation register: the goods received (GRN) items to be inspected, one intimation slip per GRN,
-- with the latest sample inspection's result (Pending until inspected).
DELIMITER //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetGRNNo //
CREATE PROCEDURE InspectionIntimation_GetGRNNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT DISTINCT g.GRNId, g.GRNNo FROM GRN g
    WHERE g.EntityId = EntityId AND g.IsDeleted = 0 AND IFNULL(g.GRNNo, '') <> ''
      AND (DateFrom < '1900-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR g.GRNDate <= DATE(DateTo))
    ORDER BY g.GRNNo;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetSlipNo //
CREATE PROCEDURE InspectionIntimation_GetSlipNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT DISTINCT g.GRNNo AS SlipNo FROM GRN g JOIN GRNItem t ON t.GRNId = g.GRNId
    LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE g.EntityId = EntityId AND g.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR g.GRNDate <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(g.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR g.GRNNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
    ORDER BY g.GRNNo;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetData //
CREATE PROCEDURE InspectionIntimation_GetData(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT g.GRNId, g.GRNNo AS SlipNo, g.GRNDate AS IntimationDate, g.GRNNo, g.SupplierId, s.CustomerName AS SupplierName, t.GRNItemId, t.PurchaseItemId, p.ItemName, t.Qty,
        IFNULL((SELECT i.Result FROM SampleMaterialInspection i WHERE i.GRNItemId = t.GRNItemId ORDER BY i.InspectionId DESC LIMIT 1), 'Pending') AS Status,
        (SELECT i.Remarks FROM SampleMaterialInspection i WHERE i.GRNItemId = t.GRNItemId ORDER BY i.InspectionId DESC LIMIT 1) AS Remarks
    FROM GRN g JOIN GRNItem t ON t.GRNId = g.GRNId
    LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE g.EntityId = EntityId AND g.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR g.GRNDate <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(g.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR g.GRNNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
    ORDER BY g.GRNDate DESC, g.GRNId DESC, t.GRNItemId
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS InspectionIntimation_GetTotalRecords //
CREATE PROCEDURE InspectionIntimation_GetTotalRecords(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM GRN g JOIN GRNItem t ON t.GRNId = g.GRNId
    LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE g.EntityId = EntityId AND g.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR g.GRNDate <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(g.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR g.GRNNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId);
END //

-- The slip's lines for the printed intimation.
DROP PROCEDURE IF EXISTS InspectionIntimation_GetDataForRDLC //
CREATE PROCEDURE InspectionIntimation_GetDataForRDLC(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN GRNNo VARCHAR(50), IN SlipNo VARCHAR(50), IN SupplierId CHAR(36))
BEGIN
    SELECT g.GRNId, g.GRNNo AS SlipNo, g.GRNDate AS IntimationDate, g.GRNNo, g.SupplierId, s.CustomerName AS SupplierName, t.GRNItemId, t.PurchaseItemId, p.ItemName, t.Qty,
        IFNULL((SELECT i.Result FROM SampleMaterialInspection i WHERE i.GRNItemId = t.GRNItemId ORDER BY i.InspectionId DESC LIMIT 1), 'Pending') AS Status,
        (SELECT i.Remarks FROM SampleMaterialInspection i WHERE i.GRNItemId = t.GRNItemId ORDER BY i.InspectionId DESC LIMIT 1) AS Remarks
    FROM GRN g JOIN GRNItem t ON t.GRNId = g.GRNId
    LEFT JOIN CustomerMaster s ON s.CustomerId = g.SupplierId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE g.EntityId = EntityId AND g.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR g.GRNDate <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(g.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (IFNULL(SlipNo, '') = '' OR g.GRNNo = SlipNo)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
    ORDER BY g.GRNNo, t.GRNItemId;
END //

DELIMITER ;
