DELIMITER //

DROP PROCEDURE IF EXISTS PatternRegister_GetFilterdDetailsAll //
CREATE PROCEDURE PatternRegister_GetFilterdDetailsAll(IN PatternId CHAR(36), IN PatternCode VARCHAR(100), IN CastingId CHAR(36), IN CustomerId CHAR(36),
    IN DrawingNo VARCHAR(100), IN IfActive INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT pm.PatternId, pm.PatternCode, pm.CastingId, c.CastingCode, c.CastingName, c.DrawingNo, pm.DieCode, pm.MatchPlateSize, pm.StoreLocation,
        pm.CavityCount, pm.IsCoreBox, pm.IsActive
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId) AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pm.PlantId, PlantId))
      AND (PatternCode IS NULL OR PatternCode = '' OR pm.PatternCode LIKE CONCAT('%', PatternCode, '%'))
      AND (DrawingNo IS NULL OR DrawingNo = '' OR c.DrawingNo = DrawingNo) AND (IfActive = 0 OR pm.IsActive = 1)
      AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CustomerPatternMapping cpm WHERE cpm.PatternId = pm.PatternId AND cpm.CustomerId = CustomerId))
    ORDER BY pm.PatternCode LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS PatternRegister_GetTotalRecords //
CREATE PROCEDURE PatternRegister_GetTotalRecords(IN PatternId CHAR(36), IN PatternCode VARCHAR(100), IN CastingId CHAR(36), IN CustomerId CHAR(36),
    IN DrawingNo VARCHAR(100), IN IfActive INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId) AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pm.PlantId, PlantId))
      AND (PatternCode IS NULL OR PatternCode = '' OR pm.PatternCode LIKE CONCAT('%', PatternCode, '%'))
      AND (DrawingNo IS NULL OR DrawingNo = '' OR c.DrawingNo = DrawingNo) AND (IfActive = 0 OR pm.IsActive = 1)
      AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CustomerPatternMapping cpm WHERE cpm.PatternId = pm.PatternId AND cpm.CustomerId = CustomerId));
END //

DROP PROCEDURE IF EXISTS PatternRegister_GetCustomerName //
CREATE PROCEDURE PatternRegister_GetCustomerName(IN EntityId INT)
BEGIN
    SELECT DISTINCT cu.CustomerId, cu.CustomerName FROM CustomerPatternMapping cpm JOIN CustomerMaster cu ON cu.CustomerId = cpm.CustomerId
    WHERE cpm.EntityId = EntityId ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCastingNameForPatternDieRegister //
CREATE PROCEDURE GetCastingNameForPatternDieRegister(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingName FROM PatternMaster pm JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE pm.EntityId = EntityId ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetCastingCodeForPatternDieRegister //
CREATE PROCEDURE GetCastingCodeForPatternDieRegister(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingCode FROM PatternMaster pm JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE pm.EntityId = EntityId ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetPatternMatchPlateSize //
CREATE PROCEDURE GetPatternMatchPlateSize(IN EntityId INT)
BEGIN
    SELECT DISTINCT pm.MatchPlateSize FROM PatternMaster pm WHERE pm.EntityId = EntityId AND pm.MatchPlateSize IS NOT NULL AND pm.MatchPlateSize <> '' ORDER BY pm.MatchPlateSize;
END //

DROP PROCEDURE IF EXISTS GetPatternStoreLocation //
CREATE PROCEDURE GetPatternStoreLocation(IN EntityId INT)
BEGIN
    SELECT DISTINCT pm.StoreLocation FROM PatternMaster pm WHERE pm.EntityId = EntityId AND pm.StoreLocation IS NOT NULL AND pm.StoreLocation <> '' ORDER BY pm.StoreLocation;
END //

DROP PROCEDURE IF EXISTS PatternRegister_GetStore //
CREATE PROCEDURE PatternRegister_GetStore(IN EntityId INT)
BEGIN
    SELECT s.StoreId, s.StoreName FROM StoreMaster s WHERE s.EntityId = EntityId ORDER BY s.StoreName;
END //

DROP PROCEDURE IF EXISTS PatternRegister_GetDrawingNo //
CREATE PROCEDURE PatternRegister_GetDrawingNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.DrawingNo FROM PatternMaster pm JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND c.DrawingNo IS NOT NULL AND c.DrawingNo <> '' ORDER BY c.DrawingNo;
END //

DROP PROCEDURE IF EXISTS GetCustomersFromCustomerPatternMapping //
CREATE PROCEDURE GetCustomersFromCustomerPatternMapping(IN PatternId CHAR(36))
BEGIN
    SELECT cu.CustomerId, cu.CustomerName FROM CustomerPatternMapping cpm JOIN CustomerMaster cu ON cu.CustomerId = cpm.CustomerId
    WHERE cpm.PatternId = PatternId ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS PatternMasterExcel //
CREATE PROCEDURE PatternMasterExcel(IN PatternId CHAR(36), IN PatternCode VARCHAR(100), IN CastingId CHAR(36), IN CustomerId CHAR(36),
    IN DrawingNo VARCHAR(100), IN IfActive INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT pm.PatternCode, c.CastingCode, c.CastingName, c.DrawingNo, pm.DieCode, pm.MatchPlateSize, pm.StoreLocation, pm.CavityCount,
        IF(pm.IsActive, 'Active', 'Inactive') AS Status
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId) AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pm.PlantId, PlantId))
      AND (PatternCode IS NULL OR PatternCode = '' OR pm.PatternCode LIKE CONCAT('%', PatternCode, '%'))
      AND (DrawingNo IS NULL OR DrawingNo = '' OR c.DrawingNo = DrawingNo) AND (IfActive = 0 OR pm.IsActive = 1)
      AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CustomerPatternMapping cpm WHERE cpm.PatternId = pm.PatternId AND cpm.CustomerId = CustomerId))
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternDimention //
CREATE PROCEDURE GetPatternDimention(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.Dimension FROM PatternMaster pm WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS GetMoldBoxDetail //
CREATE PROCEDURE GetMoldBoxDetail(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.MoldBoxSize, pm.CavityCount FROM PatternMaster pm WHERE pm.PatternId = PatternId;
    SELECT ml.MoldLineId, ml.MoldLine FROM PatternMaster pm JOIN MoldLineMaster ml ON ml.MoldLineId = pm.MoldLineId WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS GetPatternSpecification //
CREATE PROCEDURE GetPatternSpecification(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.Specification FROM PatternMaster pm WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS GetPatternDetails //
CREATE PROCEDURE GetPatternDetails(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, pm.CastingId, c.CastingCode, c.CastingName, c.DrawingNo, pm.DieCode, pm.MatchPlateSize, pm.StoreLocation, pm.StoreId,
        pm.MoldLineId, pm.MoldBoxSize, pm.Dimension, pm.Specification, pm.CavityCount, pm.IsCoreBox, pm.ParentPatternId, pm.PlantId, pm.IsActive
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS GetPatternCustomers //
CREATE PROCEDURE GetPatternCustomers(IN PatternId CHAR(36))
BEGIN
    SELECT cu.CustomerId, cu.CustomerCode, cu.CustomerName FROM CustomerPatternMapping cpm JOIN CustomerMaster cu ON cu.CustomerId = cpm.CustomerId
    WHERE cpm.PatternId = PatternId ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCoreBoxDetails //
CREATE PROCEDURE GetCoreBoxDetails(IN EntityId INT)
BEGIN
    SELECT cb.PatternId AS CoreBoxId, cb.PatternCode AS CoreBoxCode, cb.ParentPatternId AS PatternId, p.PatternCode
    FROM PatternMaster cb LEFT JOIN PatternMaster p ON p.PatternId = cb.ParentPatternId
    WHERE cb.EntityId = EntityId AND cb.IsCoreBox = 1 ORDER BY cb.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetFetchItemMoldDetail //
CREATE PROCEDURE GetFetchItemMoldDetail(IN PatternId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.GrossWeight, c.NetWeight, pm.CavityCount
    FROM PatternMaster pm JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE pm.PatternId = PatternId;
    SELECT ml.MoldLineId, ml.MoldLine, pm.MoldBoxSize FROM PatternMaster pm LEFT JOIN MoldLineMaster ml ON ml.MoldLineId = pm.MoldLineId WHERE pm.PatternId = PatternId;
END //

DROP PROCEDURE IF EXISTS GetFetchDimnDetail //
CREATE PROCEDURE GetFetchDimnDetail(IN PatternId CHAR(36))
BEGIN
    SELECT dd.Dimension, dd.Specified, dd.Observed, d.InspectionDate FROM PatternDimInspection d JOIN PatternDimInspectionDetail dd ON dd.DimInspId = d.DimInspId
    WHERE d.PatternId = PatternId ORDER BY d.InspectionDate DESC, dd.DetailId;
END //

DROP PROCEDURE IF EXISTS GetPatternMethodCard //
CREATE PROCEDURE GetPatternMethodCard(IN PatternId CHAR(36), IN EntityId INT, IN IfActive INT, IN UserId INT, IN PrintCustomerCode TINYINT(1))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, c.CastingCode, c.CastingName, c.DrawingNo, c.GrossWeight, c.NetWeight, m.MetalName, pm.CavityCount, pm.MoldBoxSize
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE pm.PatternId = PatternId AND pm.EntityId = EntityId AND (IfActive = 0 OR pm.IsActive = 1);
    SELECT IF(PrintCustomerCode, cu.CustomerCode, cu.CustomerName) AS Customer FROM CustomerPatternMapping cpm JOIN CustomerMaster cu ON cu.CustomerId = cpm.CustomerId
    WHERE cpm.PatternId = PatternId ORDER BY Customer;
    SELECT p.ProcessName, r.Sequence FROM PatternMaster pm JOIN CastingRouteCard r ON r.CastingId = pm.CastingId JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE pm.PatternId = PatternId ORDER BY r.Sequence;
END //

DROP PROCEDURE IF EXISTS GetMethodSpecification //
CREATE PROCEDURE GetMethodSpecification(IN PatternId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.Specification AS PatternSpecification, c.Specification AS CastingSpecification
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE pm.PatternId = PatternId;
END //

DELIMITER ;
