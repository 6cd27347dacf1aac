DELIMITER //

DROP PROCEDURE IF EXISTS GateInOutGetPartyNames //
CREATE PROCEDURE GateInOutGetPartyNames(IN EntityId INT)
BEGIN
    SELECT DISTINCT g.PartyName FROM GateInward g
    WHERE g.EntityId = EntityId AND IFNULL(g.PartyName, '') <> '' ORDER BY g.PartyName;
END //

DROP PROCEDURE IF EXISTS GateInOutGetInAllDetails //
CREATE PROCEDURE GateInOutGetInAllDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PartyName VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT g.InwardId, g.InwardNo, DATE_FORMAT(g.InwardDate, '%d-%m-%Y') AS InwardDate, g.PartyName, g.ChallanNo,
        DATE_FORMAT(g.ChallanDate, '%d-%m-%Y') AS ChallanDate, g.VehicleNo, g.Remarks,
        (SELECT COUNT(*) FROM GateInwardItem gi WHERE gi.InwardId = g.InwardId) AS Items
    FROM GateInward g
    WHERE g.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId))
      AND (FromDate IS NULL OR g.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR g.InwardDate <= DATE(ToDate))
      AND (IFNULL(PartyName, '') = '' OR g.PartyName = PartyName)
    ORDER BY g.InwardDate DESC, g.InwardId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS GateInOutTotalRecords //
CREATE PROCEDURE GateInOutTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PartyName VARCHAR(200))
BEGIN
    SELECT COUNT(*) AS TotalRecords FROM GateInward g
    WHERE g.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId))
      AND (FromDate IS NULL OR g.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR g.InwardDate <= DATE(ToDate))
      AND (IFNULL(PartyName, '') = '' OR g.PartyName = PartyName);
END //

-- One row per inward line.
DROP PROCEDURE IF EXISTS GateInOutDownload //
CREATE PROCEDURE GateInOutDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PartyName VARCHAR(200))
BEGIN
    SELECT g.InwardNo, DATE_FORMAT(g.InwardDate, '%d-%m-%Y') AS InwardDate, g.PartyName, g.ChallanNo,
        DATE_FORMAT(g.ChallanDate, '%d-%m-%Y') AS ChallanDate, g.VehicleNo, gi.ItemName, gi.Qty, gi.UOM, g.Remarks
    FROM GateInward g LEFT JOIN GateInwardItem gi ON gi.InwardId = g.InwardId
    WHERE g.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId))
      AND (FromDate IS NULL OR g.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR g.InwardDate <= DATE(ToDate))
      AND (IFNULL(PartyName, '') = '' OR g.PartyName = PartyName)
    ORDER BY g.InwardDate DESC, g.InwardId DESC, gi.InwardItemId;
END //

-- Table 0: the inward; table 1: its lines.
DROP PROCEDURE IF EXISTS GateInOutGetInIDWiseDetails //
CREATE PROCEDURE GateInOutGetInIDWiseDetails(IN InwardId BIGINT)
BEGIN
    SELECT g.InwardId, g.InwardNo, DATE_FORMAT(g.InwardDate, '%d-%m-%Y') AS InwardDate, g.PartyName, g.ChallanNo,
        DATE_FORMAT(g.ChallanDate, '%d-%m-%Y') AS ChallanDate, g.VehicleNo, g.Remarks
    FROM GateInward g WHERE g.InwardId = InwardId;
    SELECT gi.InwardItemId, gi.ItemName, gi.Qty, gi.UOM FROM GateInwardItem gi WHERE gi.InwardId = InwardId ORDER BY gi.InwardItemId;
END //

-- Challan header: the inward with its plant's entity.
DROP PROCEDURE IF EXISTS GateInOutGetInRegisterChallanReport //
CREATE PROCEDURE GateInOutGetInRegisterChallanReport(IN InwardId BIGINT)
BEGIN
    SELECT g.InwardNo, DATE_FORMAT(g.InwardDate, '%d-%m-%Y') AS InwardDate, g.PartyName, g.ChallanNo,
        DATE_FORMAT(g.ChallanDate, '%d-%m-%Y') AS ChallanDate, g.VehicleNo, g.Remarks, g.EntityId, g.PlantId,
        (SELECT SUM(gi.Qty) FROM GateInwardItem gi WHERE gi.InwardId = g.InwardId) AS TotalQty
    FROM GateInward g WHERE g.InwardId = InwardId;
END //

DROP PROCEDURE IF EXISTS GateInOutGetInRegisterChallanTrans //
CREATE PROCEDURE GateInOutGetInRegisterChallanTrans(IN InwardId BIGINT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY gi.InwardItemId) AS SrNo, gi.ItemName, gi.Qty, gi.UOM
    FROM GateInwardItem gi WHERE gi.InwardId = InwardId ORDER BY gi.InwardItemId;
END //

DELIMITER ;
