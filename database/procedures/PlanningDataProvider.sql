-- PlanningDataProvider (M4 part): the procurement planning register.
DELIMITER //

DROP PROCEDURE IF EXISTS GetProcurementRegisterDataList //
CREATE PROCEDURE GetProcurementRegisterDataList(IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT m.ProcurementMstID, m.ProcurementDate, m.Type, m.Rate, m.FromDate, m.ToDate, cm.CastingCode, cm.CastingName,
           (SELECT COUNT(*) FROM ProcurementPlanningTrans t WHERE t.ProcurementMstID = m.ProcurementMstID) AS ItemCount
    FROM ProcurementPlanningMaster m LEFT JOIN CastingMaster cm ON cm.CastingId = m.CastingId
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId
      AND (StartDate < '1900-01-01' OR m.ProcurementDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.ProcurementDate <= DATE(EndDate))
    ORDER BY m.ProcurementDate DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetProcurementDownloadData //
CREATE PROCEDURE GetProcurementDownloadData(IN ProcurementMstID CHAR(36))
BEGIN
    SELECT p.ItemCode, p.ItemName, u.UOM, t.RequiredQty, t.StockQty, GREATEST(t.RequiredQty - t.StockQty, 0) AS ProcurementQty, t.Rate,
           ROUND(GREATEST(t.RequiredQty - t.StockQty, 0) * t.Rate, 2) AS Amount
    FROM ProcurementPlanningTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = p.UOMId
    WHERE t.ProcurementMstID = ProcurementMstID ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS DeleteProcurementData //
CREATE PROCEDURE DeleteProcurementData(IN ProcurementMstID CHAR(36))
BEGIN
    UPDATE ProcurementPlanningMaster m SET m.IsDeleted = 1 WHERE m.ProcurementMstID = ProcurementMstID AND m.IsDeleted = 0;
END //

DELIMITER ;
