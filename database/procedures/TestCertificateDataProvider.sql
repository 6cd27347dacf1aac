DELIMITER //

DROP PROCEDURE IF EXISTS Fetch_TCDispatchDetails //
CREATE PROCEDURE Fetch_TCDispatchDetails(IN DispatchID INT)
BEGIN
    SELECT t.DispatchTransId, t.DispatchID, t.CastingId, cm.CastingName, cm.CastingCode, cm.MetalId, m.MetalName, t.HeatNo, t.Qty
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE t.DispatchID = DispatchID ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS FetchInvoiceNo_ForTC //
CREATE PROCEDURE FetchInvoiceNo_ForTC(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo FROM DispatchMaster dm WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId) ORDER BY dm.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS FetchMetalName_ForTC //
CREATE PROCEDURE FetchMetalName_ForTC(IN DispatchID INT)
BEGIN
    SELECT DISTINCT cm.MetalId, m.MetalName
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE t.DispatchID = DispatchID AND cm.MetalId IS NOT NULL ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS Fetch_TemplateDetails //
CREATE PROCEDURE Fetch_TemplateDetails(IN EntityId INT,
    IN MetalId INT)
BEGIN
    SELECT tp.TemplateId, tp.TemplateName, tp.MetalId, tp.TemplateText FROM TCTemplate tp WHERE tp.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(tp.MetalId, 0) IN (0, MetalId)) ORDER BY tp.TemplateName;
END //

DROP PROCEDURE IF EXISTS Fetch_dispatchslipno_forTC //
CREATE PROCEDURE Fetch_dispatchslipno_forTC(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND NOT EXISTS (SELECT 1 FROM TestCertificate t WHERE t.DispatchID = dm.DispatchID AND t.IsDeleted = 0)
    ORDER BY dm.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_Grade_ForTC //
CREATE PROCEDURE Fetch_Grade_ForTC(IN DispatchID INT)
BEGIN
    SELECT cm.MetalId, m.MetalName, COUNT(*) AS ItemCount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE t.DispatchID = DispatchID AND cm.MetalId IS NOT NULL GROUP BY cm.MetalId, m.MetalName ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS Fetch_dispatchDate_forTC //
CREATE PROCEDURE Fetch_dispatchDate_forTC(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchDate FROM DispatchMaster dm WHERE dm.DispatchID = DispatchID;
END //

DROP PROCEDURE IF EXISTS FetchHeatPropertyByHeatNo //
CREATE PROCEDURE FetchHeatPropertyByHeatNo(IN HeatNo VARCHAR(50),
    IN EntityId INT)
BEGIN
    SELECT tt.HeatNo, tt.ChemReading, tt.MechReading, tt.MicroReading, t.TCNo, t.TCDate
    FROM TestCertificateTrans tt JOIN TestCertificate t ON t.TestCertificateId = tt.TestCertificateId
    WHERE tt.HeatNo = HeatNo AND t.EntityId = EntityId AND t.IsDeleted = 0 ORDER BY t.TCDate DESC, tt.TCTransId DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS Fetch_CycleName_ID //
CREATE PROCEDURE Fetch_CycleName_ID(IN EntityId INT)
BEGIN
    SELECT h.HTCycleId AS CycleId, h.HTCycleName AS CycleName, h.Temperature, h.SoakingTime FROM HTCycleMaster h WHERE h.EntityId = EntityId ORDER BY h.HTCycleName;
END //

DROP PROCEDURE IF EXISTS Fetch_ProductionDetails_ForTC //
CREATE PROCEDURE Fetch_ProductionDetails_ForTC(IN DispatchID INT,
    IN CastingId CHAR(36))
BEGIN
    SELECT t.HeatNo, MAX(s.HeatCode) AS HeatCode, MAX(s.ProductionDate) AS ProductionDate, SUM(t.Qty) AS Qty
    FROM DispatchTrans t LEFT JOIN CastingStock s ON s.CastingId = t.CastingId AND s.HeatNo = t.HeatNo AND s.Stage = 'FG'
    WHERE t.DispatchID = DispatchID AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND IFNULL(t.HeatNo, '') <> ''
    GROUP BY t.HeatNo ORDER BY t.HeatNo;
END //

DROP PROCEDURE IF EXISTS Fetch_Series_ForTC //
CREATE PROCEDURE Fetch_Series_ForTC(IN EntityId INT)
BEGIN
    SELECT s.SeriesId, s.InvoiceSeriesName AS SeriesName, s.Prefix, s.IsDefault FROM InvoiceSeriesMaster s WHERE s.EntityId = EntityId AND s.IsActive = 1 AND s.IsDeleted = 0 ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

DROP PROCEDURE IF EXISTS Fetch_TemplateDetailsFormTemplateId //
CREATE PROCEDURE Fetch_TemplateDetailsFormTemplateId(IN TemplateId INT)
BEGIN
    SELECT tp.TemplateId, tp.TemplateName, tp.MetalId, tp.TemplateText FROM TCTemplate tp WHERE tp.TemplateId = TemplateId;
END //

DROP PROCEDURE IF EXISTS Fetch_JoulesTemp_LastDetail //
CREATE PROCEDURE Fetch_JoulesTemp_LastDetail(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN CastingId CHAR(36))
BEGIN
    SELECT t.TestCertificateId, t.TCNo, t.TCDate, t.Remarks FROM TestCertificate t
    WHERE t.IsDeleted = 0 AND t.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId)
    ORDER BY t.TCDate DESC, t.TestCertificateId DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS Fetch_TC_HeatTreatment_Details //
CREATE PROCEDURE Fetch_TC_HeatTreatment_Details(IN HeatNo VARCHAR(50),
    IN CycleId INT)
BEGIN
    SELECT h.TCHeatTreatmentId, h.CycleId, c.HTCycleName AS CycleName, h.HeatNo, h.SoakTemp, h.SoakTime, h.CoolingMedia
    FROM TCHeatTreatment h LEFT JOIN HTCycleMaster c ON c.HTCycleId = h.CycleId
    WHERE h.HeatNo = HeatNo AND (IFNULL(CycleId, 0) = 0 OR h.CycleId = CycleId) ORDER BY h.TCHeatTreatmentId DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_TC_HeatTreatment_Details_EditTime //
CREATE PROCEDURE Fetch_TC_HeatTreatment_Details_EditTime(IN TestCertificateId INT)
BEGIN
    SELECT h.TCHeatTreatmentId, h.CycleId, c.HTCycleName AS CycleName, h.HeatNo, h.SoakTemp, h.SoakTime, h.CoolingMedia
    FROM TCHeatTreatment h LEFT JOIN HTCycleMaster c ON c.HTCycleId = h.CycleId
    WHERE h.TestCertificateId = TestCertificateId ORDER BY h.TCHeatTreatmentId;
END //

DROP PROCEDURE IF EXISTS FetchTCReading //
CREATE PROCEDURE FetchTCReading(IN TestCertificateId INT)
BEGIN
    SELECT tt.TCTransId, tt.HeatNo, tt.ChemReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
    SELECT tt.TCTransId, tt.HeatNo, tt.MechReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
    SELECT tt.TCTransId, tt.HeatNo, tt.MicroReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
END //

DROP PROCEDURE IF EXISTS FetchCastingWiseProperty //
CREATE PROCEDURE FetchCastingWiseProperty(IN CastingId CHAR(36),
    IN MetalId INT)
BEGIN
    SELECT e.ElementId, e.ElementName, IFNULL(cg.`MinValue`, g.`MinValue`) AS Minimum, IFNULL(cg.`MaxValue`, g.`MaxValue`) AS Maximum, cg.TCMin, cg.TCMax
    FROM ElementMaster e LEFT JOIN MetalGradeProperty g ON g.ElementId = e.ElementId AND g.MetalId = MetalId LEFT JOIN CastingGradeProperty cg ON cg.ElementId = e.ElementId AND cg.CastingId = CastingId
    WHERE e.ElementType = 'C' AND (cg.ElementId IS NOT NULL OR g.ElementId IS NOT NULL) ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, IFNULL(cg.`MinValue`, g.`MinValue`) AS Minimum, IFNULL(cg.`MaxValue`, g.`MaxValue`) AS Maximum, cg.TCMin, cg.TCMax
    FROM ElementMaster e LEFT JOIN MetalGradeProperty g ON g.ElementId = e.ElementId AND g.MetalId = MetalId LEFT JOIN CastingGradeProperty cg ON cg.ElementId = e.ElementId AND cg.CastingId = CastingId
    WHERE e.ElementType = 'M' AND (cg.ElementId IS NOT NULL OR g.ElementId IS NOT NULL) ORDER BY e.Seq, e.ElementId;
END //

DROP PROCEDURE IF EXISTS Fetch_DispatchDetails_ForTC //
CREATE PROCEDURE Fetch_DispatchDetails_ForTC(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.CustomerId, c.CustomerName FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchID;
    SELECT t.DispatchTransId, t.CastingId, cm.CastingName, cm.MetalId, m.MetalName, t.HeatNo, t.Qty
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE t.DispatchID = DispatchID ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS Save_Test_Certificate //
CREATE PROCEDURE Save_Test_Certificate(IN TestCertificateId INT,
    IN TCNo VARCHAR(50),
    IN TCDate DATETIME,
    IN DispatchID INT,
    IN CustomerId CHAR(36),
    IN CastingId CHAR(36),
    IN MetalId INT,
    IN TemplateId INT,
    IN SeriesId INT,
    IN EntityId INT,
    IN PlantId VARCHAR(50),
    IN Remarks VARCHAR(1000),
    IN UserId INT,
    IN PropertyDetails LONGTEXT)
BEGIN
    DECLARE newId INT;
    INSERT INTO TestCertificate (TCNo, TCDate, DispatchID, CustomerId, CastingId, MetalId, TemplateId, SeriesId, EntityId, PlantId, Remarks, CreatedBy)
    VALUES (TCNo, TCDate, DispatchID, CustomerId, CastingId, MetalId, TemplateId, SeriesId, EntityId, PlantId, Remarks, UserId);
    SET newId = LAST_INSERT_ID();
    INSERT INTO TestCertificateTrans (TestCertificateId, HeatNo, ChemReading, MechReading, MicroReading)
    SELECT newId, j.HeatNo, j.ChemReading, j.MechReading, j.MicroReading
    FROM JSON_TABLE(IFNULL(PropertyDetails, '[]'), '$[*]' COLUMNS (HeatNo VARCHAR(50) PATH '$.HeatNo', ChemReading VARCHAR(2000) PATH '$.ChemReading',
         MechReading VARCHAR(2000) PATH '$.MechReading', MicroReading VARCHAR(2000) PATH '$.MicroReading')) j;
    INSERT INTO EntryNumberLog (EntityId, ModuleCode, EntryNo) VALUES (EntityId, '71', IFNULL(TCNo, ''));
    SELECT newId;
END //

DROP PROCEDURE IF EXISTS Update_Test_Certificate //
CREATE PROCEDURE Update_Test_Certificate(IN TestCertificateId INT,
    IN TCNo VARCHAR(50),
    IN TCDate DATETIME,
    IN DispatchID INT,
    IN CustomerId CHAR(36),
    IN CastingId CHAR(36),
    IN MetalId INT,
    IN TemplateId INT,
    IN SeriesId INT,
    IN EntityId INT,
    IN PlantId VARCHAR(50),
    IN Remarks VARCHAR(1000),
    IN UserId INT,
    IN PropertyDetails LONGTEXT)
BEGIN
    DECLARE newId INT DEFAULT TestCertificateId;
    UPDATE TestCertificate t SET t.TCNo = TCNo, t.TCDate = TCDate, t.DispatchID = DispatchID, t.CustomerId = CustomerId, t.CastingId = CastingId, t.MetalId = MetalId,
           t.TemplateId = TemplateId, t.SeriesId = SeriesId, t.PlantId = PlantId, t.Remarks = Remarks
    WHERE t.TestCertificateId = TestCertificateId AND t.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        DELETE tt FROM TestCertificateTrans tt WHERE tt.TestCertificateId = newId;
        INSERT INTO TestCertificateTrans (TestCertificateId, HeatNo, ChemReading, MechReading, MicroReading)
        SELECT newId, j.HeatNo, j.ChemReading, j.MechReading, j.MicroReading
        FROM JSON_TABLE(IFNULL(PropertyDetails, '[]'), '$[*]' COLUMNS (HeatNo VARCHAR(50) PATH '$.HeatNo', ChemReading VARCHAR(2000) PATH '$.ChemReading',
             MechReading VARCHAR(2000) PATH '$.MechReading', MicroReading VARCHAR(2000) PATH '$.MicroReading')) j;
    END IF;
END //

DROP PROCEDURE IF EXISTS Delete_TCPropertyDetails //
CREATE PROCEDURE Delete_TCPropertyDetails(IN TestCertificateId INT,
    IN HeatNo VARCHAR(50))
BEGIN
    DELETE tt FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId AND (IFNULL(HeatNo, '') = '' OR tt.HeatNo = HeatNo);
END //

DELIMITER ;
