DELIMITER //

DROP PROCEDURE IF EXISTS PendingUniqueCastingFromCustomer //
CREATE PROCEDURE PendingUniqueCastingFromCustomer(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT DISTINCT ot.CastingId, cm.CastingName, cm.CastingCode
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND o.EntityId = EntityId AND o.CustomerId = CustomerId
      AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS PendingOrderNo //
CREATE PROCEDURE PendingOrderNo(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT DISTINCT o.OrderID, o.OaSRNo, o.CustomerOrderNo, o.OrderDate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND o.EntityId = EntityId AND o.CustomerId = CustomerId
      AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0
    ORDER BY o.OrderDate, o.OrderID;
END //

DROP PROCEDURE IF EXISTS PendingOrderNoByCasting //
CREATE PROCEDURE PendingOrderNoByCasting(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN CastingId CHAR(36))
BEGIN
    SELECT o.OrderID, o.OaSRNo, o.CustomerOrderNo, o.OrderDate, ot.OrderItemId, ot.Qty, ot.Rate, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND o.EntityId = EntityId AND o.CustomerId = CustomerId
      AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0
      AND ot.CastingId = CastingId
    ORDER BY o.OrderDate, o.OrderID;
END //

DROP PROCEDURE IF EXISTS FetchCustomerTransporter //
CREATE PROCEDURE FetchCustomerTransporter(IN CustomerId CHAR(36),
    IN EntityId INT)
BEGIN
    SELECT DISTINCT dm.TransporterName FROM DispatchMaster dm WHERE dm.CustomerId = CustomerId AND dm.EntityId = EntityId AND IFNULL(dm.TransporterName, '') <> '' ORDER BY dm.TransporterName;
END //

DROP PROCEDURE IF EXISTS Fetch_Ledger_TaxPer //
CREATE PROCEDURE Fetch_Ledger_TaxPer(IN LedgerId INT,
    IN EntityId INT)
BEGIN
    SELECT l.ChargeId AS LedgerId, l.ChargeName AS LedgerName, l.TaxType, l.TaxPer FROM LedgerMaster l WHERE (IFNULL(LedgerId, 0) = 0 OR l.ChargeId = LedgerId) AND l.TaxPer > 0 ORDER BY l.SrNo, l.ChargeName;
END //

DROP PROCEDURE IF EXISTS FetchLastEnteredInvoice //
CREATE PROCEDURE FetchLastEnteredInvoice()
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.CustomerId, c.CustomerName, c.CustomerCode, c.GST, dm.EntityId, dm.PlantId, dm.SeriesId, dm.ChallanNo, dm.IsExport, dm.IsProforma, dm.CondOfSupply, dm.TaxPer, dm.IsApprove, dm.IsCancel FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId WHERE dm.IsDeleted = 0 ORDER BY dm.DispatchID DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetTallyConfiguration //
CREATE PROCEDURE GetTallyConfiguration(IN EntityId INT)
BEGIN
    SELECT t.EntityId, t.TallyCompanyName, t.TallyUrl, t.IsEnabled FROM TallyConfiguration t WHERE t.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetInvoiceDetails //
CREATE PROCEDURE GetInvoiceDetails(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.CustomerId, c.CustomerName, c.CustomerCode, c.GST, dm.EntityId, dm.PlantId, dm.SeriesId, dm.ChallanNo, dm.IsExport, dm.IsProforma, dm.CondOfSupply, dm.TaxPer, dm.IsApprove, dm.IsCancel, dm.TransporterName, dm.VehicleNo, dm.LRNo, (SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalAmount FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchID AND dm.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Fetch_CompanyDetail //
CREATE PROCEDURE Fetch_CompanyDetail(IN EntityId INT)
BEGIN
    SELECT co.EntityId, co.NameOfOrganization, co.CompanyCode, co.Address, co.GSTNo, co.EmailId AS Email_Id, co.MobileNo, co.MobileNo AS ContactNo FROM CompanyMaster co WHERE co.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetInvoiceCastingDetails //
CREATE PROCEDURE GetInvoiceCastingDetails(IN DispatchID INT)
BEGIN
    SELECT t.DispatchTransId, t.DispatchID, t.OrderID, o.OaSRNo, o.CustomerOrderNo, t.CastingId, cm.CastingName, cm.CastingCode, t.HeatNo, t.Qty, t.Weight, t.Rate, t.Qty * t.Rate AS Amount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN OrderMaster o ON o.OrderID = t.OrderID
    WHERE t.DispatchID = DispatchID ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS QtyByOrderId //
CREATE PROCEDURE QtyByOrderId(IN OrderID BIGINT,
    IN CastingId CHAR(36))
BEGIN
    SELECT ot.OrderID, ot.OrderItemId, ot.CastingId, ot.Qty AS OrderQty, IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty, ot.Rate
    FROM OrderTrans ot WHERE ot.OrderID = OrderID AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId);
END //

DROP PROCEDURE IF EXISTS FetchHeatwiseStockBreakup //
CREATE PROCEDURE FetchHeatwiseStockBreakup(IN CastingId CHAR(36),
    IN EntityId INT,
    IN PlantId INT)
BEGIN
    SELECT s.HeatNo, s.HeatCode, SUM((s.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.CastingId = s.CastingId AND d.HeatNo = s.HeatNo AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0))) AS StockQty
    FROM CastingStock s
    WHERE s.Stage = 'FG' AND s.CastingId = CastingId AND s.EntityId = EntityId AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
    GROUP BY s.HeatNo, s.HeatCode
    HAVING StockQty > 0
    ORDER BY s.HeatNo;
END //

DROP PROCEDURE IF EXISTS Fetch_OrderDetails_MultipleCasting //
CREATE PROCEDURE Fetch_OrderDetails_MultipleCasting(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN CastingIds VARCHAR(4000))
BEGIN
    SELECT o.OrderID, o.OaSRNo, o.CustomerOrderNo, o.OrderDate, ot.OrderItemId, ot.CastingId, cm.CastingName, ot.Qty, ot.Rate, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND o.EntityId = EntityId AND o.CustomerId = CustomerId
      AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0
      AND (IFNULL(CastingIds, '') = '' OR FIND_IN_SET(ot.CastingId, CastingIds) > 0)
    ORDER BY cm.CastingName, o.OrderDate;
END //

DROP PROCEDURE IF EXISTS Fetch_DispatchAdviceTransportDetails //
CREATE PROCEDURE Fetch_DispatchAdviceTransportDetails(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.TransporterName, dm.VehicleNo, dm.LRNo, dm.EwayBillNo, dm.EwayBillDate FROM DispatchMaster dm WHERE dm.DispatchID = DispatchID;
END //

DROP PROCEDURE IF EXISTS Fetch_Dispatch_Details //
CREATE PROCEDURE Fetch_Dispatch_Details(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.CustomerId, c.CustomerName, c.CustomerCode, c.GST, dm.EntityId, dm.PlantId, dm.SeriesId, dm.ChallanNo, dm.IsExport, dm.IsProforma, dm.CondOfSupply, dm.TaxPer, dm.IsApprove, dm.IsCancel, dm.TransporterName, dm.VehicleNo, dm.LRNo, dm.EwayBillNo, dm.EwayBillDate, dm.Reason, (SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalAmount FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchID;
END //

DROP PROCEDURE IF EXISTS Fetch_Dispatch_Trans //
CREATE PROCEDURE Fetch_Dispatch_Trans(IN DispatchID INT)
BEGIN
    SELECT t.DispatchTransId, t.DispatchID, t.OrderID, o.OaSRNo, o.CustomerOrderNo, t.CastingId, cm.CastingName, cm.CastingCode, t.HeatNo, t.Qty, t.Weight, t.Rate, t.Qty * t.Rate AS Amount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN OrderMaster o ON o.OrderID = t.OrderID
    WHERE t.DispatchID = DispatchID ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS Fetch_DispatchHeatwiseStock //
CREATE PROCEDURE Fetch_DispatchHeatwiseStock(IN DispatchID INT)
BEGIN
    SELECT t.DispatchTransId, t.CastingId, cm.CastingName, t.HeatNo, t.Qty AS DispatchQty,
           IFNULL((SELECT SUM((s.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.CastingId = s.CastingId AND d.HeatNo = s.HeatNo AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0))) FROM CastingStock s WHERE s.Stage = 'FG' AND s.CastingId = t.CastingId AND s.HeatNo = t.HeatNo), 0) + t.Qty AS AvailableQty
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.DispatchID = DispatchID AND IFNULL(t.HeatNo, '') <> '' ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS Fetch_EwayDetails //
CREATE PROCEDURE Fetch_EwayDetails(IN DispatchID INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.EwayBillNo, dm.EwayBillDate, dm.VehicleNo, dm.TransporterName, c.CustomerName, c.GST, (SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalAmount FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchID;
END //

DROP PROCEDURE IF EXISTS GetExportInvoiceEntryNumber //
CREATE PROCEDURE GetExportInvoiceEntryNumber(IN EntityId INT,
    IN SeriesId INT,
    IN EntryDate DATETIME,
    IN IsExport TINYINT(1))
BEGIN
    SELECT CONCAT(IFNULL((SELECT s.Prefix FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesId), IF(IFNULL(IsExport, 0) = 1, 'EXP', 'INV')),
                  LPAD(COUNT(*) + 1, 5, '0')) AS EntryNo
    FROM DispatchMaster dm WHERE dm.EntityId = EntityId AND dm.IsExport = IFNULL(IsExport, 0) AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId);
END //

DROP PROCEDURE IF EXISTS Insert_Invoice //
CREATE PROCEDURE Insert_Invoice(IN DispatchID INT,
    IN DispatchSlipNo VARCHAR(50),
    IN DispatchDate DATETIME,
    IN CustomerId CHAR(36),
    IN EntityId INT,
    IN PlantId INT,
    IN SeriesId INT,
    IN ChallanNo VARCHAR(100),
    IN TransporterName VARCHAR(200),
    IN VehicleNo VARCHAR(50),
    IN LRNo VARCHAR(50),
    IN EwayBillNo VARCHAR(50),
    IN EwayBillDate DATETIME,
    IN IsExport TINYINT(1),
    IN IsProforma INT,
    IN CondOfSupply INT,
    IN TaxPer DECIMAL(9,3),
    IN UserId INT,
    IN Items LONGTEXT)
BEGIN
    DECLARE newId INT;
    INSERT INTO DispatchMaster (DispatchSlipNo, DispatchDate, CustomerId, EntityId, PlantId, SeriesId, ChallanNo, TransporterName, VehicleNo, LRNo, EwayBillNo, EwayBillDate,
                                IsExport, IsProforma, CondOfSupply, TaxPer, CreatedBy)
    VALUES (DispatchSlipNo, DispatchDate, CustomerId, EntityId, PlantId, SeriesId, ChallanNo, TransporterName, VehicleNo, LRNo, EwayBillNo, EwayBillDate,
            IFNULL(IsExport, 0), IFNULL(IsProforma, 0), IFNULL(CondOfSupply, 0), IFNULL(TaxPer, 0), UserId);
    SET newId = LAST_INSERT_ID();
    INSERT INTO DispatchTrans (DispatchID, OrderID, CastingId, HeatNo, Qty, Weight, Rate)
    SELECT newId, j.OrderID, j.CastingId, j.HeatNo, j.Qty, j.Weight, j.Rate
    FROM JSON_TABLE(IFNULL(Items, '[]'), '$[*]' COLUMNS (OrderID BIGINT PATH '$.OrderID', CastingId CHAR(36) PATH '$.CastingId', HeatNo VARCHAR(50) PATH '$.HeatNo',
         Qty DECIMAL(18,3) PATH '$.Qty', Weight DECIMAL(18,3) PATH '$.Weight', Rate DECIMAL(18,4) PATH '$.Rate')) j;
    SELECT newId;
END //

DROP PROCEDURE IF EXISTS Update_Invoice //
CREATE PROCEDURE Update_Invoice(IN DispatchID INT,
    IN DispatchSlipNo VARCHAR(50),
    IN DispatchDate DATETIME,
    IN CustomerId CHAR(36),
    IN EntityId INT,
    IN PlantId INT,
    IN SeriesId INT,
    IN ChallanNo VARCHAR(100),
    IN TransporterName VARCHAR(200),
    IN VehicleNo VARCHAR(50),
    IN LRNo VARCHAR(50),
    IN EwayBillNo VARCHAR(50),
    IN EwayBillDate DATETIME,
    IN IsExport TINYINT(1),
    IN IsProforma INT,
    IN CondOfSupply INT,
    IN TaxPer DECIMAL(9,3),
    IN UserId INT,
    IN Items LONGTEXT)
BEGIN
    DECLARE newId INT DEFAULT DispatchID;
    UPDATE DispatchMaster dm SET dm.DispatchSlipNo = DispatchSlipNo, dm.DispatchDate = DispatchDate, dm.CustomerId = CustomerId, dm.PlantId = PlantId, dm.SeriesId = SeriesId,
           dm.ChallanNo = ChallanNo, dm.TransporterName = TransporterName, dm.VehicleNo = VehicleNo, dm.LRNo = LRNo, dm.EwayBillNo = EwayBillNo, dm.EwayBillDate = EwayBillDate,
           dm.IsExport = IFNULL(IsExport, 0), dm.IsProforma = IFNULL(IsProforma, 0), dm.CondOfSupply = IFNULL(CondOfSupply, 0), dm.TaxPer = IFNULL(TaxPer, 0),
           dm.ModifiedBy = UserId, dm.ModifiedOn = NOW(), dm.IsTransferred = 0
    WHERE dm.DispatchID = DispatchID AND dm.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        DELETE t FROM DispatchTrans t WHERE t.DispatchID = newId;
        INSERT INTO DispatchTrans (DispatchID, OrderID, CastingId, HeatNo, Qty, Weight, Rate)
        SELECT newId, j.OrderID, j.CastingId, j.HeatNo, j.Qty, j.Weight, j.Rate
        FROM JSON_TABLE(IFNULL(Items, '[]'), '$[*]' COLUMNS (OrderID BIGINT PATH '$.OrderID', CastingId CHAR(36) PATH '$.CastingId', HeatNo VARCHAR(50) PATH '$.HeatNo',
             Qty DECIMAL(18,3) PATH '$.Qty', Weight DECIMAL(18,3) PATH '$.Weight', Rate DECIMAL(18,4) PATH '$.Rate')) j;
    END IF;
END //

DROP PROCEDURE IF EXISTS FetchCastingGradeStock //
CREATE PROCEDURE FetchCastingGradeStock(IN CastingId CHAR(36),
    IN MetalId INT,
    IN EntityId INT)
BEGIN
    SELECT IFNULL(SUM((s.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.CastingId = s.CastingId AND d.HeatNo = s.HeatNo AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0))), 0) FROM CastingStock s JOIN CastingMaster cm ON cm.CastingId = s.CastingId WHERE s.Stage = 'FG' AND s.CastingId = CastingId AND s.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId);
END //

DELIMITER ;
