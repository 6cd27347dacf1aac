-- CastingDataProvider (M4 part).
DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingWiseGradeProperty //
CREATE PROCEDURE GetCastingWiseGradeProperty(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, m.MetalId, m.MetalName, e.ElementId, e.ElementName, g.`MinValue`, g.`MaxValue`
    FROM CastingMaster c JOIN MetalMaster m ON m.MetalId = c.MetalId JOIN MetalGradeProperty g ON g.MetalId = m.MetalId LEFT JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE c.CastingId = CastingId ORDER BY e.ElementId;
END //

DELIMITER ;
