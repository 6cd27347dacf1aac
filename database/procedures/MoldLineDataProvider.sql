DELIMITER //

DROP PROCEDURE IF EXISTS GetMoldLine //
CREATE PROCEDURE GetMoldLine()
BEGIN
    SELECT ml.MoldLineId AS MoldLineID, ml.MoldLine FROM MoldLineMaster ml WHERE ml.IsDeleted = 0 ORDER BY ml.MoldLine;
END //

DROP PROCEDURE IF EXISTS GetPatternMoldLine //
CREATE PROCEDURE GetPatternMoldLine(IN PatternId CHAR(36))
BEGIN
    SELECT ml.MoldLineId AS MoldLineID, ml.MoldLine FROM PatternMaster pm JOIN MoldLineMaster ml ON ml.MoldLineId = pm.MoldLineId
    WHERE pm.PatternId = PatternId;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetMoldType //
CREATE PROCEDURE GetMoldType()
BEGIN
    SELECT ml.MoldLineId AS MoldLineID, ml.MoldLine FROM MoldLineMaster ml WHERE ml.IsDeleted = 0 ORDER BY ml.MoldLine;
END //

DELIMITER ;
