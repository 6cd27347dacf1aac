DELIMITER //

DROP PROCEDURE IF EXISTS CheckPaymentReceiptForInvoiceRegister //
CREATE PROCEDURE CheckPaymentReceiptForInvoiceRegister(IN DispatchID INT,
    IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM PaymentReceipt p WHERE p.DispatchID = DispatchID AND p.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS CheckLaterDateValidation //
CREATE PROCEDURE CheckLaterDateValidation(IN Parameter INT,
    IN EntryNo VARCHAR(50),
    IN EntryDate DATETIME,
    IN SeriesId INT,
    IN IntId BIGINT,
    IN EntityId INT,
    IN Id CHAR(36))
BEGIN
    SELECT COUNT(*) FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId) AND dm.DispatchID <> IFNULL(IntId, 0)
      AND dm.DispatchDate > EntryDate;
END //

DROP PROCEDURE IF EXISTS DeleteDispatchForInvoiceRegister //
CREATE PROCEDURE DeleteDispatchForInvoiceRegister(IN DispatchID INT,
    IN UserId INT,
    IN IsCancel TINYINT(1),
    IN PageName VARCHAR(200))
BEGIN
    UPDATE DispatchMaster dm SET dm.IsCancel = IF(IFNULL(IsCancel, 0) = 1, 1, dm.IsCancel), dm.IsDeleted = IF(IFNULL(IsCancel, 0) = 1, dm.IsDeleted, 1), dm.ModifiedBy = UserId, dm.ModifiedOn = NOW()
    WHERE dm.DispatchID = DispatchID AND dm.IsDeleted = 0
      AND NOT EXISTS (SELECT 1 FROM PaymentReceipt p WHERE p.DispatchID = DispatchID);
END //

DROP PROCEDURE IF EXISTS GetSalesInvoiceRegisterList //
CREATE PROCEDURE GetSalesInvoiceRegisterList(IN CustomerId CHAR(36),
    IN DispatchID BIGINT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN SeriesId BIGINT,
    IN PageNumber BIGINT,
    IN PageSize BIGINT,
    IN EntityId BIGINT,
    IN PlantId VARCHAR(200),
    IN ApproveLevel INT,
    IN CastingId CHAR(36),
    IN ChallanNo VARCHAR(100),
    IN CastingName VARCHAR(200),
    IN IsExport TINYINT(1),
    IN IsCancel TINYINT(1),
    IN CondOfSupply INT,
    IN IsProforma INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT dm.DispatchID, p.PlantName, c.CustomerName, dm.DispatchSlipNo, DATE_FORMAT(dm.DispatchDate, '%d/%m/%Y') AS DispatchDate, dm.IsApprove, dm.IsDisapprove,
           dm.IsApproveFinal, IFNULL(dm.DisapproveUserId, 0) AS DisapproveUserId, dm.Reason AS reason, CAST((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS CHAR) AS TotalAmount,
           IF(dm.ApproveLevel < IFNULL(ApproveLevel, 0), 1, 0) AS AccessRight, IF(IFNULL(ApproveLevel, 0) > 0, 1, 0) AS AppCon_IsApprove, IFNULL(ApproveLevel, 0) AS pageCon_ApproveLevel, 1 AS IsAccessRights
    FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId LEFT JOIN PlantMaster p ON p.PlantId = dm.PlantId
    WHERE dm.IsDeleted = 0
      AND dm.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(DispatchID, 0) = 0 OR dm.DispatchID = DispatchID)
      AND (DateFrom IS NULL OR dm.DispatchDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo LIKE CONCAT('%', ChallanNo, '%'))
      AND dm.IsExport = IFNULL(IsExport, 0)
      AND dm.IsCancel = IFNULL(IsCancel, 0)
      AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND dm.IsProforma = IFNULL(IsProforma, 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' AND IFNULL(CastingName, '') = '' OR EXISTS (SELECT 1 FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId WHERE t.DispatchID = dm.DispatchID AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))))
    ORDER BY dm.DispatchDate DESC, dm.DispatchID DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetSalesInvoiceItemList //
CREATE PROCEDURE GetSalesInvoiceItemList(IN DispatchID BIGINT)
BEGIN
    SELECT cm.CastingName, cm.CastingCode, CAST(SUM(t.Qty) AS SIGNED) AS DispatchQty, CAST(t.Rate AS CHAR) AS Rate, CAST(SUM(t.Qty * t.Rate) AS CHAR) AS TotalAmount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.DispatchID = DispatchID GROUP BY t.CastingId, cm.CastingName, cm.CastingCode, t.Rate ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS ApproveSalesInvoice //
CREATE PROCEDURE ApproveSalesInvoice(IN DispatchID BIGINT,
    IN UserId BIGINT,
    IN UserType VARCHAR(50),
    IN ApproveLevel INT)
BEGIN
    UPDATE DispatchMaster dm SET dm.ApproveLevel = dm.ApproveLevel + 1, dm.IsApprove = 1, dm.IsDisapprove = 0, dm.DisapproveUserId = NULL, dm.Reason = NULL,
           dm.IsApproveFinal = IF(dm.ApproveLevel + 1 >= IFNULL(ApproveLevel, 1), 1, 0), dm.ModifiedBy = UserId, dm.ModifiedOn = NOW()
    WHERE dm.DispatchID = DispatchID AND dm.IsDeleted = 0 AND dm.IsApproveFinal = 0;
END //

DROP PROCEDURE IF EXISTS DisapproveSalesInvoice //
CREATE PROCEDURE DisapproveSalesInvoice(IN DispatchID BIGINT,
    IN UserId BIGINT,
    IN Reason VARCHAR(500),
    IN ApproveLevel INT)
BEGIN
    UPDATE DispatchMaster dm SET dm.IsDisapprove = 1, dm.IsApprove = 0, dm.IsApproveFinal = 0, dm.ApproveLevel = 0, dm.DisapproveUserId = UserId, dm.Reason = Reason, dm.ModifiedBy = UserId, dm.ModifiedOn = NOW()
    WHERE dm.DispatchID = DispatchID AND dm.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetAllDispatchSlipNo //
CREATE PROCEDURE GetAllDispatchSlipNo(IN EntityId INT,
    IN PageName VARCHAR(200),
    IN PlantId VARCHAR(200),
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN IsExport TINYINT(1),
    IN IsProforma INT)
BEGIN
    SELECT dm.DispatchSlipNo AS dispatchSlipNo, dm.DispatchID AS dispatchID FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.IsExport = IFNULL(IsExport, 0)
      AND dm.IsProforma = IFNULL(IsProforma, 0)
    ORDER BY dm.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS GetDispatchItemDetails //
CREATE PROCEDURE GetDispatchItemDetails(IN DispatchID INT,
    IN EntityId INT,
    IN ProcessId CHAR(36))
BEGIN
    SELECT t.DispatchTransId, t.DispatchID, t.OrderID, o.OaSRNo, o.CustomerOrderNo, t.CastingId, cm.CastingName, cm.CastingCode, t.HeatNo, t.Qty, t.Weight, t.Rate, t.Qty * t.Rate AS Amount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId LEFT JOIN OrderMaster o ON o.OrderID = t.OrderID
    JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID
    WHERE t.DispatchID = DispatchID AND dm.EntityId = EntityId ORDER BY t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS Fetch_InvoiceTitle //
CREATE PROCEDURE Fetch_InvoiceTitle(IN TypeOfInvoice INT)
BEGIN
    SELECT t.SrNo, t.InvoiceName, t.Title, t.Type FROM InvoiceTitle t WHERE t.Type = TypeOfInvoice ORDER BY t.SrNo;
END //

DROP PROCEDURE IF EXISTS Update_InvoiceReport //
CREATE PROCEDURE Update_InvoiceReport(IN EntityId BIGINT,
    IN DispatchID BIGINT)
BEGIN
    UPDATE DispatchMaster dm SET dm.IsPrinted = 1 WHERE dm.DispatchID = DispatchID AND dm.EntityId = EntityId AND dm.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Fetch_InvoiceReport //
CREATE PROCEDURE Fetch_InvoiceReport(IN EntityId BIGINT,
    IN DispatchID BIGINT,
    IN IsHeatwise TINYINT(1))
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.CustomerId, c.CustomerName, c.CustomerCode, c.GST, dm.EntityId, dm.PlantId, dm.SeriesId, dm.ChallanNo, dm.IsExport, dm.IsProforma, dm.CondOfSupply, dm.TaxPer, dm.IsApprove, dm.IsCancel, dm.TransporterName, dm.VehicleNo, dm.LRNo, (SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalAmount, co.NameOfOrganization, co.Address AS CompanyAddress, co.GSTNo AS CompanyGSTNo
    FROM DispatchMaster dm LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId LEFT JOIN CompanyMaster co ON co.EntityId = dm.EntityId
    WHERE dm.DispatchID = DispatchID AND dm.EntityId = EntityId;
    SELECT cm.CastingName, cm.CastingCode, IF(IFNULL(IsHeatwise, 0) = 1, t.HeatNo, NULL) AS HeatNo, SUM(t.Qty) AS Qty, SUM(t.Weight) AS Weight, t.Rate, SUM(t.Qty * t.Rate) AS Amount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.DispatchID = DispatchID
    GROUP BY t.CastingId, cm.CastingName, cm.CastingCode, IF(IFNULL(IsHeatwise, 0) = 1, t.HeatNo, NULL), t.Rate ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS Fetch_GSTDetails //
CREATE PROCEDURE Fetch_GSTDetails(IN DispatchID BIGINT)
BEGIN
    SELECT CAST(1 AS CHAR) AS SrNo, CAST(dm.TaxPer AS CHAR) AS ChargePer, CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * dm.TaxPer / 100, 2) AS CHAR) AS ChargeAmount, 'GST' AS ChargeName,
           CAST(IF(dm.CondOfSupply = 1, 0, ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * dm.TaxPer / 200, 2)) AS CHAR) AS sgst, CAST(IF(dm.CondOfSupply = 1, 0, ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * dm.TaxPer / 200, 2)) AS CHAR) AS cgst,
           CAST(IF(dm.CondOfSupply = 1, ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * dm.TaxPer / 100, 2), 0) AS CHAR) AS igst, CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * (1 + dm.TaxPer / 100), 2) AS CHAR) AS TotalAmount,
           CAST(IF(dm.CondOfSupply = 1, 1, 0) AS CHAR) AS IsIGST
    FROM DispatchMaster dm WHERE dm.DispatchID = DispatchID AND dm.TaxPer > 0;
END //

DROP PROCEDURE IF EXISTS Fetch_ChargeDetails //
CREATE PROCEDURE Fetch_ChargeDetails(IN DispatchID BIGINT)
BEGIN
    SELECT l.ChargeName, CAST(l.TaxPer AS CHAR) AS ChargePer, l.TaxType AS GSTGroup, CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * l.TaxPer / 100, 2) AS CHAR) AS ChargeAmount,
           CAST(l.UnderTaxation AS CHAR) AS GSTFlag, CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * (1 + l.TaxPer / 100), 2) AS CHAR) AS GSTTotal
    FROM DispatchMaster dm JOIN LedgerMaster l ON l.TaxPer > 0 AND l.TaxType = 'Charge'
    WHERE dm.DispatchID = DispatchID ORDER BY l.SrNo;
END //

DROP PROCEDURE IF EXISTS Fetch_APCDetails //
CREATE PROCEDURE Fetch_APCDetails(IN DispatchID BIGINT)
BEGIN
    SELECT CAST(l.SrNo AS CHAR) AS SrNo, CAST(l.TaxPer AS CHAR) AS ChargePer, CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * l.TaxPer / 100, 2) AS CHAR) AS ChargeAmount, l.ChargeName,
           CAST(ROUND((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) * (1 + l.TaxPer / 100), 2) AS CHAR) AS TotalAmount, CAST(l.IsRoundOff AS CHAR) AS IsRoundOff
    FROM DispatchMaster dm JOIN LedgerMaster l ON l.TaxPer > 0 AND l.TaxType = 'APC'
    WHERE dm.DispatchID = DispatchID ORDER BY l.SrNo;
END //

DROP PROCEDURE IF EXISTS Fetch_CustomLabelTextByModule //
CREATE PROCEDURE Fetch_CustomLabelTextByModule(IN EntityId BIGINT,
    IN ModuleName VARCHAR(200))
BEGIN
    SET @cols = (SELECT GROUP_CONCAT(DISTINCT CONCAT('MAX(IF(l.LabelKey = ', QUOTE(l.LabelKey), ', l.LabelText, NULL)) AS `', REPLACE(l.LabelKey, '`', ''), '`'))
                 FROM CustomLabel l WHERE l.EntityId IN (0, EntityId) AND l.PageName = ModuleName);
    IF @cols IS NULL THEN
        SELECT NULL AS LabelKey LIMIT 0;
    ELSE
        SET @sql = CONCAT('SELECT ', @cols, ' FROM CustomLabel l WHERE l.EntityId IN (0, ?) AND l.PageName = ?');
        SET @entity = EntityId, @page = ModuleName;
        PREPARE stmt FROM @sql;
        EXECUTE stmt USING @entity, @page;
        DEALLOCATE PREPARE stmt;
    END IF;
END //

DROP PROCEDURE IF EXISTS FetchExportSignConfigarationSettings //
CREATE PROCEDURE FetchExportSignConfigarationSettings(IN EntityId BIGINT,
    IN ExportImageDisplayId INT)
BEGIN
    SELECT co.EntityId, co.NameOfOrganization, co.Address, co.GSTNo, co.CompanyCode, co.MobileNo AS ContactNo, co.EmailId AS Email_Id FROM CompanyMaster co WHERE co.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetDispatchData //
CREATE PROCEDURE GetDispatchData(IN CompanyCode VARCHAR(200),
    IN EntityId INT)
BEGIN
    SELECT co.CompanyCode, dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, c.CustomerCode, c.CustomerName, o.OrderUniqueId, o.OaSRNo,
           cm.CastingCode, cm.CastingName, t.HeatNo, t.Qty, t.Weight, t.Rate
    FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID
    LEFT JOIN CompanyMaster co ON co.EntityId = dm.EntityId LEFT JOIN CustomerMaster c ON c.CustomerId = dm.CustomerId
    LEFT JOIN OrderMaster o ON o.OrderID = t.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE dm.IsTransferred = 0 AND dm.IsDeleted = 0 AND dm.IsCancel = 0 AND (IFNULL(EntityId, 0) = 0 OR dm.EntityId = EntityId) AND (IFNULL(CompanyCode, '') = '' OR co.CompanyCode = CompanyCode)
    ORDER BY dm.DispatchID, t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS DispatchTransferStatusUpdate //
CREATE PROCEDURE DispatchTransferStatusUpdate(IN InvoiceTransferDetails LONGTEXT)
BEGIN
    UPDATE DispatchMaster dm
    JOIN JSON_TABLE(IFNULL(InvoiceTransferDetails, '[]'), '$[*]' COLUMNS (DispatchID INT PATH '$.DispatchID', Status INT PATH '$.Status')) j ON j.DispatchID = dm.DispatchID
    SET dm.IsTransferred = j.Status;
END //

DELIMITER ;
