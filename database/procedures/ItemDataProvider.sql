DELIMITER //

DROP PROCEDURE IF EXISTS GetEvaluationNumber //
CREATE PROCEDURE GetEvaluationNumber()
BEGIN
    SELECT CONCAT('EV', LPAD(IFNULL(MAX(e.EvaluationSheetId), 0) + 1, 5, '0')) AS EvaluationNo FROM EvaluationSheet e;
END //

DELIMITER ;
