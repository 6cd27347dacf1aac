DELIMITER //

DROP PROCEDURE IF EXISTS FetchMetalNameFromMetalType //
CREATE PROCEDURE FetchMetalNameFromMetalType(IN MetalType VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (MetalType IS NULL OR MetalType = '' OR m.MetalType = MetalType)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchComponent //
CREATE PROCEDURE FetchComponent(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingId AS PartId, c.CastingCode, c.CastingName, c.NetWeight FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.CastingId <> CastingId
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS IsValidCastingCode //
CREATE PROCEDURE IsValidCastingCode(IN CastingCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM CastingMaster c WHERE c.EntityId = EntityId AND c.CastingCode = CastingCode;
END //

DROP PROCEDURE IF EXISTS IsValidCastingCodeForUpdate //
CREATE PROCEDURE IsValidCastingCodeForUpdate(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM CastingMaster c WHERE c.EntityId = EntityId AND c.CastingCode = CastingCode AND c.CastingId <> CastingId;
END //

DROP PROCEDURE IF EXISTS InsertCastingMaster //
CREATE PROCEDURE InsertCastingMaster(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN MetalId BIGINT,
    IN CustomerId CHAR(36), IN DrawingNo VARCHAR(100), IN GrossWeight DECIMAL(18,3), IN NetWeight DECIMAL(18,3), IN Specification VARCHAR(500),
    IN EntityId INT, IN UserId INT, IN PlantId INT)
BEGIN
    INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, MetalId, CustomerId, DrawingNo, GrossWeight, NetWeight, Specification, EntityId, PlantId, CreatedBy)
    VALUES (IF(CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000', UUID(), CastingId), CastingCode, CastingName, MetalId,
        CustomerId, DrawingNo, GrossWeight, NetWeight, Specification, EntityId, PlantId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateCastingMaster //
CREATE PROCEDURE UpdateCastingMaster(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN MetalId BIGINT,
    IN CustomerId CHAR(36), IN DrawingNo VARCHAR(100), IN GrossWeight DECIMAL(18,3), IN NetWeight DECIMAL(18,3), IN Specification VARCHAR(500),
    IN EntityId INT, IN UserId INT)
BEGIN
    UPDATE CastingMaster c SET c.CastingCode = CastingCode, c.CastingName = CastingName, c.MetalId = MetalId, c.CustomerId = CustomerId,
        c.DrawingNo = DrawingNo, c.GrossWeight = GrossWeight, c.NetWeight = NetWeight, c.Specification = Specification,
        c.UpdatedBy = UserId, c.UpdatedOn = NOW()
    WHERE c.CastingId = CastingId AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS UpdateGrossWeight //
CREATE PROCEDURE UpdateGrossWeight(IN CastingId CHAR(36), IN GrossWeight DECIMAL(18,3), IN UserId INT)
BEGIN
    UPDATE CastingMaster c SET c.GrossWeight = GrossWeight, c.UpdatedBy = UserId, c.UpdatedOn = NOW() WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS FetchComponentCode //
CREATE PROCEDURE FetchComponentCode(IN SearchText VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.CastingId AS PartId, c.CastingCode FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (SearchText IS NULL OR c.CastingCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FetchComponentDetails //
CREATE PROCEDURE FetchComponentDetails(IN CastingId CHAR(36))
BEGIN
    SELECT cc.ComponentId, cc.CastingId, cc.PartId, p.CastingCode AS PartCode, p.CastingName AS PartName, cc.Quantity, p.NetWeight
    FROM CastingComponent cc JOIN CastingMaster p ON p.CastingId = cc.PartId
    WHERE cc.CastingId = CastingId ORDER BY p.CastingCode;
END //

DROP PROCEDURE IF EXISTS InsertComponentDetails //
CREATE PROCEDURE InsertComponentDetails(IN ComponentId CHAR(36), IN CastingId CHAR(36), IN PartId CHAR(36), IN Quantity DECIMAL(18,3), IN UserId INT)
BEGIN
    INSERT INTO CastingComponent (ComponentId, CastingId, PartId, Quantity, CreatedBy)
    VALUES (IF(ComponentId IS NULL OR ComponentId = '00000000-0000-0000-0000-000000000000', UUID(), ComponentId), CastingId, PartId, Quantity, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateComponentDetails //
CREATE PROCEDURE UpdateComponentDetails(IN ComponentId CHAR(36), IN CastingId CHAR(36), IN PartId CHAR(36), IN Quantity DECIMAL(18,3), IN UserId INT)
BEGIN
    UPDATE CastingComponent cc SET cc.PartId = PartId, cc.Quantity = Quantity WHERE cc.ComponentId = ComponentId AND cc.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS DeleteComponentDetails //
CREATE PROCEDURE DeleteComponentDetails(IN ComponentId CHAR(36))
BEGIN
    DELETE cc FROM CastingComponent cc WHERE cc.ComponentId = ComponentId;
END //

DROP PROCEDURE IF EXISTS GetCastingDetails //
CREATE PROCEDURE GetCastingDetails(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.DrawingNo,
        c.GrossWeight, c.NetWeight, c.Specification, c.IsDeleted
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    WHERE c.EntityId = EntityId AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingMetalGrades //
CREATE PROCEDURE GetCastingMetalGrades(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName, m.MetalType FROM MetalMaster m WHERE m.EntityId = EntityId AND m.IsDeleted = 0 ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetCastingProcess //
CREATE PROCEDURE GetCastingProcess(IN EntityId INT)
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence FROM ProcessMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ParentProcessId IS NULL ORDER BY p.Sequence, p.ProcessName;
END //

DROP PROCEDURE IF EXISTS GetCastingSpecification //
CREATE PROCEDURE GetCastingSpecification(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.Specification FROM CastingMaster c WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS GetPartDetail //
CREATE PROCEDURE GetPartDetail(IN PartId CHAR(36))
BEGIN
    SELECT c.CastingId AS PartId, c.CastingCode, c.CastingName, c.MetalId, c.GrossWeight, c.NetWeight, c.DrawingNo
    FROM CastingMaster c WHERE c.CastingId = PartId;
END //

DROP PROCEDURE IF EXISTS GetFetchImageFiles //
CREATE PROCEDURE GetFetchImageFiles(IN CastingId CHAR(36))
BEGIN
    SELECT i.ImageId, i.CastingId, i.FileName, i.FilePath FROM CastingImage i WHERE i.CastingId = CastingId ORDER BY i.ImageId;
END //

DROP PROCEDURE IF EXISTS GetProcessAndRouteCard //
CREATE PROCEDURE GetProcessAndRouteCard(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence, p.IsInspection FROM ProcessMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ParentProcessId IS NULL ORDER BY p.Sequence;
    SELECT r.CastingId, r.ProcessId, p.ProcessName, r.Sequence FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId ORDER BY r.Sequence;
    SELECT s.ProcessId AS SubProcessId, s.ProcessName AS SubProcessName, s.ParentProcessId AS ProcessId FROM ProcessMaster s
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 AND s.ParentProcessId IS NOT NULL ORDER BY s.Sequence;
    SELECT pp.ParameterId, pp.ProcessId, pp.ParameterName FROM ProcessParameter pp
    JOIN ProcessMaster p ON p.ProcessId = pp.ProcessId WHERE p.EntityId = EntityId ORDER BY pp.ParameterId;
END //

DROP PROCEDURE IF EXISTS GetCastingDrawingNo //
CREATE PROCEDURE GetCastingDrawingNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.DrawingNo FROM CastingMaster c WHERE c.EntityId = EntityId AND c.DrawingNo IS NOT NULL AND c.DrawingNo <> '' ORDER BY c.DrawingNo;
END //

DROP PROCEDURE IF EXISTS GetCustomerPatternMapping //
CREATE PROCEDURE GetCustomerPatternMapping(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT cpm.CustomerId, cu.CustomerName, cpm.PatternId, pm.PatternCode
    FROM CustomerPatternMapping cpm JOIN PatternMaster pm ON pm.PatternId = cpm.PatternId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cpm.CustomerId
    WHERE cpm.EntityId = EntityId AND pm.CastingId = CastingId ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS Fetch_Code_Name_With_Filters //
CREATE PROCEDURE Fetch_Code_Name_With_Filters(IN SearchText VARCHAR(200), IN CustomerId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (SearchText IS NULL OR c.CastingCode LIKE CONCAT('%', SearchText, '%') OR c.CastingName LIKE CONCAT('%', SearchText, '%'))
      AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS Fetch_Customer_Name_With_Filters //
CREATE PROCEDURE Fetch_Customer_Name_With_Filters(IN EntityId INT, IN SearchText VARCHAR(200))
BEGIN
    SELECT c.CustomerId, c.CustomerName FROM CustomerMaster c WHERE c.EntityId = EntityId AND c.CustomerFlag = 'C' AND c.IsActive = 1
      AND (IFNULL(SearchText, '') = '' OR c.CustomerName LIKE CONCAT('%', SearchText, '%')) ORDER BY c.CustomerName;
END //

DELIMITER ;
