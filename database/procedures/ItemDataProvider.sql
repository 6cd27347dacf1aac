DELIMITER //

DROP PROCEDURE IF EXISTS GetItemCode //
CREATE PROCEDURE GetItemCode(IN EntityId INT, IN OnlyPurchaseItem TINYINT(1))
BEGIN
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName FROM PurchaseItemMaster i
    WHERE i.EntityId = EntityId AND (OnlyPurchaseItem = 0 OR i.IsPurchaseItem = 1) ORDER BY i.ItemCode;
END //

DROP PROCEDURE IF EXISTS GetEvaluationNumber //
CREATE PROCEDURE GetEvaluationNumber()
BEGIN
    SELECT CONCAT('EV', LPAD(IFNULL(MAX(e.EvaluationSheetId), 0) + 1, 5, '0')) AS EvaluationNo FROM EvaluationSheet e;
END //

DELIMITER ;
