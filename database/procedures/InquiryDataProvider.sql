DELIMITER //

DROP PROCEDURE IF EXISTS GetImage //
CREATE PROCEDURE GetImage(IN ImagePathId BIGINT)
BEGIN
    SELECT ip.ImagePathId, ip.Photo FROM ImagePath ip WHERE ip.ImagePathId = ImagePathId;
END //

DROP PROCEDURE IF EXISTS GetClosedInquiryRecords //
CREATE PROCEDURE GetClosedInquiryRecords(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN CustomerId CHAR(36),
    IN InquiryId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT i.InquiryId, i.InquiryNo, i.InquiryDate, i.CustomerId, c.CustomerName, c.CustomerCode, i.InquiryType, i.InquiryAbout, i.Amount, i.IsClosed, i.IsRegret, i.IsActive, (SELECT COUNT(*) FROM QuotationMaster q WHERE q.InquiryId = i.InquiryId AND q.IsDeleted = 0) AS QuotationCount
    FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND i.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR i.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CustomerId = CustomerId)
      AND (IFNULL(InquiryId, 0) = 0 OR i.InquiryId = InquiryId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND i.IsClosed = 1
    ORDER BY i.InquiryDate DESC, i.InquiryId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetClosedInquiryTotalNumberOfRecords //
CREATE PROCEDURE GetClosedInquiryTotalNumberOfRecords(IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN CustomerId CHAR(36),
    IN InquiryId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND i.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR i.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CustomerId = CustomerId)
      AND (IFNULL(InquiryId, 0) = 0 OR i.InquiryId = InquiryId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND i.IsClosed = 1;
END //

DROP PROCEDURE IF EXISTS GetAllInquiries //
CREATE PROCEDURE GetAllInquiries(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN CustomerId CHAR(36),
    IN InquiryId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN IsAll TINYINT(1))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT i.InquiryId, i.InquiryNo, i.InquiryDate, i.CustomerId, c.CustomerName, c.CustomerCode, i.InquiryType, i.InquiryAbout, i.Amount, i.IsClosed, i.IsRegret, i.IsActive, (SELECT COUNT(*) FROM QuotationMaster q WHERE q.InquiryId = i.InquiryId AND q.IsDeleted = 0) AS QuotationCount
    FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND i.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR i.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CustomerId = CustomerId)
      AND (IFNULL(InquiryId, 0) = 0 OR i.InquiryId = InquiryId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(IsAll, 0) = 1 OR i.IsClosed = 0)
    ORDER BY i.InquiryDate DESC, i.InquiryId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetAllInquiriesTotalNumberOfRecords //
CREATE PROCEDURE GetAllInquiriesTotalNumberOfRecords(IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN CustomerId CHAR(36),
    IN InquiryId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN IsAll TINYINT(1))
BEGIN
    SELECT COUNT(*) FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND i.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR i.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CustomerId = CustomerId)
      AND (IFNULL(InquiryId, 0) = 0 OR i.InquiryId = InquiryId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(IsAll, 0) = 1 OR i.IsClosed = 0);
END //

DROP PROCEDURE IF EXISTS GetInquiryDetailsDownload //
CREATE PROCEDURE GetInquiryDetailsDownload(IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN CustomerId CHAR(36),
    IN InquiryId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN IsAll TINYINT(1))
BEGIN
    SELECT i.InquiryId, i.InquiryNo, i.InquiryDate, i.CustomerId, c.CustomerName, c.CustomerCode, i.InquiryType, i.InquiryAbout, i.Amount, i.IsClosed, i.IsRegret, i.IsActive, (SELECT COUNT(*) FROM QuotationMaster q WHERE q.InquiryId = i.InquiryId AND q.IsDeleted = 0) AS QuotationCount
    FROM InquiryMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.CustomerId
    WHERE i.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR i.InquiryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND i.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR i.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.CustomerId = CustomerId)
      AND (IFNULL(InquiryId, 0) = 0 OR i.InquiryId = InquiryId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0)
      AND (IFNULL(IsAll, 0) = 1 OR i.IsClosed = 0)
    ORDER BY i.InquiryDate DESC, i.InquiryId DESC;
END //

DROP PROCEDURE IF EXISTS GetInquiryItemWiseQuatationDetails //
CREATE PROCEDURE GetInquiryItemWiseQuatationDetails(IN InquiryId BIGINT)
BEGIN
    SELECT it.InquiryTransId, it.ItemName, it.Qty AS InquiryQty, it.TargetRate, q.QuotationId, q.QuotationNo, q.QuotationDate, qt.QuotationItemTransId, qt.Qty AS QuotationQty, qt.Rate
    FROM InquiryTrans it
    LEFT JOIN QuotationTrans qt ON qt.InquiryTransId = it.InquiryTransId
    LEFT JOIN QuotationMaster q ON q.QuotationId = qt.QuotationId AND q.IsDeleted = 0
    WHERE it.InquiryId = InquiryId ORDER BY it.InquiryTransId, q.QuotationDate;
END //

DROP PROCEDURE IF EXISTS GetInquiryProcessDetails //
CREATE PROCEDURE GetInquiryProcessDetails(IN InquiryTransId BIGINT)
BEGIN
    SELECT p.InquiryProcessId, p.InquiryTransId, p.ProcessName, p.Remarks FROM InquiryProcess p WHERE p.InquiryTransId = InquiryTransId ORDER BY p.InquiryProcessId;
END //

DROP PROCEDURE IF EXISTS GetInquiryItemDetails //
CREATE PROCEDURE GetInquiryItemDetails(IN InquiryTransId BIGINT)
BEGIN
    SELECT it.InquiryTransId, it.InquiryId, it.ItemName, it.CastingId, cm.CastingName, it.MetalId, m.MetalName, it.Qty, it.Weight, it.TargetRate
    FROM InquiryTrans it LEFT JOIN CastingMaster cm ON cm.CastingId = it.CastingId LEFT JOIN MetalMaster m ON m.MetalId = it.MetalId
    WHERE it.InquiryTransId = InquiryTransId;
END //

DROP PROCEDURE IF EXISTS GetAllInquiryNo //
CREATE PROCEDURE GetAllInquiryNo(IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT i.InquiryId, i.InquiryNo FROM InquiryMaster i WHERE i.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(i.PlantId, PlantId) > 0) ORDER BY i.InquiryId DESC;
END //

DELIMITER ;
