-- Casting final rejection: components, plants and customer rejections.
DELIMITER //

DROP PROCEDURE IF EXISTS FetchRejectionComponent //
CREATE PROCEDURE FetchRejectionComponent()
BEGIN
    SELECT DISTINCT cc.PartId AS ComponentId, p.CastingName AS ComponentName
    FROM CastingComponent cc JOIN CastingMaster p ON p.CastingId = cc.PartId WHERE p.IsDeleted = 0 ORDER BY p.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchPlantDataForCastingWiseRejection //
CREATE PROCEDURE FetchPlantDataForCastingWiseRejection(IN UserId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT p.PlantId, p.PlantName FROM PlantMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
      AND (IFNULL(UserId, 0) = 0 OR EXISTS (SELECT 1 FROM UserPlantMapping m WHERE m.UserId = UserId AND m.PlantId = p.PlantId))
    ORDER BY p.PlantName;
END //

DROP PROCEDURE IF EXISTS GetCustomerRejectionReport //
CREATE PROCEDURE GetCustomerRejectionReport(IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36))
BEGIN
    SELECT cr.CustomerReturnId, cr.CustomerReturnNo, cr.ReturnDate, cr.CustomerId, cu.CustomerName, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode,
           t.Qty, t.Qty * c.NetWeight AS Weight, t.Reason
    FROM CustomerReturn cr JOIN CustomerReturnTrans t ON t.CustomerReturnId = cr.CustomerReturnId
    LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cr.CustomerId
    WHERE cr.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cr.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cr.ReturnDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cr.ReturnDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cr.PlantId, PlantId) > 0)
    ORDER BY cr.ReturnDate DESC, cr.CustomerReturnId DESC;
END //

DELIMITER ;
