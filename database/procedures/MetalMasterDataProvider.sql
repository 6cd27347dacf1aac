DELIMITER //

DROP PROCEDURE IF EXISTS FetchMetalnameDuplicateCheck //
CREATE PROCEDURE FetchMetalnameDuplicateCheck(IN MetalId BIGINT, IN MetalName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.EntityId = EntityId AND m.MetalName = MetalName AND m.MetalId <> MetalId;
END //

DROP PROCEDURE IF EXISTS FetchMetalDetails //
CREATE PROCEDURE FetchMetalDetails()
BEGIN
    SELECT m.MetalId, m.MetalName, m.MetalType, m.InvoiceGroup, m.Density, m.HTCycleId, h.HTCycleName, m.EntityId, m.IsDeleted
    FROM MetalMaster m LEFT JOIN HTCycleMaster h ON h.HTCycleId = m.HTCycleId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS SelectDistinctMetalInvoiceGroup //
CREATE PROCEDURE SelectDistinctMetalInvoiceGroup(IN EntityId INT)
BEGIN
    SELECT DISTINCT m.InvoiceGroup FROM MetalMaster m WHERE m.EntityId = EntityId AND m.InvoiceGroup IS NOT NULL AND m.InvoiceGroup <> '' ORDER BY m.InvoiceGroup;
END //

DROP PROCEDURE IF EXISTS InsertMetalMaster //
CREATE PROCEDURE InsertMetalMaster(IN MetalId BIGINT, IN MetalName VARCHAR(200), IN MetalType VARCHAR(100), IN InvoiceGroup VARCHAR(100),
    IN Density DECIMAL(18,4), IN HTCycleId BIGINT, IN GradeProperties TEXT, IN EntityId INT, IN UserId INT)
BEGIN
    DECLARE vId BIGINT DEFAULT MetalId;
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(GradeProperties, 'count(/rows/row)');
    IF vId IS NULL OR vId = 0 THEN
        INSERT INTO MetalMaster (MetalName, MetalType, InvoiceGroup, Density, HTCycleId, EntityId, CreatedBy)
        VALUES (MetalName, MetalType, InvoiceGroup, Density, NULLIF(HTCycleId, 0), EntityId, UserId);
        SET vId = LAST_INSERT_ID();
    ELSE
        UPDATE MetalMaster m SET m.MetalName = MetalName, m.MetalType = MetalType, m.InvoiceGroup = InvoiceGroup, m.Density = Density,
            m.HTCycleId = NULLIF(HTCycleId, 0) WHERE m.MetalId = vId;
        DELETE g FROM MetalGradeProperty g WHERE g.MetalId = vId;
    END IF;
    WHILE i <= n DO
        INSERT INTO MetalGradeProperty (MetalId, ElementId, `MinValue`, `MaxValue`)
        VALUES (vId, ExtractValue(GradeProperties, CONCAT('/rows/row[', i, ']/ElementId')),
            ExtractValue(GradeProperties, CONCAT('/rows/row[', i, ']/MinValue')), ExtractValue(GradeProperties, CONCAT('/rows/row[', i, ']/MaxValue')));
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS GetMetalGradeProperty //
CREATE PROCEDURE GetMetalGradeProperty(IN MetalId BIGINT, IN ElementType CHAR(1))
BEGIN
    SELECT e.ElementId, e.ElementName, e.Seq, g.`MinValue`, g.`MaxValue`
    FROM ElementMaster e LEFT JOIN MetalGradeProperty g ON g.ElementId = e.ElementId AND g.MetalId = MetalId
    WHERE e.ElementType = ElementType ORDER BY e.Seq, e.ElementName;
END //

DROP PROCEDURE IF EXISTS FetchMetalMaterialMapping //
CREATE PROCEDURE FetchMetalMaterialMapping(IN MetalId BIGINT)
BEGIN
    SELECT mm.MetalId, mm.ItemId, i.ItemCode, i.ItemName FROM MetalMaterialMapping mm JOIN PurchaseItemMaster i ON i.PurchaseItemID = mm.ItemId
    WHERE mm.MetalId = MetalId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS SetMetalMasterDeleted //
CREATE PROCEDURE SetMetalMasterDeleted(IN MetalId BIGINT, IN IsDelete TINYINT(1), IN UserId INT)
BEGIN
    UPDATE MetalMaster m SET m.IsDeleted = IsDelete WHERE m.MetalId = MetalId;
END //

DROP PROCEDURE IF EXISTS FetchMetalMasterLastDensity //
CREATE PROCEDURE FetchMetalMasterLastDensity(IN EntityId INT)
BEGIN
    SELECT m.Density FROM MetalMaster m WHERE m.EntityId = EntityId ORDER BY m.MetalId DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS FetchProductionGrade //
CREATE PROCEDURE FetchProductionGrade(IN MetalType VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsAssembly = 0 AND (MetalType IS NULL OR MetalType = '' OR m.MetalType = MetalType)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchHTCycleDetail //
CREATE PROCEDURE FetchHTCycleDetail(IN HTCycleId BIGINT, IN EntityId INT)
BEGIN
    SELECT h.HTCycleId, h.HTCycleName, h.Temperature, h.SoakingTime FROM HTCycleMaster h
    WHERE h.EntityId = EntityId AND (HTCycleId = 0 OR h.HTCycleId = HTCycleId) ORDER BY h.HTCycleName;
END //

DROP PROCEDURE IF EXISTS FetchElementDetails //
CREATE PROCEDURE FetchElementDetails(IN ElementType CHAR(1))
BEGIN
    SELECT e.ElementId, e.ElementName, e.Seq FROM ElementMaster e WHERE e.ElementType = ElementType ORDER BY e.Seq, e.ElementName;
END //

DROP PROCEDURE IF EXISTS FetchEquivalentEquation //
CREATE PROCEDURE FetchEquivalentEquation(IN MetalId BIGINT)
BEGIN
    SELECT q.EquationId, q.MetalId, q.EquationName, q.Equation FROM EquivalentEquation q WHERE q.MetalId = MetalId ORDER BY q.EquationId;
END //

DROP PROCEDURE IF EXISTS DeleteEquation //
CREATE PROCEDURE DeleteEquation(IN EquationId BIGINT)
BEGIN
    DELETE q FROM EquivalentEquation q WHERE q.EquationId = EquationId;
END //

DROP PROCEDURE IF EXISTS InsertEquation //
CREATE PROCEDURE InsertEquation(IN EquationId BIGINT, IN MetalId BIGINT, IN EquationName VARCHAR(100), IN Equation VARCHAR(1000))
BEGIN
    INSERT INTO EquivalentEquation (MetalId, EquationName, Equation) VALUES (MetalId, EquationName, Equation);
END //

DROP PROCEDURE IF EXISTS UpdateEquivalent //
CREATE PROCEDURE UpdateEquivalent(IN EquationId BIGINT, IN MetalId BIGINT, IN EquationName VARCHAR(100), IN Equation VARCHAR(1000))
BEGIN
    UPDATE EquivalentEquation q SET q.EquationName = EquationName, q.Equation = Equation WHERE q.EquationId = EquationId;
END //

DROP PROCEDURE IF EXISTS CheckElementInUse //
CREATE PROCEDURE CheckElementInUse(IN ElementId BIGINT)
BEGIN
    SELECT COUNT(*) FROM MetalGradeProperty g WHERE g.ElementId = ElementId;
END //

DROP PROCEDURE IF EXISTS DeleteElemetMaster //
CREATE PROCEDURE DeleteElemetMaster(IN ElementId BIGINT)
BEGIN
    DELETE e FROM ElementMaster e WHERE e.ElementId = ElementId;
END //

DROP PROCEDURE IF EXISTS SaveElementMaster //
CREATE PROCEDURE SaveElementMaster(IN ElementId BIGINT, IN ElementName VARCHAR(100), IN ElementType CHAR(1), IN Seq INT)
BEGIN
    IF ElementId IS NULL OR ElementId = 0 THEN
        INSERT INTO ElementMaster (ElementName, ElementType, Seq) VALUES (ElementName, ElementType, Seq);
    ELSE
        UPDATE ElementMaster e SET e.ElementName = ElementName, e.Seq = Seq WHERE e.ElementId = ElementId AND e.ElementType = ElementType;
    END IF;
END //

DROP PROCEDURE IF EXISTS UpdateElementSeq //
CREATE PROCEDURE UpdateElementSeq(IN ElementId BIGINT, IN ElementType CHAR(1), IN Seq INT)
BEGIN
    UPDATE ElementMaster e SET e.Seq = Seq WHERE e.ElementId = ElementId AND e.ElementType = ElementType;
END //

DROP PROCEDURE IF EXISTS CheckHTCycleNameAlreadyExists //
CREATE PROCEDURE CheckHTCycleNameAlreadyExists(IN HTCycleId BIGINT, IN HTCycleName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT h.HTCycleId, h.HTCycleName FROM HTCycleMaster h WHERE h.EntityId = EntityId AND h.HTCycleName = HTCycleName AND h.HTCycleId <> HTCycleId;
END //

DROP PROCEDURE IF EXISTS SaveHTCycleDetails //
CREATE PROCEDURE SaveHTCycleDetails(IN HTCycleId BIGINT, IN HTCycleName VARCHAR(200), IN Temperature DECIMAL(18,2), IN SoakingTime DECIMAL(18,2), IN EntityId INT, IN UserId INT)
BEGIN
    INSERT INTO HTCycleMaster (HTCycleName, Temperature, SoakingTime, EntityId, CreatedBy) VALUES (HTCycleName, Temperature, SoakingTime, EntityId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateHTCycleDetails //
CREATE PROCEDURE UpdateHTCycleDetails(IN HTCycleId BIGINT, IN HTCycleName VARCHAR(200), IN Temperature DECIMAL(18,2), IN SoakingTime DECIMAL(18,2), IN EntityId INT, IN UserId INT)
BEGIN
    UPDATE HTCycleMaster h SET h.HTCycleName = HTCycleName, h.Temperature = Temperature, h.SoakingTime = SoakingTime WHERE h.HTCycleId = HTCycleId;
END //

DROP PROCEDURE IF EXISTS CheckHTIsMappedWtMetal //
CREATE PROCEDURE CheckHTIsMappedWtMetal(IN HTCycleId BIGINT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.HTCycleId = HTCycleId;
END //

DROP PROCEDURE IF EXISTS DeleteHTCycleDetail //
CREATE PROCEDURE DeleteHTCycleDetail(IN HTCycleId BIGINT)
BEGIN
    DELETE h FROM HTCycleMaster h WHERE h.HTCycleId = HTCycleId;
END //

DELIMITER ;
