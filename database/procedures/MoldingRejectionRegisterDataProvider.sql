DELIMITER //

DROP PROCEDURE IF EXISTS MoldingRejectionGetCastingName //
CREATE PROCEDURE MoldingRejectionGetCastingName(IN EntityId INT)
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingName
    FROM MoldingEntryTrans mt JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId AND m.IsDeleted = 0
    JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetCastingCode //
CREATE PROCEDURE MoldingRejectionGetCastingCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingCode
    FROM MoldingEntryTrans mt JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId AND m.IsDeleted = 0
    JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId ORDER BY cm.CastingCode;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetPatternCode //
CREATE PROCEDURE MoldingRejectionGetPatternCode(IN EntityId INT, IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode
    FROM MoldingEntryTrans mt JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId AND m.IsDeleted = 0
    JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    WHERE m.EntityId = EntityId AND (CastingId IS NULL OR mt.CastingId = CastingId) ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetSandType //
CREATE PROCEDURE MoldingRejectionGetSandType()
BEGIN
    SELECT st.SandTypeId, st.SandTypeName FROM SandTypeMaster st WHERE st.IsDeleted = 0 ORDER BY st.SandTypeName;
END //

-- Molding entries that rejected molds, one row per pattern line.
DROP PROCEDURE IF EXISTS MoldingRejectionGetDetails //
CREATE PROCEDURE MoldingRejectionGetDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.MoldingEntryId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, pm.PatternCode, cm.CastingName, cm.CastingCode,
        st.SandTypeName, m.MoldQty, m.OkQty, m.RejectedQty, r.ReasonName, mt.HeatCode
    FROM MoldingEntryMaster m
    JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = m.SandTypeId
    LEFT JOIN ReasonMaster r ON r.ReasonId = m.ReasonId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.RejectedQty > 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (CastingId IS NULL OR mt.CastingId = CastingId) AND (PatternId IS NULL OR mt.PatternId = PatternId)
      AND (IFNULL(SandTypeId, 0) = 0 OR m.SandTypeId = SandTypeId)
    ORDER BY m.MoldingDate DESC, m.EntryNo DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionTotalRecords //
CREATE PROCEDURE MoldingRejectionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT)
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.RejectedQty > 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (CastingId IS NULL OR mt.CastingId = CastingId) AND (PatternId IS NULL OR mt.PatternId = PatternId)
      AND (IFNULL(SandTypeId, 0) = 0 OR m.SandTypeId = SandTypeId);
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetHeatCodeDetails //
CREATE PROCEDURE MoldingRejectionGetHeatCodeDetails(IN MoldingEntryId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT mt.MoldingEntryTransId, mt.HeatCode, pm.PatternCode, cm.CastingName, mt.Qty,
        IFNULL((SELECT SUM(a.RejectedQty) FROM MoldAssembly a WHERE a.MoldingEntryId = mt.MoldingEntryId AND a.HeatCode = mt.HeatCode AND a.IsDeleted = 0), 0) AS RejectedQty
    FROM MoldingEntryTrans mt
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE mt.MoldingEntryId = MoldingEntryId AND (IFNULL(HeatCode, '') = '' OR mt.HeatCode = HeatCode)
    ORDER BY mt.SrNo;
END //

-- Molding entries with what their mold assembly assembled and rejected.
DROP PROCEDURE IF EXISTS MoldingRejectionGetAssemblyDetail //
CREATE PROCEDURE MoldingRejectionGetAssemblyDetail(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.MoldingEntryId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, mt.HeatCode, pm.PatternCode, cm.CastingName, m.MoldQty,
        IFNULL(SUM(a.AssembledQty), 0) AS AssembledQty, IFNULL(SUM(a.RejectedQty), 0) AS RejectedQty
    FROM MoldingEntryMaster m
    JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    LEFT JOIN MoldAssembly a ON a.MoldingEntryId = m.MoldingEntryId AND a.HeatCode = mt.HeatCode AND a.IsDeleted = 0
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (CastingId IS NULL OR mt.CastingId = CastingId) AND (PatternId IS NULL OR mt.PatternId = PatternId)
      AND (IFNULL(SandTypeId, 0) = 0 OR m.SandTypeId = SandTypeId)
    GROUP BY m.MoldingEntryId, m.EntryNo, m.MoldingDate, mt.HeatCode, pm.PatternCode, cm.CastingName, m.MoldQty
    ORDER BY m.MoldingDate DESC, m.EntryNo DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetAssemblyDetailForPopup //
CREATE PROCEDURE MoldingRejectionGetAssemblyDetailForPopup(IN MoldingEntryId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT a.AssemblyId, a.HeatCode, a.Cavity, a.AssembledQty, a.RejectedQty, a.ReasonId, r.ReasonName, a.Remarks
    FROM MoldAssembly a LEFT JOIN ReasonMaster r ON r.ReasonId = a.ReasonId
    WHERE a.MoldingEntryId = MoldingEntryId AND a.IsDeleted = 0 AND (IFNULL(HeatCode, '') = '' OR a.HeatCode = HeatCode)
    ORDER BY a.Cavity, a.AssemblyId;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionInsertAssemblyDetail //
CREATE PROCEDURE MoldingRejectionInsertAssemblyDetail(IN MoldingEntryId CHAR(36), IN HeatCode VARCHAR(100), IN Cavity INT, IN AssembledQty INT,
    IN RejectedQty INT, IN ReasonId BIGINT, IN Remarks VARCHAR(500), IN EntityId INT, IN PlantId VARCHAR(500), IN UserId INT)
BEGIN
    INSERT INTO MoldAssembly (MoldingEntryId, HeatCode, Cavity, AssembledQty, RejectedQty, ReasonId, Remarks, EntityId, PlantId, CreatedBy)
    VALUES (MoldingEntryId, HeatCode, Cavity, AssembledQty, RejectedQty, NULLIF(ReasonId, 0), Remarks, EntityId, NULLIF(PlantId, ''), UserId);
END //

-- One row per stored cavity (assembly) record.
DROP PROCEDURE IF EXISTS MoldingRejectionGetCavityDetails //
CREATE PROCEDURE MoldingRejectionGetCavityDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT a.AssemblyId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, a.HeatCode, a.Cavity, a.AssembledQty, a.RejectedQty,
        r.ReasonName, a.Remarks
    FROM MoldAssembly a
    JOIN MoldingEntryMaster m ON m.MoldingEntryId = a.MoldingEntryId
    LEFT JOIN ReasonMaster r ON r.ReasonId = a.ReasonId
    WHERE a.EntityId = EntityId AND a.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(a.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (IFNULL(SandTypeId, 0) = 0 OR m.SandTypeId = SandTypeId)
      AND (CastingId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = a.MoldingEntryId AND mt.CastingId = CastingId))
      AND (PatternId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = a.MoldingEntryId AND mt.PatternId = PatternId))
    ORDER BY m.MoldingDate DESC, a.AssemblyId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionTotalCavityDetails //
CREATE PROCEDURE MoldingRejectionTotalCavityDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT)
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM MoldAssembly a JOIN MoldingEntryMaster m ON m.MoldingEntryId = a.MoldingEntryId
    WHERE a.EntityId = EntityId AND a.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(a.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (IFNULL(SandTypeId, 0) = 0 OR m.SandTypeId = SandTypeId)
      AND (CastingId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = a.MoldingEntryId AND mt.CastingId = CastingId))
      AND (PatternId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = a.MoldingEntryId AND mt.PatternId = PatternId));
END //

DROP PROCEDURE IF EXISTS MoldingRejectionDeleteCavityDetails //
CREATE PROCEDURE MoldingRejectionDeleteCavityDetails(IN AssemblyId BIGINT, IN UserId INT)
BEGIN
    UPDATE MoldAssembly a SET a.IsDeleted = 1, a.ModifiedBy = UserId WHERE a.AssemblyId = AssemblyId AND a.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS MoldingRejectionGetCavityDetailsDownload //
CREATE PROCEDURE MoldingRejectionGetCavityDetailsDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN CastingId CHAR(36), IN PatternId CHAR(36), IN SandTypeId INT)
BEGIN
    CALL MoldingRejectionGetCavityDetails(EntityId, PlantId, FromDate, ToDate, CastingId, PatternId, SandTypeId, 0, 0);
END //

DELIMITER ;
