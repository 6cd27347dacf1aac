DELIMITER //

DROP PROCEDURE IF EXISTS InquiryAndAmount //
CREATE PROCEDURE InquiryAndAmount(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT COUNT(*) AS InquiryCount, IFNULL(SUM(i.Amount), 0) AS InquiryAmount FROM InquiryMaster i
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS QuotationAndAmount //
CREATE PROCEDURE QuotationAndAmount(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT COUNT(*) AS QuotationCount, IFNULL(SUM(q.Amount), 0) AS QuotationAmount FROM QuotationMaster q
    WHERE q.IsDeleted = 0
      AND q.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(q.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS OrderReqandConversionper //
CREATE PROCEDURE OrderReqandConversionper(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    DECLARE quotations INT DEFAULT (SELECT COUNT(*) FROM QuotationMaster q WHERE q.IsDeleted = 0
      AND q.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(q.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY)));
    SELECT COUNT(DISTINCT o.OrderID) AS OrderCount, IFNULL(SUM(ot.Qty * ot.Rate), 0) AS OrderAmount,
           IF(quotations = 0, 0, ROUND(COUNT(DISTINCT IF(IFNULL(o.QuotationId, 0) > 0, o.QuotationId, NULL)) * 100 / quotations, 2)) AS ConversionPer
    FROM OrderMaster o LEFT JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    WHERE o.IsDeleted = 0
      AND o.IsCancel = 0
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS AverageInqValue //
CREATE PROCEDURE AverageInqValue(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT IFNULL(ROUND(AVG(i.Amount), 2), 0) AS AverageInquiryValue FROM InquiryMaster i
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS InquiryAnalysis //
CREATE PROCEDURE InquiryAnalysis(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT DATE_FORMAT(i.InquiryDate, '%Y-%m') AS InquiryMonth, COUNT(*) AS InquiryCount,
           SUM(EXISTS (SELECT 1 FROM QuotationMaster q WHERE q.InquiryId = i.InquiryId AND q.IsDeleted = 0)) AS QuotedCount, SUM(i.IsRegret) AS RegretCount
    FROM InquiryMaster i
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    GROUP BY DATE_FORMAT(i.InquiryDate, '%Y-%m') ORDER BY InquiryMonth;
END //

DROP PROCEDURE IF EXISTS InquiryvsQuotation //
CREATE PROCEDURE InquiryvsQuotation(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT c.CustomerName, COUNT(*) AS InquiryCount, SUM((SELECT COUNT(*) FROM QuotationMaster q WHERE q.InquiryId = i.InquiryId AND q.IsDeleted = 0)) AS QuotationCount
    FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    GROUP BY i.CustomerId, c.CustomerName ORDER BY InquiryCount DESC;
END //

DROP PROCEDURE IF EXISTS InquiryDetails //
CREATE PROCEDURE InquiryDetails(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT i.InquiryId, i.InquiryNo, i.InquiryDate, c.CustomerName, i.InquiryType, i.InquiryAbout, i.Amount, i.IsClosed, i.IsRegret
    FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY i.InquiryDate DESC;
END //

DROP PROCEDURE IF EXISTS InquiryType //
CREATE PROCEDURE InquiryType(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT IFNULL(i.InquiryType, '') AS InquiryType, COUNT(*) AS InquiryCount FROM InquiryMaster i
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    GROUP BY i.InquiryType ORDER BY InquiryCount DESC;
END //

DROP PROCEDURE IF EXISTS InquiryAbout //
CREATE PROCEDURE InquiryAbout(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT IFNULL(i.InquiryAbout, '') AS InquiryAbout, COUNT(*) AS InquiryCount FROM InquiryMaster i
    WHERE i.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    GROUP BY i.InquiryAbout ORDER BY InquiryCount DESC;
END //

DELIMITER ;
