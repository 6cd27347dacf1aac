-- The signatures printed on a page's documents.
DELIMITER //

DROP PROCEDURE IF EXISTS GetSignatureDetails //
CREATE PROCEDURE GetSignatureDetails(IN PageId INT, IN EntityId INT)
BEGIN
    SELECT s.SignatureId, s.PageId, s.PreparedBy, s.CheckedBy, s.ApprovedBy FROM SignatureDetail s WHERE s.PageId = PageId AND s.EntityId = EntityId;
END //

DELIMITER ;
