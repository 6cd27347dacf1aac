

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetSandType //
CREATE PROCEDURE GetSandType(IN `EntityId` INT,
    IN `SandTypeId` INT,
    IN `CastingId` CHAR(36))
BEGIN
    SELECT st.SandTypeId, st.SandTypeName AS SandType FROM SandTypeMaster st WHERE st.EntityId = EntityId AND st.IsDeleted = 0 AND (IFNULL(SandTypeId, 0) = 0 OR st.SandTypeId = SandTypeId) ORDER BY st.SandTypeName;
END //

DELIMITER ;
