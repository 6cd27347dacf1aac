DELIMITER //

DROP PROCEDURE IF EXISTS CustomLabelTextDetails //
CREATE PROCEDURE CustomLabelTextDetails(IN ModuleId INT,
    IN LabelId INT,
    IN EntityId BIGINT)
BEGIN
    SELECT l.LabelId, l.PageName, l.LabelKey, l.LabelText FROM CustomLabel l WHERE l.EntityId IN (0, EntityId) AND (IFNULL(LabelId, 0) = 0 OR l.LabelId = LabelId) ORDER BY l.PageName, l.LabelKey;
END //

-- CustomLabelDataProvider: the lookups of the purchase pages.

DROP PROCEDURE IF EXISTS GetCustomLabel //
CREATE PROCEDURE GetCustomLabel(IN ModuleName VARCHAR(200), IN EntityId BIGINT)
BEGIN
    -- One row, one column per label key of the module (all modules when ModuleName is empty);
    -- the entity's own text wins over the default (EntityId 0).
    DECLARE cols LONGTEXT;
    SET SESSION group_concat_max_len = 1000000;
    SELECT GROUP_CONCAT(DISTINCT CONCAT('MAX(CASE WHEN l.LabelKey = ', QUOTE(l.LabelKey), ' THEN l.LabelText END) AS `', REPLACE(l.LabelKey, '`', ''), '`'))
      INTO cols FROM CustomLabel l WHERE (IFNULL(ModuleName, '') = '' OR l.PageName = ModuleName) AND l.EntityId IN (0, EntityId);
    IF cols IS NULL THEN
        SELECT 1 AS NoLabels FROM DUAL WHERE FALSE;
    ELSE
        SET @m4_sql = CONCAT('SELECT ', cols, ' FROM (SELECT x.LabelKey, x.LabelText FROM CustomLabel x WHERE (? = '''' OR x.PageName = ?)',
                             ' AND (x.EntityId = ? OR (x.EntityId = 0 AND NOT EXISTS (SELECT 1 FROM CustomLabel y',
                             ' WHERE y.EntityId = ? AND y.PageName = x.PageName AND y.LabelKey = x.LabelKey)))) l');
        SET @m4_module = IFNULL(ModuleName, ''), @m4_entity = EntityId;
        PREPARE m4_stmt FROM @m4_sql;
        EXECUTE m4_stmt USING @m4_module, @m4_module, @m4_entity, @m4_entity;
        DEALLOCATE PREPARE m4_stmt;
    END IF;
END //

DELIMITER ;
