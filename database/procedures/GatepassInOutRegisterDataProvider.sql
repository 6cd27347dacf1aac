DELIMITER //

DROP PROCEDURE IF EXISTS GatepassGetReturnNo //
CREATE PROCEDURE GatepassGetReturnNo(IN EntityId INT)
BEGIN
    SELECT r.GatePassReturnId, r.ReturnNo FROM GatePassReturn r WHERE r.EntityId = EntityId ORDER BY r.GatePassReturnId DESC;
END //

-- Material that came back in against gate passes, one row per returned line.
DROP PROCEDURE IF EXISTS GatepassGetInwardDetails //
CREATE PROCEDURE GatepassGetInwardDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT r.GatePassReturnId, r.ReturnNo, DATE_FORMAT(r.ReturnDate, '%d-%m-%Y') AS ReturnDate, gp.GatePassNo,
        DATE_FORMAT(gp.GatePassDate, '%d-%m-%Y') AS GatePassDate, IFNULL(sp.CustomerName, gp.PartyName) AS PartyName,
        i.ItemCode, i.ItemName, gpi.Qty AS GatePassQty, ri.Qty AS ReturnQty
    FROM GatePassReturn r
    JOIN GatePassReturnItem ri ON ri.GatePassReturnId = r.GatePassReturnId
    JOIN GatePassItem gpi ON gpi.GatePassItemId = ri.GatePassItemId
    JOIN GatePass gp ON gp.GatePassId = r.GatePassId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = gpi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = gp.SupplierId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReturnDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReturnDate <= DATE(ToDate))
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gp.SupplierId = SupplierId)
      AND (IFNULL(PartyName, '') = '' OR gp.PartyName = PartyName)
      AND (IFNULL(ReturnNo, '') = '' OR r.ReturnNo = ReturnNo)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gpi.PurchaseItemId = PurchaseItemId)
    ORDER BY r.ReturnDate DESC, r.GatePassReturnId DESC, ri.GatePassReturnItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS GatepassInwardTotalRecords //
CREATE PROCEDURE GatepassInwardTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM GatePassReturn r
    JOIN GatePassReturnItem ri ON ri.GatePassReturnId = r.GatePassReturnId
    JOIN GatePassItem gpi ON gpi.GatePassItemId = ri.GatePassItemId
    JOIN GatePass gp ON gp.GatePassId = r.GatePassId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReturnDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReturnDate <= DATE(ToDate))
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gp.SupplierId = SupplierId)
      AND (IFNULL(PartyName, '') = '' OR gp.PartyName = PartyName)
      AND (IFNULL(ReturnNo, '') = '' OR r.ReturnNo = ReturnNo)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gpi.PurchaseItemId = PurchaseItemId);
END //

DROP PROCEDURE IF EXISTS GatepassGetInwardDetailsReport //
CREATE PROCEDURE GatepassGetInwardDetailsReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    CALL GatepassGetInwardDetails(EntityId, PlantId, FromDate, ToDate, SupplierId, PartyName, ReturnNo, PurchaseItemId, 0, 0);
END //

DROP PROCEDURE IF EXISTS GatepassGetPartyName //
CREATE PROCEDURE GatepassGetPartyName(IN EntityId INT)
BEGIN
    SELECT DISTINCT gp.PartyName FROM GatePass gp
    WHERE gp.EntityId = EntityId AND IFNULL(gp.PartyName, '') <> '' ORDER BY gp.PartyName;
END //

-- Table 0: the gate pass; table 1: its lines.
DROP PROCEDURE IF EXISTS GatepassGetOutwardDetailsForChallan //
CREATE PROCEDURE GatepassGetOutwardDetailsForChallan(IN GatePassId BIGINT)
BEGIN
    SELECT gp.GatePassId, gp.GatePassNo, DATE_FORMAT(gp.GatePassDate, '%d-%m-%Y') AS GatePassDate, IFNULL(sp.CustomerName, gp.PartyName) AS PartyName,
        gp.Purpose, gp.IsReturnable
    FROM GatePass gp LEFT JOIN CustomerMaster sp ON sp.CustomerId = gp.SupplierId WHERE gp.GatePassId = GatePassId;
    SELECT ROW_NUMBER() OVER (ORDER BY gpi.GatePassItemId) AS SrNo, i.ItemCode, i.ItemName, gpi.Qty, u.UOM
    FROM GatePassItem gpi LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = gpi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE gpi.GatePassId = GatePassId ORDER BY gpi.GatePassItemId;
END //

DELIMITER ;
