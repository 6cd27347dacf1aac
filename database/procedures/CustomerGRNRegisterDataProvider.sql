DELIMITER //

DROP PROCEDURE IF EXISTS GetAllRecordCustomerGRN //
CREATE PROCEDURE GetAllRecordCustomerGRN(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CustomerId CHAR(36),
    IN GRNId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN PageNumber INT,
    IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT g.GRNId, g.GRNNo, g.GRNDate, g.CustomerId, c.CustomerName, g.ChallanNo, g.Remarks, (SELECT IFNULL(SUM(t.Qty), 0) FROM CustomerGRNTrans t WHERE t.GRNId = g.GRNId) AS TotalQty
    FROM CustomerGRN g LEFT JOIN CustomerMaster c ON c.CustomerId = g.CustomerId
    WHERE g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.CustomerId = CustomerId)
      AND (IFNULL(GRNId, 0) = 0 OR g.GRNId = GRNId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY g.GRNDate DESC, g.GRNId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsCustomerGRN //
CREATE PROCEDURE GetTotalRecordsCustomerGRN(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CustomerId CHAR(36),
    IN GRNId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT COUNT(*) FROM CustomerGRN g LEFT JOIN CustomerMaster c ON c.CustomerId = g.CustomerId
    WHERE g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.CustomerId = CustomerId)
      AND (IFNULL(GRNId, 0) = 0 OR g.GRNId = GRNId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS DownloadCustomerGRN //
CREATE PROCEDURE DownloadCustomerGRN(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CustomerId CHAR(36),
    IN GRNId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT g.GRNNo, g.GRNDate, c.CustomerName, g.ChallanNo, cm.CastingName, t.ItemName, t.Qty, t.Weight, g.Remarks
    FROM CustomerGRN g LEFT JOIN CustomerMaster c ON c.CustomerId = g.CustomerId JOIN CustomerGRNTrans t ON t.GRNId = g.GRNId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.CustomerId = CustomerId)
      AND (IFNULL(GRNId, 0) = 0 OR g.GRNId = GRNId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY g.GRNDate DESC, g.GRNId DESC, t.GRNTransId;
END //

DROP PROCEDURE IF EXISTS ItemDetailCustomerGRN //
CREATE PROCEDURE ItemDetailCustomerGRN(IN GRNId BIGINT)
BEGIN
    SELECT t.GRNTransId, t.GRNId, t.CastingId, cm.CastingName, t.ItemName, t.Qty, t.Weight FROM CustomerGRNTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId WHERE t.GRNId = GRNId ORDER BY t.GRNTransId;
END //

DELIMITER ;
