DELIMITER //

-- Next entry number of a module: ModuleCode and the running number padded to PaddingZeros digits.
-- Saves log the numbers they take in EntryNumberLog.
DROP PROCEDURE IF EXISTS GetEntryNumber //
CREATE PROCEDURE GetEntryNumber(IN Module VARCHAR(100), IN ModuleCode VARCHAR(10), IN PaddingZeros VARCHAR(5), IN EntityId BIGINT, IN `Month` BIGINT)
BEGIN
    SELECT CONCAT(ModuleCode, LPAD(COUNT(*) + 1, CAST(IFNULL(NULLIF(PaddingZeros, ''), '5') AS UNSIGNED), '0')) AS EntryNo
    FROM EntryNumberLog l WHERE l.EntityId = EntityId AND l.ModuleCode = ModuleCode;
END //

DELIMITER ;
