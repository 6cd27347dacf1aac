DELIMITER //

DROP PROCEDURE IF EXISTS GetEvaluationSheet //
CREATE PROCEDURE GetEvaluationSheet(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN CustomerName VARCHAR(200),
    IN EvaluationSheetId BIGINT,
    IN ItemName VARCHAR(200),
    IN InquiryId BIGINT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT e.EvaluationSheetId, e.EvaluationNo, e.EvaluationDate, e.InquiryId, i.InquiryNo, e.CustomerName, e.ItemName, e.EstimatedCost
    FROM EvaluationSheet e LEFT JOIN InquiryMaster i ON i.InquiryId = e.InquiryId
    WHERE (IFNULL(CustomerName, '') = '' OR e.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(EvaluationSheetId, 0) = 0 OR e.EvaluationSheetId = EvaluationSheetId)
      AND (IFNULL(ItemName, '') = '' OR e.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(InquiryId, 0) = 0 OR e.InquiryId = InquiryId)
    ORDER BY e.EvaluationSheetId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetEvaluationSheetTotalRecords //
CREATE PROCEDURE GetEvaluationSheetTotalRecords(IN CustomerName VARCHAR(200),
    IN EvaluationSheetId BIGINT,
    IN ItemName VARCHAR(200),
    IN InquiryId BIGINT)
BEGIN
    SELECT COUNT(*) FROM EvaluationSheet e
    WHERE (IFNULL(CustomerName, '') = '' OR e.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(EvaluationSheetId, 0) = 0 OR e.EvaluationSheetId = EvaluationSheetId)
      AND (IFNULL(ItemName, '') = '' OR e.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(InquiryId, 0) = 0 OR e.InquiryId = InquiryId);
END //

DELIMITER ;
