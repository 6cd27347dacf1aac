DELIMITER //

DROP PROCEDURE IF EXISTS MoldInwardGetInwardNo //
CREATE PROCEDURE MoldInwardGetInwardNo(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT i.InwardId, i.InwardNo FROM MoldInward i
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
    ORDER BY i.InwardId DESC;
END //

DROP PROCEDURE IF EXISTS MoldInwardGetSandTypeList //
CREATE PROCEDURE MoldInwardGetSandTypeList(IN EntityId INT)
BEGIN
    SELECT st.SandTypeId, st.SandTypeName FROM SandTypeMaster st WHERE st.EntityId = EntityId AND st.IsDeleted = 0 ORDER BY st.SandTypeName;
END //

DROP PROCEDURE IF EXISTS MoldInwardGetGrid //
CREATE PROCEDURE MoldInwardGetGrid(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PatternId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT i.InwardId, i.InwardNo, DATE_FORMAT(i.InwardDate, '%d-%m-%Y') AS InwardDate, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate,
        fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, pm.PatternCode, cm.CastingName, st.SandTypeName, i.Qty, i.Remarks
    FROM MoldInward i
    JOIN MoldTransfer t ON t.TransferId = i.TransferId
    LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = i.CastingId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = i.SandTypeId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
      AND (FromDate IS NULL OR i.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR i.InwardDate <= DATE(ToDate))
      AND (PatternId IS NULL OR i.PatternId = PatternId) AND (IFNULL(No, '') = '' OR i.InwardNo = No)
    ORDER BY i.InwardDate DESC, i.InwardId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MoldInwardGetGRNSlip //
CREATE PROCEDURE MoldInwardGetGRNSlip(IN InwardId BIGINT)
BEGIN
    SELECT i.InwardNo, DATE_FORMAT(i.InwardDate, '%d-%m-%Y') AS InwardDate, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate,
        fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, pm.PatternCode, cm.CastingName, st.SandTypeName, t.Qty AS TransferQty, i.Qty AS InwardQty,
        t.VehicleNo, i.Remarks
    FROM MoldInward i
    JOIN MoldTransfer t ON t.TransferId = i.TransferId
    LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = i.CastingId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = i.SandTypeId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.InwardId = InwardId;
END //

DROP PROCEDURE IF EXISTS MoldInwardGetReport //
CREATE PROCEDURE MoldInwardGetReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PatternId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    SELECT pm.PatternCode, cm.CastingName, tp.PlantName AS ToPlant, COUNT(*) AS Inwards, SUM(i.Qty) AS InwardQty
    FROM MoldInward i
    LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = i.CastingId
    LEFT JOIN PlantMaster tp ON tp.PlantId = i.PlantId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId))
      AND (FromDate IS NULL OR i.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR i.InwardDate <= DATE(ToDate))
      AND (PatternId IS NULL OR i.PatternId = PatternId) AND (IFNULL(No, '') = '' OR i.InwardNo = No)
    GROUP BY pm.PatternCode, cm.CastingName, tp.PlantName
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS MoldTransferGetGrid //
CREATE PROCEDURE MoldTransferGetGrid(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PatternId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT t.TransferId, t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant,
        pm.PatternCode, cm.CastingName, st.SandTypeName, t.Qty,
        IFNULL((SELECT SUM(i.Qty) FROM MoldInward i WHERE i.TransferId = t.TransferId AND i.IsDeleted = 0), 0) AS ReceivedQty, t.VehicleNo, t.Remarks
    FROM MoldTransfer t
    LEFT JOIN PatternMaster pm ON pm.PatternId = t.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = t.SandTypeId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
      AND (FromDate IS NULL OR t.TransferDate >= DATE(FromDate)) AND (ToDate IS NULL OR t.TransferDate <= DATE(ToDate))
      AND (PatternId IS NULL OR t.PatternId = PatternId) AND (IFNULL(No, '') = '' OR t.ChallanNo = No)
    ORDER BY t.TransferDate DESC, t.TransferId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MoldTransferGetChallanNo //
CREATE PROCEDURE MoldTransferGetChallanNo(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT t.TransferId, t.ChallanNo FROM MoldTransfer t
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
    ORDER BY t.TransferId DESC;
END //

DROP PROCEDURE IF EXISTS MoldTransferGetSlip //
CREATE PROCEDURE MoldTransferGetSlip(IN TransferId BIGINT)
BEGIN
    SELECT t.ChallanNo, DATE_FORMAT(t.TransferDate, '%d-%m-%Y') AS ChallanDate, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant,
        pm.PatternCode, cm.CastingName, st.SandTypeName, t.Qty, t.VehicleNo, t.Remarks
    FROM MoldTransfer t
    LEFT JOIN PatternMaster pm ON pm.PatternId = t.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = t.SandTypeId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.TransferId = TransferId;
END //

DROP PROCEDURE IF EXISTS MoldTransferGetReport //
CREATE PROCEDURE MoldTransferGetReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN PatternId CHAR(36),
    IN No VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    SELECT pm.PatternCode, cm.CastingName, fp.PlantName AS FromPlant, tp.PlantName AS ToPlant, SUM(t.Qty) AS TransferQty,
        SUM(IFNULL((SELECT SUM(i.Qty) FROM MoldInward i WHERE i.TransferId = t.TransferId AND i.IsDeleted = 0), 0)) AS ReceivedQty
    FROM MoldTransfer t
    LEFT JOIN PatternMaster pm ON pm.PatternId = t.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    LEFT JOIN PlantMaster fp ON fp.PlantId = t.FromPlantId
    LEFT JOIN PlantMaster tp ON tp.PlantId = t.ToPlantId
    WHERE t.EntityId = EntityId AND t.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.FromPlantId, PlantId))
      AND (FromDate IS NULL OR t.TransferDate >= DATE(FromDate)) AND (ToDate IS NULL OR t.TransferDate <= DATE(ToDate))
      AND (PatternId IS NULL OR t.PatternId = PatternId) AND (IFNULL(No, '') = '' OR t.ChallanNo = No)
    GROUP BY pm.PatternCode, cm.CastingName, fp.PlantName, tp.PlantName
    ORDER BY pm.PatternCode;
END //

-- A sand type's density and its sand consumption per mold.
DROP PROCEDURE IF EXISTS FetchSandDensityAndConsumption //
CREATE PROCEDURE FetchSandDensityAndConsumption(IN EntityId INT, IN SandTypeId INT)
BEGIN
    SELECT st.SandTypeId, st.SandTypeName, st.Density, st.ConsumptionPerMold AS Consumption
    FROM SandTypeMaster st WHERE st.EntityId = EntityId AND st.IsDeleted = 0 AND (IFNULL(SandTypeId, 0) = 0 OR st.SandTypeId = SandTypeId);
END //

DELIMITER ;
