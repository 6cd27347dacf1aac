DELIMITER //

DROP PROCEDURE IF EXISTS CheckInspectionProcessIsInseq //
CREATE PROCEDURE CheckInspectionProcessIsInseq(IN RouteCardDetails TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(RouteCardDetails, 'count(/rows/row)');
    DECLARE vFirstProduction INT DEFAULT NULL;
    DECLARE vFirstInspection INT DEFAULT NULL;
    DECLARE vSeq INT;
    DECLARE vInspection TINYINT(1);
    WHILE i <= n DO
        SET vSeq = ExtractValue(RouteCardDetails, CONCAT('/rows/row[', i, ']/Sequence'));
        SELECT p.IsInspection INTO vInspection FROM ProcessMaster p
        WHERE p.ProcessId = ExtractValue(RouteCardDetails, CONCAT('/rows/row[', i, ']/ProcessId'));
        IF vInspection = 1 THEN
            SET vFirstInspection = LEAST(COALESCE(vFirstInspection, vSeq), vSeq);
        ELSE
            SET vFirstProduction = LEAST(COALESCE(vFirstProduction, vSeq), vSeq);
        END IF;
        SET vInspection = 0;
        SET i = i + 1;
    END WHILE;
    SELECT IF(vFirstInspection IS NULL OR (vFirstProduction IS NOT NULL AND vFirstProduction < vFirstInspection), 1, 0);
END //

DELIMITER ;
