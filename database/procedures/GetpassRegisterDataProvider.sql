DELIMITER //

DROP PROCEDURE IF EXISTS GatepassGetSupplierName //
CREATE PROCEDURE GatepassGetSupplierName(IN EntityId INT)
BEGIN
    SELECT DISTINCT sp.CustomerId AS SupplierId, sp.CustomerName AS SupplierName
    FROM GatePass gp JOIN CustomerMaster sp ON sp.CustomerId = gp.SupplierId
    WHERE gp.EntityId = EntityId ORDER BY sp.CustomerName;
END //

-- Gate pass lines with the quantity returned so far and still pending.
DROP PROCEDURE IF EXISTS GatepassGetReturnDetails //
CREATE PROCEDURE GatepassGetReturnDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT gp.GatePassId, gp.GatePassNo, DATE_FORMAT(gp.GatePassDate, '%d-%m-%Y') AS GatePassDate, IFNULL(sp.CustomerName, gp.PartyName) AS PartyName,
        gp.Purpose, i.ItemCode, i.ItemName, gpi.Qty,
        IFNULL((SELECT SUM(ri.Qty) FROM GatePassReturnItem ri WHERE ri.GatePassItemId = gpi.GatePassItemId), 0) AS ReturnedQty,
        gpi.Qty - IFNULL((SELECT SUM(ri.Qty) FROM GatePassReturnItem ri WHERE ri.GatePassItemId = gpi.GatePassItemId), 0) AS PendingQty
    FROM GatePass gp
    JOIN GatePassItem gpi ON gpi.GatePassId = gp.GatePassId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = gpi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = gp.SupplierId
    WHERE gp.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(gp.PlantId, PlantId))
      AND (FromDate IS NULL OR gp.GatePassDate >= DATE(FromDate)) AND (ToDate IS NULL OR gp.GatePassDate <= DATE(ToDate))
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gp.SupplierId = SupplierId)
      AND (IFNULL(PartyName, '') = '' OR gp.PartyName = PartyName)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gpi.PurchaseItemId = PurchaseItemId)
    ORDER BY gp.GatePassDate DESC, gp.GatePassId DESC, gpi.GatePassItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS GatepassReturnTotalRecords //
CREATE PROCEDURE GatepassReturnTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM GatePass gp JOIN GatePassItem gpi ON gpi.GatePassId = gp.GatePassId
    WHERE gp.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(gp.PlantId, PlantId))
      AND (FromDate IS NULL OR gp.GatePassDate >= DATE(FromDate)) AND (ToDate IS NULL OR gp.GatePassDate <= DATE(ToDate))
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gp.SupplierId = SupplierId)
      AND (IFNULL(PartyName, '') = '' OR gp.PartyName = PartyName)
      AND (IFNULL(PurchaseItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR gpi.PurchaseItemId = PurchaseItemId);
END //

DROP PROCEDURE IF EXISTS GatepassGetReturnDetailsForDownload //
CREATE PROCEDURE GatepassGetReturnDetailsForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SupplierId CHAR(36), IN PartyName VARCHAR(200), IN ReturnNo VARCHAR(50), IN PurchaseItemId CHAR(36))
BEGIN
    CALL GatepassGetReturnDetails(EntityId, PlantId, FromDate, ToDate, SupplierId, PartyName, ReturnNo, PurchaseItemId, 0, 0);
END //

DROP PROCEDURE IF EXISTS GatepassGetAllGatePass //
CREATE PROCEDURE GatepassGetAllGatePass(IN EntityId INT)
BEGIN
    SELECT gp.GatePassId, gp.GatePassNo FROM GatePass gp WHERE gp.EntityId = EntityId ORDER BY gp.GatePassId DESC;
END //

DROP PROCEDURE IF EXISTS GatepassGetItemNameItemCode //
CREATE PROCEDURE GatepassGetItemNameItemCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemId, i.ItemCode, i.ItemName
    FROM GatePass gp JOIN GatePassItem gpi ON gpi.GatePassId = gp.GatePassId JOIN PurchaseItemMaster i ON i.PurchaseItemId = gpi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE gp.EntityId = EntityId ORDER BY i.ItemName;
END //

DELIMITER ;
