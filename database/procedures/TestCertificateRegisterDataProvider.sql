DELIMITER //

DROP PROCEDURE IF EXISTS Fetch_Invoiceno_forTCRegister //
CREATE PROCEDURE Fetch_Invoiceno_forTCRegister(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT t.DispatchID, dm.DispatchSlipNo FROM TestCertificate t JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY t.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_Grade_ForTCRegister //
CREATE PROCEDURE Fetch_Grade_ForTCRegister(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT t.MetalId, m.MetalName FROM TestCertificate t JOIN MetalMaster m ON m.MetalId = t.MetalId
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchTCNo_ForTCRegister //
CREATE PROCEDURE FetchTCNo_ForTCRegister(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT t.TestCertificateId, t.TCNo FROM TestCertificate t
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY t.TestCertificateId DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_AllRecord_TCRegister //
CREATE PROCEDURE Fetch_AllRecord_TCRegister(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN TCNo VARCHAR(50),
    IN CustomerId CHAR(36),
    IN InvoiceNo INT,
    IN HeatNo VARCHAR(50),
    IN HeatCode VARCHAR(50),
    IN SeriesId INT,
    IN MetalId INT,
    IN PageNumber INT,
    IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT t.TestCertificateId, t.TCNo, t.TCDate, t.DispatchID, dm.DispatchSlipNo AS InvoiceNo, dm.DispatchDate, t.CustomerId, c.CustomerName, t.CastingId, cm.CastingName, cm.CastingCode, t.MetalId, m.MetalName, t.Remarks, (SELECT GROUP_CONCAT(tt.HeatNo ORDER BY tt.TCTransId) FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId) AS HeatNo
    FROM TestCertificate t LEFT JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CustomerMaster c ON c.CustomerId = t.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = t.MetalId
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(TCNo, '') IN ('', '0') OR t.TCNo = TCNo OR CAST(t.TestCertificateId AS CHAR) = TCNo)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CustomerId = CustomerId)
      AND (IFNULL(InvoiceNo, 0) = 0 OR t.DispatchID = InvoiceNo)
      AND (IFNULL(HeatNo, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId AND tt.HeatNo = HeatNo))
      AND (IFNULL(HeatCode, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt JOIN CastingStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId AND s.Stage = 'FG' WHERE tt.TestCertificateId = t.TestCertificateId AND s.HeatCode = HeatCode))
      AND (IFNULL(SeriesId, 0) = 0 OR t.SeriesId = SeriesId)
      AND (IFNULL(MetalId, 0) = 0 OR t.MetalId = MetalId)
    ORDER BY t.TCDate DESC, t.TestCertificateId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS Fetch_TotalRecords_TCRegister //
CREATE PROCEDURE Fetch_TotalRecords_TCRegister(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN TCNo VARCHAR(50),
    IN CustomerId CHAR(36),
    IN InvoiceNo INT,
    IN HeatNo VARCHAR(50),
    IN HeatCode VARCHAR(50),
    IN SeriesId INT,
    IN MetalId INT)
BEGIN
    SELECT COUNT(*) FROM TestCertificate t
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(TCNo, '') IN ('', '0') OR t.TCNo = TCNo OR CAST(t.TestCertificateId AS CHAR) = TCNo)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CustomerId = CustomerId)
      AND (IFNULL(InvoiceNo, 0) = 0 OR t.DispatchID = InvoiceNo)
      AND (IFNULL(HeatNo, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId AND tt.HeatNo = HeatNo))
      AND (IFNULL(HeatCode, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt JOIN CastingStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId AND s.Stage = 'FG' WHERE tt.TestCertificateId = t.TestCertificateId AND s.HeatCode = HeatCode))
      AND (IFNULL(SeriesId, 0) = 0 OR t.SeriesId = SeriesId)
      AND (IFNULL(MetalId, 0) = 0 OR t.MetalId = MetalId);
END //

DROP PROCEDURE IF EXISTS Delete_selectedTCNo //
CREATE PROCEDURE Delete_selectedTCNo(IN TestCertificateId INT)
BEGIN
    UPDATE TestCertificate t SET t.IsDeleted = 1 WHERE t.TestCertificateId = TestCertificateId AND t.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS FetchTestCertificateForExport //
CREATE PROCEDURE FetchTestCertificateForExport(IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN TCNo VARCHAR(50),
    IN CustomerId CHAR(36),
    IN InvoiceNo INT,
    IN HeatNo VARCHAR(50),
    IN HeatCode VARCHAR(50),
    IN SeriesId INT,
    IN MetalId INT)
BEGIN
    SELECT t.TestCertificateId, t.TCNo, t.TCDate, t.DispatchID, dm.DispatchSlipNo AS InvoiceNo, dm.DispatchDate, t.CustomerId, c.CustomerName, t.CastingId, cm.CastingName, cm.CastingCode, t.MetalId, m.MetalName, t.Remarks, (SELECT GROUP_CONCAT(tt.HeatNo ORDER BY tt.TCTransId) FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId) AS HeatNo
    FROM TestCertificate t LEFT JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CustomerMaster c ON c.CustomerId = t.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = t.MetalId
    WHERE t.IsDeleted = 0
      AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(TCNo, '') IN ('', '0') OR t.TCNo = TCNo OR CAST(t.TestCertificateId AS CHAR) = TCNo)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CustomerId = CustomerId)
      AND (IFNULL(InvoiceNo, 0) = 0 OR t.DispatchID = InvoiceNo)
      AND (IFNULL(HeatNo, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId AND tt.HeatNo = HeatNo))
      AND (IFNULL(HeatCode, '') = '' OR EXISTS (SELECT 1 FROM TestCertificateTrans tt JOIN CastingStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId AND s.Stage = 'FG' WHERE tt.TestCertificateId = t.TestCertificateId AND s.HeatCode = HeatCode))
      AND (IFNULL(SeriesId, 0) = 0 OR t.SeriesId = SeriesId)
      AND (IFNULL(MetalId, 0) = 0 OR t.MetalId = MetalId)
    ORDER BY t.TCDate DESC, t.TestCertificateId DESC;
END //

DROP PROCEDURE IF EXISTS FetchTestCertificateReport //
CREATE PROCEDURE FetchTestCertificateReport(IN TestCertificateId INT,
    IN DisplayOAInTc TINYINT(1))
BEGIN
    SELECT t.TestCertificateId, t.TCNo, t.TCDate, t.DispatchID, dm.DispatchSlipNo AS InvoiceNo, dm.DispatchDate, t.CustomerId, c.CustomerName, t.CastingId, cm.CastingName, cm.CastingCode, t.MetalId, m.MetalName, t.Remarks, (SELECT GROUP_CONCAT(tt.HeatNo ORDER BY tt.TCTransId) FROM TestCertificateTrans tt WHERE tt.TestCertificateId = t.TestCertificateId) AS HeatNo, c.CustomerCode, IF(IFNULL(DisplayOAInTc, 0) = 1, (SELECT GROUP_CONCAT(DISTINCT o.OaSRNo) FROM DispatchTrans d JOIN OrderMaster o ON o.OrderID = d.OrderID WHERE d.DispatchID = t.DispatchID), NULL) AS OaSRNo
    FROM TestCertificate t LEFT JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CustomerMaster c ON c.CustomerId = t.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN MetalMaster m ON m.MetalId = t.MetalId
    WHERE t.TestCertificateId = TestCertificateId AND t.IsDeleted = 0;
    SELECT tt.TCTransId, tt.HeatNo, tt.ChemReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
    SELECT tt.TCTransId, tt.HeatNo, tt.MechReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
    SELECT tt.TCTransId, tt.HeatNo, tt.MicroReading FROM TestCertificateTrans tt WHERE tt.TestCertificateId = TestCertificateId ORDER BY tt.TCTransId;
END //

DROP PROCEDURE IF EXISTS FetchElements_ForTC //
CREATE PROCEDURE FetchElements_ForTC()
BEGIN
    SELECT e.ElementId, e.ElementName FROM ElementMaster e WHERE e.ElementType = 'C' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName FROM ElementMaster e WHERE e.ElementType = 'M' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId AS MSId, e.ElementName AS MSName FROM ElementMaster e WHERE e.ElementType = 'S' ORDER BY e.Seq, e.ElementId;
END //

DROP PROCEDURE IF EXISTS FetchCastingMinMaxForTC //
CREATE PROCEDURE FetchCastingMinMaxForTC(IN CastingId CHAR(36),
    IN MetalId INT)
BEGIN
    SELECT e.ElementId, e.ElementName, cg.`MinValue` AS Minimum, cg.`MaxValue` AS Maximum, cg.TCMin, cg.TCMax
    FROM CastingGradeProperty cg JOIN ElementMaster e ON e.ElementId = cg.ElementId
    WHERE cg.CastingId = CastingId AND e.ElementType = 'C' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'C' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, cg.`MinValue` AS Minimum, cg.`MaxValue` AS Maximum, cg.TCMin, cg.TCMax
    FROM CastingGradeProperty cg JOIN ElementMaster e ON e.ElementId = cg.ElementId
    WHERE cg.CastingId = CastingId AND e.ElementType = 'M' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'M' ORDER BY e.Seq, e.ElementId;
END //

DROP PROCEDURE IF EXISTS FetchMetalMinMaxForTC //
CREATE PROCEDURE FetchMetalMinMaxForTC(IN MetalId INT)
BEGIN
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'C' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'C' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'M' ORDER BY e.Seq, e.ElementId;
    SELECT e.ElementId, e.ElementName, g.`MinValue` AS Minimum, g.`MaxValue` AS Maximum
    FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId
    WHERE g.MetalId = MetalId AND e.ElementType = 'M' ORDER BY e.Seq, e.ElementId;
END //

DROP PROCEDURE IF EXISTS FetchHeatTreatmentCycle_ForTC //
CREATE PROCEDURE FetchHeatTreatmentCycle_ForTC(IN TestCertificateId INT)
BEGIN
    SELECT DISTINCT c.HTCycleId AS CycleId, c.HTCycleName AS CycleName, c.Temperature, c.SoakingTime
    FROM TCHeatTreatment h JOIN HTCycleMaster c ON c.HTCycleId = h.CycleId WHERE h.TestCertificateId = TestCertificateId ORDER BY c.HTCycleName;
END //

DROP PROCEDURE IF EXISTS FetchCompanyByEntityId //
CREATE PROCEDURE FetchCompanyByEntityId(IN EntityId INT)
BEGIN
    SELECT co.EntityId, co.NameOfOrganization, co.Address, NULL AS City, NULL AS State, co.MobileNo AS ContactNo, co.GSTNo, co.EmailId FROM CompanyMaster co WHERE co.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS FetchCustomLabelText_ForTC //
CREATE PROCEDURE FetchCustomLabelText_ForTC(IN EntityId INT)
BEGIN
    SET @cols = (SELECT GROUP_CONCAT(DISTINCT CONCAT('MAX(IF(l.LabelKey = ', QUOTE(l.LabelKey), ', l.LabelText, NULL)) AS `', REPLACE(l.LabelKey, '`', ''), '`'))
                 FROM CustomLabel l WHERE l.EntityId IN (0, EntityId) AND l.PageName = 'Test Certificate');
    IF @cols IS NULL THEN
        SELECT NULL AS LabelKey LIMIT 0;
    ELSE
        SET @sql = CONCAT('SELECT ', @cols, ' FROM CustomLabel l WHERE l.EntityId IN (0, ?) AND l.PageName = ''Test Certificate''');
        SET @entity = EntityId;
        PREPARE stmt FROM @sql;
        EXECUTE stmt USING @entity;
        DEALLOCATE PREPARE stmt;
    END IF;
END //

DROP PROCEDURE IF EXISTS FetchMicrostructureGradeProperty //
CREATE PROCEDURE FetchMicrostructureGradeProperty(IN MetalId INT)
BEGIN
    SELECT MAX(IF(x.Pos = 1, x.`MinValue`, NULL)) AS MS_Nodularity_Min, MAX(IF(x.Pos = 1, x.`MaxValue`, NULL)) AS MS_Nodularity_Max,
           MAX(IF(x.Pos = 2, x.`MinValue`, NULL)) AS MS_Perlite_Min, MAX(IF(x.Pos = 2, x.`MaxValue`, NULL)) AS MS_Perlite_Max,
           MAX(IF(x.Pos = 3, x.`MinValue`, NULL)) AS MS_Ferrite_Min, MAX(IF(x.Pos = 3, x.`MaxValue`, NULL)) AS MS_Ferrite_Max,
           MAX(IF(x.Pos = 4, x.`MinValue`, NULL)) AS MS_Nodule_Count_Min, MAX(IF(x.Pos = 4, x.`MaxValue`, NULL)) AS MS_Nodule_Count_Max,
           MAX(IF(x.Pos = 5, x.`MinValue`, NULL)) AS MS_NodulePerMMSquare_Min, MAX(IF(x.Pos = 5, x.`MaxValue`, NULL)) AS MS_NodulePerMMSquare_Max,
           MAX(IF(x.Pos = 6, x.`MinValue`, NULL)) AS MS_M6_Min, MAX(IF(x.Pos = 6, x.`MaxValue`, NULL)) AS MS_M6_Max,
           MAX(IF(x.Pos = 7, x.`MinValue`, NULL)) AS MS_M7_Min, MAX(IF(x.Pos = 7, x.`MaxValue`, NULL)) AS MS_M7_Max,
           MAX(IF(x.Pos = 8, x.`MinValue`, NULL)) AS MS_M8_Min, MAX(IF(x.Pos = 8, x.`MaxValue`, NULL)) AS MS_M8_Max,
           MAX(IF(x.Pos = 9, x.`MinValue`, NULL)) AS MS_M9_Min, MAX(IF(x.Pos = 9, x.`MaxValue`, NULL)) AS MS_M9_Max,
           MAX(IF(x.Pos = 10, x.`MinValue`, NULL)) AS MS_M10_Min, MAX(IF(x.Pos = 10, x.`MaxValue`, NULL)) AS MS_M10_Max
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY e.Seq, e.ElementId) AS Pos, g.`MinValue`, g.`MaxValue` FROM ElementMaster e
          LEFT JOIN MetalGradeProperty g ON g.ElementId = e.ElementId AND g.MetalId = MetalId WHERE e.ElementType = 'S') x
    HAVING COUNT(*) > 0;
END //

DROP PROCEDURE IF EXISTS FetchTCMicrostructureGradeProperty //
CREATE PROCEDURE FetchTCMicrostructureGradeProperty(IN CastingId CHAR(36),
    IN MetalId INT)
BEGIN
    SELECT e.ElementId AS MSId, e.ElementName AS MSName, cg.TCMin, cg.TCMax FROM ElementMaster e
    LEFT JOIN CastingGradeProperty cg ON cg.ElementId = e.ElementId AND cg.CastingId = CastingId
    WHERE e.ElementType = 'S' ORDER BY e.Seq, e.ElementId;
END //

DROP PROCEDURE IF EXISTS FetchHeatTreatmentCycleNames //
CREATE PROCEDURE FetchHeatTreatmentCycleNames(IN TestCertificateId INT)
BEGIN
    SELECT DISTINCT c.HTCycleName AS CycleName, c.HTCycleId AS CycleId FROM TCHeatTreatment h JOIN HTCycleMaster c ON c.HTCycleId = h.CycleId WHERE h.TestCertificateId = TestCertificateId ORDER BY c.HTCycleName;
END //

DROP PROCEDURE IF EXISTS FetchHeatTreatmentCycleDetails //
CREATE PROCEDURE FetchHeatTreatmentCycleDetails(IN TestCertificateId INT,
    IN CycleId INT)
BEGIN
    SELECT h.HeatNo, h.SoakTemp, h.SoakTime, h.CoolingMedia FROM TCHeatTreatment h WHERE h.TestCertificateId = TestCertificateId AND h.CycleId = CycleId ORDER BY h.TCHeatTreatmentId;
END //

DELIMITER ;
