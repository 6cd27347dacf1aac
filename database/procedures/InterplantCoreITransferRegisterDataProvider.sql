DELIMITER //

DROP PROCEDURE IF EXISTS CoreTransferGetChallanNo //
CREATE PROCEDURE CoreTransferGetChallanNo(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT t.TransferId, t.ChallanNo FROM CoreTransfer t
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
    ORDER BY t.TransferId DESC;
END //

-- Transfers with the quantity received so far at the other plant.
DROP PROCEDURE IF EXISTS CoreTransferGetGrid //
CREATE PROCEDURE CoreTransferGetGrid(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT t.TransferId, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant,
        c.CoreName, t.Qty, IFNULL((SELECT SUM(i.Qty) FROM CoreInward i WHERE i.TransferId = t.TransferId AND i.IsDeleted = 0), 0) AS ReceivedQty,
        t.VehicleNo, t.Remarks
    FROM CoreTransfer t
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
      AND (FromDate IS NULL OR t.TransferDate >= DATE(FromDate)) AND (ToDate IS NULL OR t.TransferDate <= DATE(ToDate))
      AND (CoreId IS NULL OR t.CoreId = CoreId) AND (IFNULL(No, '') = '' OR t.ChallanNo = No)
    ORDER BY t.TransferDate DESC, t.TransferId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreTransferGetSlip //
CREATE PROCEDURE CoreTransferGetSlip(IN TransferId BIGINT)
BEGIN
    SELECT t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant,
        c.CoreName, c.CoreCode, t.Qty, t.VehicleNo, t.Remarks
    FROM CoreTransfer t
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.TransferId = TransferId;
END //

-- Transferred and received quantity per core and route over the range.
DROP PROCEDURE IF EXISTS CoreTransferGetReport //
CREATE PROCEDURE CoreTransferGetReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    SELECT c.CoreName, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, SUM(t.Qty) AS TransferQty,
        SUM(IFNULL((SELECT SUM(i.Qty) FROM CoreInward i WHERE i.TransferId = t.TransferId AND i.IsDeleted = 0), 0)) AS ReceivedQty
    FROM CoreTransfer t
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
      AND (FromDate IS NULL OR t.TransferDate >= DATE(FromDate)) AND (ToDate IS NULL OR t.TransferDate <= DATE(ToDate))
      AND (CoreId IS NULL OR t.CoreId = CoreId) AND (IFNULL(No, '') = '' OR t.ChallanNo = No)
    GROUP BY c.CoreName, fp.PlantName, tp.PlantName
    ORDER BY c.CoreName;
END //

DELIMITER ;
