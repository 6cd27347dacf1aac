DELIMITER //

-- Job returns that came back rejected or short, with the job-out they were sent on (an empty casting, metal, job-out, supplier,
-- date or plant means any).
DROP PROCEDURE IF EXISTS GetJobWorkLossData //
CREATE PROCEDURE GetJobWorkLossData(IN CastingId CHAR(36), IN MetalId BIGINT, IN JOId BIGINT, IN SupplierId CHAR(36), IN DateFrom DATETIME,
    IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT v.JRID, v.JRNO, v.JRDate, v.JOID, v.JONO, v.JODate, v.SupplierID, v.CustomerName, v.ProcessName, v.CastingId, v.CastingCode,
        v.CastingName, v.MetalId, v.MetalName, v.HeatCode, v.OutwardQty, v.OkQty, v.RejectedQty, v.LossQty, v.OutwardWeight, v.InwardWeight
    FROM vwJobReturn v
    WHERE v.EntityId = EntityId AND v.RejectedQty + v.LossQty > 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId)
      AND (IFNULL(JOId, 0) = 0 OR v.JOID = JOId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.SupplierID = SupplierId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR v.JRDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR v.JRDate <= DATE(DateTo))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
    ORDER BY v.JRDate DESC, v.JRID DESC;
END //

DELIMITER ;
