-- SupplierApprovalRegisterDataProvider: supplier evaluations of inwards and samples.
DELIMITER //

DROP PROCEDURE IF EXISTS SupplierApprovalGetGRNNo //
CREATE PROCEDURE SupplierApprovalGetGRNNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT g.GRNId, g.GRNNo FROM SupplierEvaluation e JOIN GRN g ON g.GRNId = e.GRNId WHERE e.IsDeleted = 0 AND e.EntityId = EntityId ORDER BY g.GRNNo;
END //

DROP PROCEDURE IF EXISTS SupplierApprovalGetOnlySampleItemNameCode //
CREATE PROCEDURE SupplierApprovalGetOnlySampleItemNameCode(IN EntityId INT)
BEGIN
    SELECT p.PurchaseItemID AS PurchaseItemId, p.ItemCode, p.ItemName FROM PurchaseItemMaster p
    WHERE p.IsDeleted = 0 AND p.IsSample = 1 AND p.EntityId = EntityId ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetEvaluationDetailsRegister //
CREATE PROCEDURE GetEvaluationDetailsRegister(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN GRNNo VARCHAR(50),
    IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT e.EvaluationId, e.EvaluationDate, g.GRNNo, e.SupplierId, c.CustomerName AS SupplierName, p.ItemCode, p.ItemName, e.IsSample, e.Result, e.Remarks,
           (SELECT ROUND(IFNULL(SUM(sc.Score * cm.Percentage) / 100, 0), 2) FROM SupplierEvaluationCriteria sc JOIN EvaluationCriteriaMaster cm ON cm.CriteriaId = sc.CriteriaId WHERE sc.EvaluationId = e.EvaluationId) AS TotalScore
    FROM SupplierEvaluation e LEFT JOIN GRN g ON g.GRNId = e.GRNId LEFT JOIN CustomerMaster c ON c.CustomerId = e.SupplierId LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = e.PurchaseItemId
    WHERE e.IsDeleted = 0 AND e.EntityId = EntityId AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR e.SupplierId = SupplierId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR e.PurchaseItemId = PurchaseItemId) AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (FromDate < '1900-01-01' OR e.EvaluationDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR e.EvaluationDate <= DATE(ToDate))
    ORDER BY e.EvaluationDate DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalEvaluationRegister //
CREATE PROCEDURE GetTotalEvaluationRegister(IN EntityId INT, IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN GRNNo VARCHAR(50), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT COUNT(*) FROM SupplierEvaluation e LEFT JOIN GRN g ON g.GRNId = e.GRNId
    WHERE e.IsDeleted = 0 AND e.EntityId = EntityId AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR e.SupplierId = SupplierId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR e.PurchaseItemId = PurchaseItemId) AND (IFNULL(GRNNo, '') = '' OR g.GRNNo = GRNNo)
      AND (FromDate < '1900-01-01' OR e.EvaluationDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR e.EvaluationDate <= DATE(ToDate));
END //

DROP PROCEDURE IF EXISTS GetSampleInspUploadedFiles //
CREATE PROCEDURE GetSampleInspUploadedFiles(IN EvaluationId CHAR(36))
BEGIN
    SELECT f.FileId, f.FileName FROM SampleInspectionFile f WHERE f.EvaluationId = EvaluationId ORDER BY f.FileId;
END //

DROP PROCEDURE IF EXISTS GetCrieteriaDetailsForSampleReports //
CREATE PROCEDURE GetCrieteriaDetailsForSampleReports(IN EvaluationId CHAR(36))
BEGIN
    SELECT cm.CriteriaId, cm.CriteriaName, cm.Percentage, sc.Score, ROUND(sc.Score * cm.Percentage / 100, 2) AS WeightedScore
    FROM SupplierEvaluationCriteria sc JOIN EvaluationCriteriaMaster cm ON cm.CriteriaId = sc.CriteriaId WHERE sc.EvaluationId = EvaluationId ORDER BY cm.CriteriaId;
END //

DROP PROCEDURE IF EXISTS SupplierApprovalGetCustomerAddress //
CREATE PROCEDURE SupplierApprovalGetCustomerAddress(IN SupplierId CHAR(36))
BEGIN
    SELECT c.CustomerId, c.CustomerName, a.Street, a.Area, a.Pincode FROM CustomerMaster c LEFT JOIN CustomerAddress a ON a.CustomerId = c.CustomerId
    WHERE c.CustomerId = SupplierId ORDER BY a.IsBilling DESC;
END //

DROP PROCEDURE IF EXISTS GetCriteriaPercentage //
CREATE PROCEDURE GetCriteriaPercentage(IN EntityId INT)
BEGIN
    SELECT cm.CriteriaId, cm.CriteriaName, cm.Percentage FROM EvaluationCriteriaMaster cm WHERE cm.EntityId = EntityId ORDER BY cm.CriteriaId;
END //

DELIMITER ;
