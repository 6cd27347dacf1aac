DELIMITER //

DROP PROCEDURE IF EXISTS GetInquiryNotesForEdit //
CREATE PROCEDURE GetInquiryNotesForEdit(IN InquiryId BIGINT)
BEGIN
    SELECT i.InquiryId, i.InquiryNo, i.Notes FROM InquiryMaster i WHERE i.InquiryId = InquiryId;
END //

DROP PROCEDURE IF EXISTS CheckInquiryRegretorQuote //
CREATE PROCEDURE CheckInquiryRegretorQuote(IN InquiryId BIGINT)
BEGIN
    SELECT (SELECT COUNT(*) FROM QuotationMaster q WHERE q.InquiryId = InquiryId AND q.IsDeleted = 0) + (SELECT COUNT(*) FROM InquiryMaster i WHERE i.InquiryId = InquiryId AND i.IsRegret = 1);
END //

DELIMITER ;
