DELIMITER //

DROP PROCEDURE IF EXISTS GetHeatNo_CustomerReturn_Register //
CREATE PROCEDURE GetHeatNo_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatNo FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatNo, '') <> ''
    ORDER BY rt.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetHeatCode_CustomerReturn_Register //
CREATE PROCEDURE GetHeatCode_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatCode FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatCode, '') <> ''
    ORDER BY rt.HeatCode;
END //

DROP PROCEDURE IF EXISTS TestCertificate_HeatnoAndCode //
CREATE PROCEDURE TestCertificate_HeatnoAndCode(IN Parameter INT,
    IN FromDate DATETIME,
    IN ToDate DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT IF(Parameter = 1, tt.HeatNo, s.HeatCode) AS HeatNo
    FROM TestCertificate t JOIN TestCertificateTrans tt ON tt.TestCertificateId = t.TestCertificateId
    LEFT JOIN FinishedGoodsStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId
    WHERE t.IsDeleted = 0 AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND IFNULL(IF(Parameter = 1, tt.HeatNo, s.HeatCode), '') <> ''
    ORDER BY 1;
END //

DELIMITER ;
