-- Interplant casting inward download (M9)
DELIMITER //

DROP PROCEDURE IF EXISTS RegisterInwardDownloadData //
CREATE PROCEDURE RegisterInwardDownloadData(IN InwardNoId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CheckedBy VARCHAR(100), IN EntityId INT, IN PlantId VARCHAR(200), IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50))
BEGIN
    SELECT dm.DispatchID AS InwardNoId, dm.InwardNo, dm.InwardDate, dm.DispatchSlipNo, dm.DispatchDate, dm.CheckedBy, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode, t.Qty, t.Weight
    FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NOT NULL
      AND (IFNULL(InwardNoId, 0) = 0 OR dm.DispatchID = InwardNoId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.InwardDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.InwardDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(CheckedBy, '') = '' OR dm.CheckedBy = CheckedBy) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode)
    ORDER BY dm.InwardDate DESC, dm.DispatchID DESC, t.DispatchTransId;
END //

DELIMITER ;
