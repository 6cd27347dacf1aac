DELIMITER //

DROP PROCEDURE IF EXISTS CoreInwardGetGrid //
CREATE PROCEDURE CoreInwardGetGrid(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT i.InwardId, i.InwardNo, DATE_FORMAT(i.InwardDate, '%d-%m-%Y') AS InwardDate, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate,
        fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, c.CoreName, i.Qty, i.Remarks
    FROM CoreInward i
    JOIN CoreTransfer t ON t.TransferId = i.TransferId
    LEFT JOIN CoreMaster c ON c.CoreId = i.CoreId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
      AND (FromDate IS NULL OR i.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR i.InwardDate <= DATE(ToDate))
      AND (CoreId IS NULL OR i.CoreId = CoreId) AND (IFNULL(No, '') = '' OR i.InwardNo = No)
    ORDER BY i.InwardDate DESC, i.InwardId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreInwardGetAllCore //
CREATE PROCEDURE CoreInwardGetAllCore(IN EntityId INT)
BEGIN
    SELECT c.CoreId, c.CoreName FROM CoreMaster c WHERE c.EntityId = EntityId AND c.IsDeleted = 0 ORDER BY c.CoreName;
END //

DROP PROCEDURE IF EXISTS CoreInwardGetInwardNo //
CREATE PROCEDURE CoreInwardGetInwardNo(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT i.InwardId, i.InwardNo FROM CoreInward i
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
    ORDER BY i.InwardId DESC;
END //

DROP PROCEDURE IF EXISTS CoreInwardGetGRNSlip //
CREATE PROCEDURE CoreInwardGetGRNSlip(IN InwardId BIGINT)
BEGIN
    SELECT i.InwardNo, DATE_FORMAT(i.InwardDate, '%d-%m-%Y') AS InwardDate, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate,
        fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, c.CoreName, c.CoreCode, t.Qty AS TransferQty, i.Qty AS InwardQty, t.VehicleNo, i.Remarks
    FROM CoreInward i
    JOIN CoreTransfer t ON t.TransferId = i.TransferId
    LEFT JOIN CoreMaster c ON c.CoreId = i.CoreId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.InwardId = InwardId;
END //

-- Inward quantity per core over the range.
DROP PROCEDURE IF EXISTS CoreInwardGetReport //
CREATE PROCEDURE CoreInwardGetReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    SELECT c.CoreName, tp.PlantName AS ToPlant, COUNT(*) AS Inwards, SUM(i.Qty) AS InwardQty
    FROM CoreInward i
    LEFT JOIN CoreMaster c ON c.CoreId = i.CoreId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
      AND (FromDate IS NULL OR i.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR i.InwardDate <= DATE(ToDate))
      AND (CoreId IS NULL OR i.CoreId = CoreId) AND (IFNULL(No, '') = '' OR i.InwardNo = No)
    GROUP BY c.CoreName, tp.PlantName
    ORDER BY c.CoreName, tp.PlantName;
END //

DELIMITER ;
