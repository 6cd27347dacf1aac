DELIMITER //

DROP PROCEDURE IF EXISTS GetQuotationNo //
CREATE PROCEDURE GetQuotationNo(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT q.QuotationId, q.QuotationNo FROM QuotationMaster q WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR q.CustomerId = CustomerId) ORDER BY q.QuotationId DESC;
END //

DROP PROCEDURE IF EXISTS GetQuotationRecord //
CREATE PROCEDURE GetQuotationRecord(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN IfActiveCustomerNameCode TINYINT(1),
    IN CustomerId CHAR(36),
    IN QuotationId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT q.QuotationId, q.QuotationNo, q.QuotationDate, q.InquiryId, i.InquiryNo, q.CustomerId, IF(IFNULL(IfActiveCustomerNameCode, 0) = 1, c.CustomerCode, c.CustomerName) AS CustomerName, q.Amount, q.IsActive, q.Remarks
    FROM QuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.CustomerId LEFT JOIN InquiryMaster i ON i.InquiryId = q.InquiryId
    WHERE q.IsDeleted = 0
      AND q.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND q.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR q.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR q.CustomerId = CustomerId)
      AND (IFNULL(QuotationId, 0) = 0 OR q.QuotationId = QuotationId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(q.PlantId, PlantId) > 0)
    ORDER BY q.QuotationDate DESC, q.QuotationId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetQuotationTotalNumberRecord //
CREATE PROCEDURE GetQuotationTotalNumberRecord(IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN IfActiveCustomerNameCode TINYINT(1),
    IN CustomerId CHAR(36),
    IN QuotationId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM QuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.CustomerId LEFT JOIN InquiryMaster i ON i.InquiryId = q.InquiryId
    WHERE q.IsDeleted = 0
      AND q.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND q.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR q.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR q.CustomerId = CustomerId)
      AND (IFNULL(QuotationId, 0) = 0 OR q.QuotationId = QuotationId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(q.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS GetQuotationRecordDownload //
CREATE PROCEDURE GetQuotationRecordDownload(IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN Active TINYINT(1),
    IN SeriesId INT,
    IN IfActiveCustomerNameCode TINYINT(1),
    IN CustomerId CHAR(36),
    IN QuotationId BIGINT,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT q.QuotationId, q.QuotationNo, q.QuotationDate, q.InquiryId, i.InquiryNo, q.CustomerId, IF(IFNULL(IfActiveCustomerNameCode, 0) = 1, c.CustomerCode, c.CustomerName) AS CustomerName, q.Amount, q.IsActive, q.Remarks
    FROM QuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.CustomerId LEFT JOIN InquiryMaster i ON i.InquiryId = q.InquiryId
    WHERE q.IsDeleted = 0
      AND q.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR q.QuotationDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND q.IsActive = IFNULL(Active, 1)
      AND (IFNULL(SeriesId, 0) = 0 OR q.SeriesId = SeriesId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR q.CustomerId = CustomerId)
      AND (IFNULL(QuotationId, 0) = 0 OR q.QuotationId = QuotationId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(q.PlantId, PlantId) > 0)
    ORDER BY q.QuotationDate DESC, q.QuotationId DESC;
END //

DROP PROCEDURE IF EXISTS GetQuotationItemWise //
CREATE PROCEDURE GetQuotationItemWise(IN QuotationId BIGINT)
BEGIN
    SELECT qt.QuotationItemTransId, qt.QuotationId, qt.ItemName, qt.CastingId, cm.CastingName, qt.MetalId, m.MetalName, qt.Qty, qt.Weight, qt.Rate, qt.Qty * qt.Rate AS Amount
    FROM QuotationTrans qt LEFT JOIN CastingMaster cm ON cm.CastingId = qt.CastingId LEFT JOIN MetalMaster m ON m.MetalId = qt.MetalId
    WHERE qt.QuotationId = QuotationId ORDER BY qt.QuotationItemTransId;
END //

DROP PROCEDURE IF EXISTS GetQuotationProcessItemDetails //
CREATE PROCEDURE GetQuotationProcessItemDetails(IN QuotationItemTransId BIGINT)
BEGIN
    SELECT p.QuotationProcessId, p.ProcessName, p.Rate FROM QuotationProcess p WHERE p.QuotationItemTransId = QuotationItemTransId ORDER BY p.QuotationProcessId;
END //

DROP PROCEDURE IF EXISTS GetQuotationItemParameterDetails //
CREATE PROCEDURE GetQuotationItemParameterDetails(IN QuotationItemTransId BIGINT)
BEGIN
    SELECT p.QuotationParameterId, p.ParameterName, p.ParameterValue FROM QuotationParameter p WHERE p.QuotationItemTransId = QuotationItemTransId ORDER BY p.QuotationParameterId;
END //

DROP PROCEDURE IF EXISTS GetAllQuotationProcessNotesDetails //
CREATE PROCEDURE GetAllQuotationProcessNotesDetails(IN QuotationItemTransId BIGINT)
BEGIN
    SELECT p.QuotationProcessId, p.ProcessName, p.Notes FROM QuotationProcess p WHERE p.QuotationItemTransId = QuotationItemTransId AND IFNULL(p.Notes, '') <> '' ORDER BY p.QuotationProcessId;
END //

DROP PROCEDURE IF EXISTS GetQuotationReports //
CREATE PROCEDURE GetQuotationReports(IN IsActive TINYINT(1),
    IN QuotationId BIGINT,
    IN EntityId INT,
    IN PageType VARCHAR(200))
BEGIN
    SELECT q.QuotationId, q.QuotationNo, q.QuotationDate, q.Amount, q.Remarks, c.CustomerName, c.CustomerCode, c.GST, i.InquiryNo
    FROM QuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.CustomerId LEFT JOIN InquiryMaster i ON i.InquiryId = q.InquiryId
    WHERE q.QuotationId = QuotationId AND q.IsActive = IFNULL(IsActive, 1);
    SELECT qt.QuotationItemTransId, qt.ItemName, cm.CastingName, m.MetalName, qt.Qty, qt.Weight, qt.Rate, qt.Qty * qt.Rate AS Amount
    FROM QuotationTrans qt LEFT JOIN CastingMaster cm ON cm.CastingId = qt.CastingId LEFT JOIN MetalMaster m ON m.MetalId = qt.MetalId
    WHERE qt.QuotationId = QuotationId ORDER BY qt.QuotationItemTransId;
    SELECT co.NameOfOrganization, co.Address, co.GSTNo, co.EmailId, co.MobileNo FROM CompanyMaster co WHERE co.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS IsAnyQuotationCompare //
CREATE PROCEDURE IsAnyQuotationCompare(IN QuotationId BIGINT)
BEGIN
    SELECT COUNT(*) FROM QuotationCompare qc WHERE qc.QuotationId = QuotationId;
END //

DROP PROCEDURE IF EXISTS IsAnyPOPreparedAgainstQuotation //
CREATE PROCEDURE IsAnyPOPreparedAgainstQuotation(IN QuotationId BIGINT)
BEGIN
    SELECT COUNT(*) FROM OrderMaster o WHERE o.QuotationId = QuotationId AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeleteQuotationRegister //
CREATE PROCEDURE DeleteQuotationRegister(IN QuotationId BIGINT,
    IN UserId INT)
BEGIN
    UPDATE QuotationMaster q SET q.IsDeleted = 1, q.DeletedBy = UserId WHERE q.QuotationId = QuotationId AND q.IsDeleted = 0;
END //

DELIMITER ;
