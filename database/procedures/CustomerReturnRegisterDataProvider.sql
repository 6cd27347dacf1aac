DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingCode_Cusreturn //
CREATE PROCEDURE GetCastingCode_Cusreturn(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT DISTINCT rt.CastingId, cm.CastingCode FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId)
    ORDER BY cm.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingName_Cusreturn //
CREATE PROCEDURE GetCastingName_Cusreturn(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT DISTINCT rt.CastingId, cm.CastingName FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId)
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetCusreturnno //
CREATE PROCEDURE GetCusreturnno(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT DISTINCT r.CustomerReturnId, r.CustomerReturnNo FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId)
    ORDER BY r.CustomerReturnId DESC;
END //

DROP PROCEDURE IF EXISTS SearchingAllRecordsCusreturn //
CREATE PROCEDURE SearchingAllRecordsCusreturn(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN PageNumber INT,
    IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT r.CustomerReturnId, r.CustomerReturnNo, r.ReturnDate, r.CustomerId, c.CustomerName, r.DispatchID, rt.CastingId, cm.CastingName, cm.CastingCode, rt.HeatNo, rt.HeatCode, rt.Qty, rt.Reason, r.IsInwardTaken, r.IsInvoiced
    FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId)
    ORDER BY r.ReturnDate DESC, r.CustomerReturnId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsCusreturn //
CREATE PROCEDURE GetTotalRecordsCusreturn(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT COUNT(*) FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId);
END //

DROP PROCEDURE IF EXISTS DownloadAllRecordsCusreturn //
CREATE PROCEDURE DownloadAllRecordsCusreturn(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerReturnId BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT r.CustomerReturnId, r.CustomerReturnNo, r.ReturnDate, r.CustomerId, c.CustomerName, r.DispatchID, rt.CastingId, cm.CastingName, cm.CastingCode, rt.HeatNo, rt.HeatCode, rt.Qty, rt.Reason, r.IsInwardTaken, r.IsInvoiced
    FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CustomerId = CustomerId)
      AND (IFNULL(CustomerReturnId, 0) = 0 OR r.CustomerReturnId = CustomerReturnId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId)
    ORDER BY r.ReturnDate DESC, r.CustomerReturnId DESC;
END //

DROP PROCEDURE IF EXISTS CheckInwardtakenForcusreturn //
CREATE PROCEDURE CheckInwardtakenForcusreturn(IN CustomerReturnId BIGINT)
BEGIN
    SELECT r.CustomerReturnId, r.CustomerReturnNo, r.IsInwardTaken FROM CustomerReturn r WHERE r.CustomerReturnId = CustomerReturnId AND r.IsInwardTaken = 1;
END //

DROP PROCEDURE IF EXISTS CheckForMakeInvoice //
CREATE PROCEDURE CheckForMakeInvoice(IN CustomerReturnId BIGINT)
BEGIN
    SELECT COUNT(*) FROM CustomerReturn r WHERE r.CustomerReturnId = CustomerReturnId AND r.IsInvoiced = 1;
END //

DROP PROCEDURE IF EXISTS GetingCustomerReturnEntry //
CREATE PROCEDURE GetingCustomerReturnEntry(IN CustomerReturnId BIGINT)
BEGIN
    SELECT r.CustomerReturnId, r.CustomerReturnNo, r.ReturnDate, r.CustomerId, c.CustomerName, r.DispatchID, rt.CastingId, cm.CastingName, cm.CastingCode, rt.HeatNo, rt.HeatCode, rt.Qty, rt.Reason, r.IsInwardTaken, r.IsInvoiced
    FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId LEFT JOIN CustomerMaster c ON c.CustomerId = r.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = rt.CastingId
    WHERE r.CustomerReturnId = CustomerReturnId;
END //

DROP PROCEDURE IF EXISTS GetDynamicRdlcName //
CREATE PROCEDURE GetDynamicRdlcName(IN PageCode VARCHAR(50),
    IN EntityId INT)
BEGIN
    SELECT cs.ConfigValue FROM ConfigurationSetting cs WHERE cs.ConfigGroup = 'RdlcName' AND cs.ConfigName = PageCode AND cs.EntityId IN (0, EntityId) ORDER BY cs.EntityId DESC LIMIT 1;
END //

DELIMITER ;
