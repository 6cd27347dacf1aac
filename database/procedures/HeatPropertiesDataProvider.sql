-- The heat properties entry. Image types: 2 heat properties, 4 mechanical report, 5 chemical report.
DELIMITER //

DROP PROCEDURE IF EXISTS FetchProductionDetailsByBatchID //
CREATE PROCEDURE FetchProductionDetailsByBatchID(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, b.MetalId, b.MetalName, b.ChargeName, b.Furnace, b.Shift,
        cm.CastingName, cm.CastingCode, c.CastingId, c.ProdQnty, c.HeatCode
    FROM ProductionBatch b LEFT JOIN ProductionCasting c ON c.BatchId = b.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE b.BatchId = BatchId ORDER BY c.ProductionCastingId;
END //

DROP PROCEDURE IF EXISTS FetchHeatRecord //
CREATE PROCEDURE FetchHeatRecord(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.MetalId, b.ChargeName, b.ChemFirstReading, b.ChemSecondReading, b.ChemThirdReading,
        b.MechanicalReading, b.MicroStructureReading, b.IsOK, b.Remarks
    FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

DROP PROCEDURE IF EXISTS GetHeatCodeHeatPropertiesEntryRegister //
CREATE PROCEDURE GetHeatCodeHeatPropertiesEntryRegister(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN DateFrom DATETIME, IN DateTo DATETIME)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (PlantId = 0 OR b.PlantId = PlantId)
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
    ORDER BY b.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS FetchCastingCodeBatchNo //
CREATE PROCEDURE FetchCastingCodeBatchNo(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT DISTINCT c.CastingId, cm.CastingCode, cm.CastingName, b.BatchNo
    FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId ORDER BY cm.CastingCode;
END //

-- The average melting minutes of the heats of the heat's metal.
DROP PROCEDURE IF EXISTS FetchAvgHeatTime //
CREATE PROCEDURE FetchAvgHeatTime(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT IFNULL(ROUND(AVG(CAST(o.TimeDuration AS DECIMAL(18,2))), 2), 0) AS AvgHeatTime,
        IFNULL(MIN(CAST(o.TimeDuration AS DECIMAL(18,2))), 0) AS MinHeattime, IFNULL(MAX(CAST(o.TimeDuration AS DECIMAL(18,2))), 0) AS MaxHeattime
    FROM ProductionBatch b JOIN ProductionBatch o ON o.MetalId = b.MetalId AND o.EntityId = b.EntityId AND o.IsDeleted = 0 AND IFNULL(o.TimeDuration, '') <> ''
    WHERE b.BatchId = BatchId;
END //

DROP PROCEDURE IF EXISTS FetchGradeFromBatchID //
CREATE PROCEDURE FetchGradeFromBatchID(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.MetalId, IFNULL(m.MetalName, b.MetalName) AS GradeName
    FROM ProductionBatch b LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.BatchId = BatchId;
END //

-- The charge's items with their ratio, as "ratio x item" terms of the charge equation.
DROP PROCEDURE IF EXISTS FetchChargeEquationWithEquation //
CREATE PROCEDURE FetchChargeEquationWithEquation(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN ChargeName VARCHAR(200))
BEGIN
    SELECT m.ChargeId, m.ChargeName, d.PurchaseItemId, i.ItemName, d.Type, d.Ratio, CONCAT(d.Ratio, ' x ', IFNULL(i.ItemName, d.PurchaseItemId)) AS Equation
    FROM ChargeMaster m JOIN ChargeDetail d ON d.ChargeId = m.ChargeId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = d.PurchaseItemId
    WHERE m.ChargeName = IFNULL(NULLIF(ChargeName, ''), (SELECT b.ChargeName FROM ProductionBatch b WHERE b.BatchId = BatchId))
      AND (EntityId = 0 OR m.EntityId = EntityId)
    ORDER BY d.ChargeDetailId;
END //

-- Saves the heat's readings; images arrive as JSON rows (Photo, SrNo). Returns the heat's row count.
DROP PROCEDURE IF EXISTS UpdateProductionDetailsByBatchID //
CREATE PROCEDURE UpdateProductionDetailsByBatchID(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN ChemFirstReading VARCHAR(2000),
    IN ChemSecondReading VARCHAR(2000), IN ChemThirdReading VARCHAR(2000), IN MechanicalReading VARCHAR(2000), IN MicroStructureReading VARCHAR(2000),
    IN Remark VARCHAR(1000), IN IsOK TINYINT(1), IN UploadImages LONGTEXT, IN DeleteImages LONGTEXT, IN UploadImagesMechanical LONGTEXT,
    IN DeleteImagesMechanical LONGTEXT, IN UploadImagesChemical LONGTEXT, IN DeleteImagesChemical LONGTEXT)
BEGIN
    DELETE i FROM BatchImage i JOIN JSON_TABLE(IFNULL(DeleteImages, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo')) j ON j.Photo = i.Photo
    WHERE i.BatchId = BatchId AND i.ImageType = 2;
    DELETE i FROM BatchImage i JOIN JSON_TABLE(IFNULL(DeleteImagesMechanical, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo')) j ON j.Photo = i.Photo
    WHERE i.BatchId = BatchId AND i.ImageType = 4;
    DELETE i FROM BatchImage i JOIN JSON_TABLE(IFNULL(DeleteImagesChemical, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo')) j ON j.Photo = i.Photo
    WHERE i.BatchId = BatchId AND i.ImageType = 5;
    INSERT INTO BatchImage (BatchId, ImageType, Photo, SrNo)
    SELECT BatchId, 2, j.Photo, IFNULL(j.SrNo, 0) FROM JSON_TABLE(IFNULL(UploadImages, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', SrNo INT PATH '$.SrNo')) j WHERE IFNULL(j.Photo, '') <> ''
    UNION ALL
    SELECT BatchId, 4, j.Photo, IFNULL(j.SrNo, 0) FROM JSON_TABLE(IFNULL(UploadImagesMechanical, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', SrNo INT PATH '$.SrNo')) j WHERE IFNULL(j.Photo, '') <> ''
    UNION ALL
    SELECT BatchId, 5, j.Photo, IFNULL(j.SrNo, 0) FROM JSON_TABLE(IFNULL(UploadImagesChemical, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', SrNo INT PATH '$.SrNo')) j WHERE IFNULL(j.Photo, '') <> '';
    UPDATE ProductionBatch b SET b.ChemFirstReading = ChemFirstReading, b.ChemSecondReading = ChemSecondReading, b.ChemThirdReading = ChemThirdReading,
        b.MechanicalReading = MechanicalReading, b.MicroStructureReading = MicroStructureReading, b.Remarks = Remark, b.IsOK = IsOK, b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId;
END //

-- The micro-structure limits of the heat's metal with the heat's reading.
DROP PROCEDURE IF EXISTS FetchMicroStructureElementDetails //
CREATE PROCEDURE FetchMicroStructureElementDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN MetalId BIGINT)
BEGIN
    SELECT l.*, b.MicroStructureReading
    FROM ProductionBatch b JOIN MicroStructureLimit l ON l.MetalId = IF(MetalId > 0, MetalId, b.MetalId) AND l.CastingId IS NULL
    WHERE b.BatchId = BatchId;
END //

-- The metal's limits, or the casting's own when IsCasting.
DROP PROCEDURE IF EXISTS GetMinMaxpropertyOfMicrostructure //
CREATE PROCEDURE GetMinMaxpropertyOfMicrostructure(IN MetalId BIGINT, IN CastingId CHAR(36), IN IsCasting TINYINT(1))
BEGIN
    SELECT l.* FROM MicroStructureLimit l
    WHERE l.MetalId = MetalId AND ((IsCasting = 1 AND l.CastingId = CastingId) OR (IFNULL(IsCasting, 0) = 0 AND l.CastingId IS NULL));
END //

DROP PROCEDURE IF EXISTS FetchSpectroDetails //
CREATE PROCEDURE FetchSpectroDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT s.SpectroId AS spectroId, s.SampleDate AS Date, s.SampleNo, s.Data AS data
    FROM SpectroResult s WHERE s.BatchId = BatchId AND s.ElementType = 'Chemical' ORDER BY s.SampleDate, s.SpectroId;
END //

DROP PROCEDURE IF EXISTS FetchSpectroMechanicalDetails //
CREATE PROCEDURE FetchSpectroMechanicalDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT s.SpectroId AS spectroId, s.SampleDate AS Date, s.SampleNo, s.Data AS data
    FROM SpectroResult s WHERE s.BatchId = BatchId AND s.ElementType = 'Physical' ORDER BY s.SampleDate, s.SpectroId;
END //

-- The chemical results ("elementId:value;...") and the chemical elements, for the service to pivot.
DROP PROCEDURE IF EXISTS FetchSpectroDetailsFormatted //
CREATE PROCEDURE FetchSpectroDetailsFormatted(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT s.SpectroId AS spectroId, s.SampleDate AS Date, s.SampleNo, s.Data AS data
    FROM SpectroResult s WHERE s.BatchId = BatchId AND s.ElementType = 'Chemical' ORDER BY s.SampleDate, s.SpectroId;
    SELECT e.ElementId, e.ElementName FROM SpectroElement e WHERE e.ElementType = 'Chemical' ORDER BY e.DisplayOrder, e.ElementName;
END //

DROP PROCEDURE IF EXISTS FetchSpectroMechanicalDetailsFormatted //
CREATE PROCEDURE FetchSpectroMechanicalDetailsFormatted(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT s.SpectroId AS spectroId, s.SampleDate AS Date, s.SampleNo, s.Data AS data
    FROM SpectroResult s WHERE s.BatchId = BatchId AND s.ElementType = 'Physical' ORDER BY s.SampleDate, s.SpectroId;
    SELECT e.ElementId, e.ElementName FROM SpectroElement e WHERE e.ElementType = 'Physical' ORDER BY e.DisplayOrder, e.ElementName;
END //

DELIMITER ;
