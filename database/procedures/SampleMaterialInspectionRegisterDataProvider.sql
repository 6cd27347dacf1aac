DELIMITER //

DROP PROCEDURE IF EXISTS GetOnlySampleItemNameCode //
CREATE PROCEDURE GetOnlySampleItemNameCode(IN EntityId INT)
BEGIN
    SELECT i.PurchaseItemId, i.ItemCode, i.ItemName FROM PurchaseItemMaster i LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE i.EntityId = EntityId AND i.IsSample = 1 AND i.IsDeleted = 0 ORDER BY i.ItemName;
END //

-- GRNs that received sample items.
DROP PROCEDURE IF EXISTS SampleInspectionGetGRNNo //
CREATE PROCEDURE SampleInspectionGetGRNNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT g.GRNId, g.GRNNo
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId JOIN PurchaseItemMaster i ON i.PurchaseItemId = gi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE g.EntityId = EntityId AND i.IsSample = 1 ORDER BY g.GRNId DESC;
END //

-- Sample items received, with their inspection where one was made.
DROP PROCEDURE IF EXISTS GetMaterialSampleInspectionDetail //
CREATE PROCEDURE GetMaterialSampleInspectionDetail(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN GRNNo VARCHAR(50))
BEGIN
    SELECT g.GRNNo, DATE_FORMAT(g.GRNDate, '%d-%m-%Y') AS GRNDate, sp.CustomerName AS SupplierName, i.ItemCode, i.ItemName, gi.Qty, u.UOM,
        DATE_FORMAT(s.InspectionDate, '%d-%m-%Y') AS InspectionDate, IFNULL(s.Result, 'Pending') AS Result, s.Remarks, s.InspectedBy, s.ImagePathId
    FROM GRN g
    JOIN GRNItem gi ON gi.GRNId = g.GRNId
    JOIN PurchaseItemMaster i ON i.PurchaseItemId = gi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = g.SupplierId
    LEFT JOIN SampleMaterialInspection s ON s.GRNItemId = gi.GRNItemId
    WHERE g.EntityId = EntityId AND i.IsSample = 1 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId))
      AND (FromDate IS NULL OR g.GRNDate >= DATE(FromDate)) AND (ToDate IS NULL OR g.GRNDate <= DATE(ToDate))
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
    ORDER BY g.GRNDate DESC, g.GRNId DESC, gi.GRNItemId;
END //

DELIMITER ;
