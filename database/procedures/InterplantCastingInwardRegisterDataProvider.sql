-- Interplant casting inward: a transfer between plants is a dispatch with ToPlantId; its InwardNo and InwardDate mark it received.
DELIMITER //

DROP PROCEDURE IF EXISTS RegisterInwardData //
CREATE PROCEDURE RegisterInwardData(IN InwardNoId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CheckedBy VARCHAR(100), IN EntityId INT, IN PlantId VARCHAR(200), IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT dm.DispatchID AS InwardNoId, dm.InwardNo, dm.InwardDate, dm.DispatchSlipNo, dm.DispatchDate, dm.CheckedBy, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode, t.Qty, t.Weight
    FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NOT NULL
      AND (IFNULL(InwardNoId, 0) = 0 OR dm.DispatchID = InwardNoId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.InwardDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.InwardDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(CheckedBy, '') = '' OR dm.CheckedBy = CheckedBy) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode)
    ORDER BY dm.InwardDate DESC, dm.DispatchID DESC, t.DispatchTransId
    LIMIT lim OFFSET off;
    SELECT COUNT(*) AS TotalRecords FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NOT NULL
      AND (IFNULL(InwardNoId, 0) = 0 OR dm.DispatchID = InwardNoId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.InwardDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.InwardDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(CheckedBy, '') = '' OR dm.CheckedBy = CheckedBy) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode);
END //

DROP PROCEDURE IF EXISTS CheckstockInwardData //
CREATE PROCEDURE CheckstockInwardData(IN InwardNoId INT, IN EntityId INT)
BEGIN
    SELECT t.CastingId, c.CastingCode, t.HeatNo, t.Qty AS InwardQty,
           IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = t.CastingId AND s.EntityId = EntityId AND s.PlantId = dm.ToPlantId
                   AND IFNULL(s.HeatNo, '') = IFNULL(t.HeatNo, '')), 0) AS StockQty
    FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE dm.DispatchID = InwardNoId AND dm.EntityId = EntityId ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS GetInterplantInwardData //
CREATE PROCEDURE GetInterplantInwardData(IN EntityId INT, IN ToPlant INT, IN FromPlant INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName
    FROM DispatchMaster dm LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NULL
      AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant) AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant)
    ORDER BY dm.DispatchDate, dm.DispatchID;
    SELECT t.DispatchID, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode, t.Qty, t.Weight
    FROM DispatchTrans t JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NULL
      AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant) AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant)
    ORDER BY t.DispatchID, t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS GetCastingInwardDetailById //
CREATE PROCEDURE GetCastingInwardDetailById(IN InwardNoId INT)
BEGIN
    SELECT dm.DispatchID AS InwardNoId, dm.InwardNo, dm.InwardDate, dm.DispatchSlipNo, dm.DispatchDate, dm.CheckedBy, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName
    FROM DispatchMaster dm LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId
    WHERE dm.DispatchID = InwardNoId;
    SELECT t.DispatchTransId, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode, t.Qty, t.Weight
    FROM DispatchTrans t LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId WHERE t.DispatchID = InwardNoId ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS InterPlant_HeatNo_HeatCode //
CREATE PROCEDURE InterPlant_HeatNo_HeatCode(IN InwardNoId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CheckedBy VARCHAR(100), IN EntityId INT, IN PlantId VARCHAR(200), IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50))
BEGIN
    SELECT DISTINCT t.HeatNo, t.HeatCode FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.ToPlantId IS NOT NULL AND dm.InwardNo IS NOT NULL
      AND (IFNULL(InwardNoId, 0) = 0 OR dm.DispatchID = InwardNoId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.InwardDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.InwardDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(CheckedBy, '') = '' OR dm.CheckedBy = CheckedBy) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode) AND t.HeatNo IS NOT NULL
    ORDER BY t.HeatNo;
END //

DELIMITER ;
