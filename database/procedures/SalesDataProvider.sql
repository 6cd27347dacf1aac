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

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetCastingDispatchDetail //
CREATE PROCEDURE GetCastingDispatchDetail(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `BatchId` INT,
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `HeatCode` VARCHAR(500))
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, dt.HeatNo, dt.Qty, dt.Weight, dt.Rate, ROUND(dt.Qty * dt.Rate, 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    ORDER BY dm.DispatchDate, dm.DispatchID;
END //

DROP PROCEDURE IF EXISTS GetDispatchDetailReport //
CREATE PROCEDURE GetDispatchDetailReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `Active` TINYINT(1),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `DispatchId` INT,
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CondOfSupply` INT,
    IN `SeriesId` INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, dt.HeatNo, dt.Qty, dt.Weight, dt.Rate, ROUND(dt.Qty * dt.Rate, 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    ORDER BY dm.DispatchDate, dm.DispatchID;
END //

DROP PROCEDURE IF EXISTS GetDispatchRecordsForDownload //
CREATE PROCEDURE GetDispatchRecordsForDownload(IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `DispatchId` INT,
    IN `ChallanNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `SeriesId` INT,
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `IsExport` TINYINT(1),
    IN `IsCustomerCode` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `PageName` VARCHAR(500),
    IN `CondOfSupply` INT,
    IN `PurchaseItemId` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `IsProforma` INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, dt.HeatNo, dt.Qty, dt.Weight, dt.Rate, ROUND(dt.Qty * dt.Rate, 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo = ChallanNo)
      AND (IFNULL(IsExport, 0) = 0 OR dm.IsExport = 1)
      AND (IFNULL(IsProforma, 0) = 0 OR dm.IsProforma = 1)
      AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0)
    ORDER BY dm.DispatchDate, dm.DispatchID;
END //

DROP PROCEDURE IF EXISTS GetDeliveryChallanWithDetails //
CREATE PROCEDURE GetDeliveryChallanWithDetails(IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `DispatchId` INT,
    IN `ChallanNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `SeriesId` INT,
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `IsExport` TINYINT(1),
    IN `IsCustomerCode` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `PageName` VARCHAR(500),
    IN `CondOfSupply` INT,
    IN `PurchaseItemId` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `IsProforma` INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, dt.HeatNo, dt.Qty, dt.Weight, dt.Rate, ROUND(dt.Qty * dt.Rate, 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo = ChallanNo)
      AND (IFNULL(IsProforma, 0) = 0 OR dm.IsProforma = 1)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0)
    ORDER BY dm.DispatchDate, dm.DispatchID;
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.ChallanNo, DATE(dm.DispatchDate) AS DispatchDate, cu.CustomerName, dm.VehicleNo, dm.TransporterName FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId
    WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId) ORDER BY dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS GetDispatchRecords //
CREATE PROCEDURE GetDispatchRecords(IN `InitialLoad` INT,
    IN `PageNumber` INT,
    IN `PageSize` INT,
    IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `DispatchId` INT,
    IN `ChallanNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `SeriesId` INT,
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `IsExport` TINYINT(1),
    IN `IsCustomerCode` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `PageName` VARCHAR(500),
    IN `IsCancel` TINYINT(1),
    IN `CondOfSupply` INT,
    IN `PurchaseItemId` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `IsProforma` INT)
BEGIN
    DECLARE pageLimit INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 1000000);
    DECLARE pageOffset INT DEFAULT IF(IFNULL(PageSize, 0) > 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize, 0);
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, dm.VehicleNo, dm.IsApprove, dm.IsCancel, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d WHERE d.DispatchID = dm.DispatchID) AS TotalQty, (SELECT IFNULL(ROUND(SUM(d.Qty * d.Rate), 2), 0) FROM DispatchTrans d WHERE d.DispatchID = dm.DispatchID) AS TotalAmount
    FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId
    WHERE dm.IsDeleted = 0
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo = ChallanNo)
      AND (IFNULL(IsExport, 0) = 0 OR dm.IsExport = 1)
      AND (IFNULL(IsCancel, 0) = 1 OR dm.IsCancel = 0)
      AND (IFNULL(IsProforma, 0) = 0 OR dm.IsProforma = 1)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM DispatchTrans dt WHERE dt.DispatchID = dm.DispatchID AND dt.CastingId = CastingId))
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR EXISTS (SELECT 1 FROM DispatchTrans dt JOIN CastingMaster cm ON cm.CastingId = dt.CastingId WHERE dt.DispatchID = dm.DispatchID AND cm.CastingName LIKE CONCAT('%', CastingName, '%')))
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0)
    ORDER BY dm.DispatchDate DESC, dm.DispatchID DESC
    LIMIT pageLimit OFFSET pageOffset;
END //

DROP PROCEDURE IF EXISTS GetDispatchTotalRecordsCount //
CREATE PROCEDURE GetDispatchTotalRecordsCount(IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `DispatchId` INT,
    IN `ChallanNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `SeriesId` INT,
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `IsExport` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `PageName` VARCHAR(500),
    IN `IsCancel` TINYINT(1),
    IN `CondOfSupply` INT,
    IN `PurchaseItemId` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `IsProforma` INT)
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId
    WHERE dm.IsDeleted = 0
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo = ChallanNo)
      AND (IFNULL(IsExport, 0) = 0 OR dm.IsExport = 1)
      AND (IFNULL(IsCancel, 0) = 1 OR dm.IsCancel = 0)
      AND (IFNULL(IsProforma, 0) = 0 OR dm.IsProforma = 1)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM DispatchTrans dt WHERE dt.DispatchID = dm.DispatchID AND dt.CastingId = CastingId))
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR EXISTS (SELECT 1 FROM DispatchTrans dt JOIN CastingMaster cm ON cm.CastingId = dt.CastingId WHERE dt.DispatchID = dm.DispatchID AND cm.CastingName LIKE CONCAT('%', CastingName, '%')))
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0);
END //

DROP PROCEDURE IF EXISTS GetInvoiceApprovalRight //
CREATE PROCEDURE GetInvoiceApprovalRight(IN `EntityId` INT,
    IN `AccessType` INT,
    IN `UserId` INT)
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM UserMaster u LEFT JOIN UserTypeMaster t ON t.UserTypeId = u.UserType WHERE u.UserId = UserId AND u.EntityId = EntityId AND IFNULL(u.IsDeleted, 0) = 0
        AND (t.UserType = 'Admin' OR EXISTS (SELECT 1 FROM UserMenuAccess a JOIN MenuMaster m ON m.MenuId = a.MenuId WHERE a.UserId = u.UserId AND a.CanEdit = 1 AND m.Name LIKE '%Invoice%' AND (IFNULL(AccessType, 0) = 0 OR m.MenuId = AccessType)))), 1, 0);
END //

DROP PROCEDURE IF EXISTS GetDispatchSlipNumber //
CREATE PROCEDURE GetDispatchSlipNumber(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT dm.DispatchSlipNo AS Dispatchslipno, dm.DispatchID FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    ORDER BY dm.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS GetChalanNo //
CREATE PROCEDURE GetChalanNo(IN `EntityId` INT,
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME)
BEGIN
    SELECT DISTINCT dm.ChallanNo FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND IFNULL(dm.ChallanNo, '') <> ''
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY dm.ChallanNo;
END //

DROP PROCEDURE IF EXISTS GetItemWiseSalesDetails //
CREATE PROCEDURE GetItemWiseSalesDetails(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalId` INT,
    IN `MetalGroup` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsPartWise` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `SeriesId` INT,
    IN `UserId` INT,
    IN `PrintCustomerCode` INT,
    IN `IsRequestFromApp` TINYINT(1),
    IN `PageSize` INT,
    IN `PageNumber` INT,
    IN `CondOfSupply` INT)
BEGIN
    SELECT cm.CastingId, cm.CastingCode, cm.CastingName, mm.MetalName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalSales
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cm.CastingId, cm.CastingCode, cm.CastingName, mm.MetalName
    ORDER BY TotalSales DESC;
END //

DROP PROCEDURE IF EXISTS GetItemwiseSalesInvoice //
CREATE PROCEDURE GetItemwiseSalesInvoice(IN `CastingId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` BIGINT,
    IN `IsRequestFromApp` TINYINT(1),
    IN `PageSize` INT,
    IN `PageNumber` INT)
BEGIN
    SELECT RANK() OVER (ORDER BY dm.DispatchDate, dm.DispatchID) AS `Rank`, dm.DispatchSlipNo, DATE_FORMAT(dm.DispatchDate, '%d-%m-%Y') AS InvoiceDate, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalSales, MAX(cm.CastingName) AS CastingName, 'Nos' AS UnitOfMeasure, 'INR' AS Currency, 'Rs' AS Symbol
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
    GROUP BY dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate
    ORDER BY dm.DispatchDate, dm.DispatchID;
END //

DROP PROCEDURE IF EXISTS GetMetalGroupWiseSalesChart //
CREATE PROCEDURE GetMetalGroupWiseSalesChart(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT IFNULL(mm.InvoiceGroup, mm.MetalName) AS MetalGroup, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY IFNULL(mm.InvoiceGroup, mm.MetalName)
    ORDER BY TotalAmount DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingSalesTrendChart //
CREATE PROCEDURE GetCastingSalesTrendChart(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `MetalGroup` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerName` VARCHAR(500),
    IN `MetalName` VARCHAR(500),
    IN `CustomerGroup` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `SeriesId` INT)
BEGIN
    SELECT YEAR(dm.DispatchDate) AS `Year`, MONTH(dm.DispatchDate) AS `Month`, DATE_FORMAT(dm.DispatchDate, '%b-%Y') AS MonthName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY YEAR(dm.DispatchDate), MONTH(dm.DispatchDate), DATE_FORMAT(dm.DispatchDate, '%b-%Y')
    ORDER BY `Year`, `Month`;
END //

DROP PROCEDURE IF EXISTS GetSalesAmountTrendMoMChart //
CREATE PROCEDURE GetSalesAmountTrendMoMChart(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(dm.DispatchDate, '%b') AS month, YEAR(dm.DispatchDate) AS Year, MONTH(dm.DispatchDate) AS MonthNo, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND dm.DispatchDate >= DATE_SUB(CURDATE(), INTERVAL 12 MONTH)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY YEAR(dm.DispatchDate), MONTH(dm.DispatchDate), DATE_FORMAT(dm.DispatchDate, '%b')
    ORDER BY Year, MonthNo;
END //

DROP PROCEDURE IF EXISTS GetSalesAmountTrendMoMChartDownload //
CREATE PROCEDURE GetSalesAmountTrendMoMChartDownload(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(dm.DispatchDate, '%b') AS month, YEAR(dm.DispatchDate) AS Year, MONTH(dm.DispatchDate) AS MonthNo, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND dm.DispatchDate >= DATE_SUB(CURDATE(), INTERVAL 12 MONTH)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY YEAR(dm.DispatchDate), MONTH(dm.DispatchDate), DATE_FORMAT(dm.DispatchDate, '%b')
    ORDER BY Year, MonthNo;
END //

DROP PROCEDURE IF EXISTS GetSalesAmountTrendMoMChartDrillThrough //
CREATE PROCEDURE GetSalesAmountTrendMoMChartDrillThrough(IN `Month` VARCHAR(500),
    IN `YearId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cu.CustomerName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(`Month`, 0) = 0 OR MONTH(dm.DispatchDate) = `Month`)
      AND (IFNULL(YearId, 0) = 0 OR YEAR(dm.DispatchDate) = YearId)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cu.CustomerName
    ORDER BY TotalAmount DESC;
END //

DROP PROCEDURE IF EXISTS GetTop10SalesItems //
CREATE PROCEDURE GetTop10SalesItems(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingName AS ItemName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cm.CastingName
    ORDER BY TotalAmount DESC
    LIMIT 10;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseComparisonAnalysis //
CREATE PROCEDURE GetCastingWiseComparisonAnalysis(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `IsProductionDate` TINYINT(1),
    IN `MetalGroup` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, cu.CustomerName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName, cu.CustomerName
    ORDER BY TotalAmount DESC;
END //

DROP PROCEDURE IF EXISTS GetComparisionAnalysis //
CREATE PROCEDURE GetComparisionAnalysis(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CustomerGroupId` CHAR(36),
    IN `Active` TINYINT(1),
    IN `IsProductionDate` TINYINT(1),
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cu.CustomerName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(CustomerGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cu.CustomerGroupId = CustomerGroupId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cu.CustomerName
    ORDER BY TotalAmount DESC;
END //

DROP PROCEDURE IF EXISTS GetBusinessAnalysisDetails //
CREATE PROCEDURE GetBusinessAnalysisDetails(IN `TopResult` INT,
    IN `StartTime` DATETIME,
    IN `EndDate` DATETIME,
    IN `CompareStartDate` DATETIME,
    IN `CompareEndDate` DATETIME,
    IN `Active` TINYINT(1),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    DECLARE TopCount INT DEFAULT IF(IFNULL(TopResult, 0) > 0, TopResult, 1000000);
    SELECT cu.CustomerName,
        ROUND(SUM(IF(dm.DispatchDate >= DATE(StartTime) AND dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY), dt.Qty * dt.Rate, 0)), 2) AS CurrentAmount,
        ROUND(SUM(IF(dm.DispatchDate >= DATE(CompareStartDate) AND dm.DispatchDate < DATE_ADD(DATE(CompareEndDate), INTERVAL 1 DAY), dt.Qty * dt.Rate, 0)), 2) AS CompareAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cu.CustomerName
    ORDER BY CurrentAmount DESC
    LIMIT TopCount;
END //

DROP PROCEDURE IF EXISTS GetBusinessAnalysisItems //
CREATE PROCEDURE GetBusinessAnalysisItems(IN `StartTime` DATETIME,
    IN `EndDate` DATETIME,
    IN `CompareStartDate` DATETIME,
    IN `CompareEndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName,
        ROUND(SUM(IF(dm.DispatchDate >= DATE(StartTime) AND dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY), dt.Qty * dt.Rate, 0)), 2) AS CurrentAmount,
        ROUND(SUM(IF(dm.DispatchDate >= DATE(CompareStartDate) AND dm.DispatchDate < DATE_ADD(DATE(CompareEndDate), INTERVAL 1 DAY), dt.Qty * dt.Rate, 0)), 2) AS CompareAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName
    ORDER BY CurrentAmount DESC;
END //

DROP PROCEDURE IF EXISTS HSNSalesSummaryReport //
CREATE PROCEDURE HSNSalesSummaryReport(IN `FromDate` DATETIME,
    IN `ToDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantString` VARCHAR(500))
BEGIN
    SELECT IFNULL(mm.InvoiceGroup, mm.MetalName) AS HSNGroup, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TaxableAmount, ROUND(SUM(dt.Qty * dt.Rate * IFNULL(dm.TaxPer, 0) / 100), 2) AS TaxAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantString) > 0)
    GROUP BY IFNULL(mm.InvoiceGroup, mm.MetalName)
    ORDER BY HSNGroup;
END //

DROP PROCEDURE IF EXISTS SalesReport //
CREATE PROCEDURE SalesReport(IN `CustomerId` CHAR(36),
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME,
    IN `EntityId` INT,
    IN `Active` TINYINT(1),
    IN `SeriesId` INT,
    IN `CondOfSupply` INT,
    IN `TypeOfVoucher` INT)
BEGIN
    SELECT dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, cu.CustomerName, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight), 2) AS TotalWeight, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TaxableAmount, ROUND(SUM(dt.Qty * dt.Rate * IFNULL(dm.TaxPer, 0) / 100), 2) AS TaxAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
    GROUP BY dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, cu.CustomerName
    ORDER BY dm.DispatchDate, dm.DispatchID;
END //

DROP PROCEDURE IF EXISTS SalesVsReturn //
CREATE PROCEDURE SalesVsReturn(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `Active` TINYINT(1),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `DispatchId` INT,
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ItemName` VARCHAR(500),
    IN `ExcludeZeroValues` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, cu.CustomerName, SUM(dt.Qty) AS DispatchQty, IFNULL((SELECT SUM(rt.Qty) FROM CustomerReturnTrans rt JOIN CustomerReturn r ON r.CustomerReturnId = rt.CustomerReturnId WHERE r.CustomerId = dm.CustomerId AND rt.CastingId = dt.CastingId AND r.EntityId = dm.EntityId), 0) AS ReturnQty
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(ItemName, '') = '' OR cm.CastingName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY dm.CustomerId, dt.CastingId, dm.EntityId, cm.CastingCode, cm.CastingName, cu.CustomerName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS DispatchVsReturnData //
CREATE PROCEDURE DispatchVsReturnData(IN `CustomerId` CHAR(36),
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500))
BEGIN
    SELECT cu.CustomerName, SUM(dt.Qty) AS DispatchQty, ROUND(SUM(dt.Weight), 2) AS DispatchWeight,
        IFNULL((SELECT SUM(rt.Qty) FROM CustomerReturnTrans rt JOIN CustomerReturn r ON r.CustomerReturnId = rt.CustomerReturnId WHERE r.CustomerId = dm.CustomerId AND r.EntityId = EntityId
            AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(FromDate)) AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))), 0) AS ReturnQty
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0)
    GROUP BY dm.CustomerId, cu.CustomerName
    ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetDailySalesChart //
CREATE PROCEDURE GetDailySalesChart(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `Parameter` INT)
BEGIN
    SELECT DATE(dm.DispatchDate) AS `DATE`, ROUND(SUM(dt.Qty * dt.Rate), 2) AS TotalDeliverdAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
      AND dm.DispatchDate >= DATE_SUB(CURDATE(), INTERVAL IF(IFNULL(Parameter, 0) > 0, Parameter * 15, 30) DAY)
    GROUP BY DATE(dm.DispatchDate)
    ORDER BY DATE(dm.DispatchDate);
END //

DROP PROCEDURE IF EXISTS GetMonthwiseOrderVsSalesComparision //
CREATE PROCEDURE GetMonthwiseOrderVsSalesComparision(IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `FYear` VARCHAR(500),
    IN `Inkg` TINYINT(1),
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT m.MonthNo, DATE_FORMAT(STR_TO_DATE(CONCAT(FYear, '-', m.MonthNo, '-01'), '%Y-%m-%d'), '%b') AS `Month`,
        IFNULL((SELECT IF(IFNULL(Inkg, 0) = 1, SUM(ot.Weight * ot.Qty), SUM(ot.Qty * ot.Rate)) FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID WHERE om.IsDeleted = 0 AND om.IsCancel = 0 AND om.EntityId = EntityId AND YEAR(om.OrderDate) = FYear AND MONTH(om.OrderDate) = m.MonthNo
            AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)), 0) AS OrderValue,
        IFNULL((SELECT IF(IFNULL(Inkg, 0) = 1, SUM(dt.Weight), SUM(dt.Qty * dt.Rate)) FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityId AND YEAR(dm.DispatchDate) = FYear AND MONTH(dm.DispatchDate) = m.MonthNo
            AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingId) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)), 0) AS SalesValue
    FROM (SELECT 1 AS MonthNo UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9 UNION ALL SELECT 10 UNION ALL SELECT 11 UNION ALL SELECT 12) m
    ORDER BY m.MonthNo;
END //

DROP PROCEDURE IF EXISTS GetDispatchAdviceNo //
CREATE PROCEDURE GetDispatchAdviceNo(IN `EntityId` INT,
    IN `PlantString` VARCHAR(500),
    IN `IsDone` INT,
    IN `CustomerID` CHAR(36))
BEGIN
    SELECT dm.DispatchID AS DispatchAdviceId, dm.DispatchSlipNo AS DispatchAdviceNo, DATE(dm.DispatchDate) AS DispatchDate FROM DispatchMaster dm
    WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND (IFNULL(PlantString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantString) > 0)
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerID) AND (IFNULL(IsDone, 0) = 0 OR dm.IsApproveFinal = 1)
    ORDER BY dm.DispatchID DESC;
END //

DROP PROCEDURE IF EXISTS DispatchAdvicePendingReport //
CREATE PROCEDURE DispatchAdvicePendingReport(IN `FromDate` DATETIME,
    IN `ToDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantString` VARCHAR(500),
    IN `CustomerID` CHAR(36),
    IN `DispatchAdviceId` CHAR(36))
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS DispatchDate, dm.ChallanNo, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, dt.HeatNo, dt.Qty, dt.Weight, dt.Rate, ROUND(dt.Qty * dt.Rate, 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND dm.IsApproveFinal = 0
      AND (IFNULL(DispatchAdviceId, 0) = 0 OR dm.DispatchID = DispatchAdviceId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantString) > 0)
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerID)
    ORDER BY dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS GetSalesDashboardCount //
CREATE PROCEDURE GetSalesDashboardCount(IN `EntityId` BIGINT,
    IN `Plant` VARCHAR(500),
    IN `Parameter` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingCode` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT COUNT(DISTINCT dm.DispatchID) AS InvoiceCount, IFNULL(SUM(dt.Qty), 0) AS TotalQty, IFNULL(ROUND(SUM(dt.Weight), 2), 0) AS TotalWeight, IFNULL(ROUND(SUM(dt.Qty * dt.Rate), 2), 0) AS TotalAmount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(dm.PlantId, Plant) > 0)
      AND (IFNULL(CastingCode, '') = '' OR cm.CastingCode = CastingCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
    SELECT COUNT(DISTINCT om.OrderID) AS OrderCount, IFNULL(SUM(ot.Qty), 0) AS OrderQty, IFNULL(ROUND(SUM(ot.Qty * ot.Rate), 2), 0) AS OrderAmount
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0 AND om.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(om.PlantId, Plant) > 0)
      AND (IFNULL(CastingCode, '') = '' OR cm.CastingCode = CastingCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS GetItemWiseOrdervsDispatchDetail //
CREATE PROCEDURE GetItemWiseOrdervsDispatchDetail(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `FlagForCustomerGroup` TINYINT(1),
    IN `Active` TINYINT(1),
    IN `ExcluedZero` TINYINT(1),
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, cu.CustomerName, SUM(ot.Qty) AS OrderQty, SUM((SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)) AS DispatchQty, SUM(ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)) AS PendingQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(ExcluedZero, 0) = 0 OR ot.Qty > 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName, cu.CustomerName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS DailyProductionChart //
CREATE PROCEDURE DailyProductionChart(IN `StartDate` VARCHAR(500),
    IN `EndtDate` VARCHAR(500),
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `EntityId` BIGINT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS `DATE`, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND pb.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '') = '' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndtDate, '') = '' OR pb.ProductionDate < DATE_ADD(DATE(EndtDate), INTERVAL 1 DAY))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0) AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
    GROUP BY DATE(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(pb.ProductionDate);
END //

DROP PROCEDURE IF EXISTS DailyProductionChartMultiQuery //
CREATE PROCEDURE DailyProductionChartMultiQuery(IN `StartDate` VARCHAR(500),
    IN `EndtDate` VARCHAR(500),
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `EntityId` BIGINT)
BEGIN
    SELECT DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS `DATE`, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND pb.EntityId = EntityId 
      AND (IFNULL(StartDate, '') = '' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndtDate, '') = '' OR pb.ProductionDate < DATE_ADD(DATE(EndtDate), INTERVAL 1 DAY))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0) AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
    GROUP BY DATE(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(pb.ProductionDate);
END //

DROP PROCEDURE IF EXISTS TotalSpprDashboard //
CREATE PROCEDURE TotalSpprDashboard(IN `PageName` VARCHAR(500),
    IN `EntityId` BIGINT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT CAST(ROUND(SUM(IF(DATE(f.Dt) = DATE_SUB(CURDATE(), INTERVAL 1 DAY), f.Amount, 0)), 2) AS CHAR) AS Yesterday_Total, CAST(ROUND(SUM(IF(DATE(f.Dt) = CURDATE(), f.Amount, 0)), 2) AS CHAR) AS Today_Total,
        CAST(ROUND(SUM(IF(f.Dt >= DATE_FORMAT(CURDATE(), '%Y-%m-01'), f.Amount, 0)), 2) AS CHAR) AS TM_Total, CAST(ROUND(SUM(IF(f.Dt >= MAKEDATE(YEAR(CURDATE()), 1), f.Amount, 0)), 2) AS CHAR) AS TY_Total,
        CAST(ROUND(SUM(IF(DATE(f.Dt) = DATE_SUB(CURDATE(), INTERVAL 1 DAY), f.Weight, 0)), 2) AS CHAR) AS Yesterday_Total_Weight, CAST(ROUND(SUM(IF(DATE(f.Dt) = CURDATE(), f.Weight, 0)), 2) AS CHAR) AS Today_Total_Weight,
        CAST(ROUND(SUM(IF(f.Dt >= DATE_FORMAT(CURDATE(), '%Y-%m-01'), f.Weight, 0)), 2) AS CHAR) AS TM_Total_Weight, CAST(ROUND(SUM(IF(f.Dt >= MAKEDATE(YEAR(CURDATE()), 1), f.Weight, 0)), 2) AS CHAR) AS TY_Total_Weight
    FROM (SELECT 'Sales' AS PageName, dm.DispatchDate AS Dt, dm.CustomerId, cm.CastingName AS ItemName, dt.Qty * dt.Rate AS Amount, dt.Qty, dt.Weight, dm.EntityId, dm.PlantId FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      UNION ALL SELECT 'Production', cp.ProductionDate, cm.CustomerId, cm.CastingName, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.ProdQnty, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.EntityId, cp.PlantId FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId WHERE IFNULL(cp.IsDeleted, 0) = 0
      UNION ALL SELECT 'Purchase', pom.OrderDate, pom.SupplierId, pim.ItemName, pot.Qty * pot.Rate, pot.Qty, 0, pom.EntityId, pom.PlantId FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      UNION ALL SELECT 'Rejection', re.RejectionDate, cm.CustomerId, cm.CastingName, re.Quantity * IFNULL(cm.NetWeight, 0), re.Quantity, re.Quantity * IFNULL(cm.NetWeight, 0), re.EntityId, NULL FROM RejectionEntry re LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId) f
    WHERE f.PageName = PageName AND f.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(f.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS TotalSpprDashboardDetails //
CREATE PROCEDURE TotalSpprDashboardDetails(IN `PageName` VARCHAR(500),
    IN `PageCycle` VARCHAR(500),
    IN `EntityId` BIGINT,
    IN `PlantId` VARCHAR(500),
    IN `UserId` INT,
    IN `PrintCustomerCode` INT)
BEGIN
    SELECT f.CustomerId, IFNULL(cu.CustomerName, '') AS CustomerName, CAST(ROUND(SUM(f.Amount), 2) AS CHAR) AS TotalAmount
    FROM (SELECT 'Sales' AS PageName, dm.DispatchDate AS Dt, dm.CustomerId, cm.CastingName AS ItemName, dt.Qty * dt.Rate AS Amount, dt.Qty, dt.Weight, dm.EntityId, dm.PlantId FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      UNION ALL SELECT 'Production', cp.ProductionDate, cm.CustomerId, cm.CastingName, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.ProdQnty, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.EntityId, cp.PlantId FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId WHERE IFNULL(cp.IsDeleted, 0) = 0
      UNION ALL SELECT 'Purchase', pom.OrderDate, pom.SupplierId, pim.ItemName, pot.Qty * pot.Rate, pot.Qty, 0, pom.EntityId, pom.PlantId FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      UNION ALL SELECT 'Rejection', re.RejectionDate, cm.CustomerId, cm.CastingName, re.Quantity * IFNULL(cm.NetWeight, 0), re.Quantity, re.Quantity * IFNULL(cm.NetWeight, 0), re.EntityId, NULL FROM RejectionEntry re LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId) f LEFT JOIN CustomerMaster cu ON cu.CustomerId = f.CustomerId
    WHERE f.PageName = PageName AND f.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(f.PlantId, PlantId) > 0) AND (CASE IFNULL(PageCycle, '') WHEN 'Yesterday' THEN DATE(f.Dt) = DATE_SUB(CURDATE(), INTERVAL 1 DAY) WHEN 'Today' THEN DATE(f.Dt) = CURDATE() WHEN 'TM' THEN f.Dt >= DATE_FORMAT(CURDATE(), '%Y-%m-01') WHEN 'TY' THEN f.Dt >= MAKEDATE(YEAR(CURDATE()), 1) ELSE 1 = 1 END)
    GROUP BY f.CustomerId, cu.CustomerName ORDER BY SUM(f.Amount) DESC;
END //

DROP PROCEDURE IF EXISTS TotalSpprDashboardItemDetails //
CREATE PROCEDURE TotalSpprDashboardItemDetails(IN `PageName` VARCHAR(500),
    IN `PageCycle` VARCHAR(500),
    IN `CustomerId` VARCHAR(500),
    IN `EntityId` BIGINT,
    IN `ShowCastingName` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT IF(IFNULL(ShowCastingName, 1) = 1, f.ItemName, '') AS ItemName, CAST(ROUND(SUM(f.Amount), 2) AS CHAR) AS TotalAmount, CAST(SUM(f.Qty) AS CHAR) AS Qty, CAST(ROUND(SUM(f.Weight), 2) AS CHAR) AS TotalWeight
    FROM (SELECT 'Sales' AS PageName, dm.DispatchDate AS Dt, dm.CustomerId, cm.CastingName AS ItemName, dt.Qty * dt.Rate AS Amount, dt.Qty, dt.Weight, dm.EntityId, dm.PlantId FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      UNION ALL SELECT 'Production', cp.ProductionDate, cm.CustomerId, cm.CastingName, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.ProdQnty, cp.ProdQnty * IFNULL(cm.NetWeight, 0), cp.EntityId, cp.PlantId FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId WHERE IFNULL(cp.IsDeleted, 0) = 0
      UNION ALL SELECT 'Purchase', pom.OrderDate, pom.SupplierId, pim.ItemName, pot.Qty * pot.Rate, pot.Qty, 0, pom.EntityId, pom.PlantId FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      UNION ALL SELECT 'Rejection', re.RejectionDate, cm.CustomerId, cm.CastingName, re.Quantity * IFNULL(cm.NetWeight, 0), re.Quantity, re.Quantity * IFNULL(cm.NetWeight, 0), re.EntityId, NULL FROM RejectionEntry re LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId) f
    WHERE f.PageName = PageName AND f.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(f.PlantId, PlantId) > 0) AND (CASE IFNULL(PageCycle, '') WHEN 'Yesterday' THEN DATE(f.Dt) = DATE_SUB(CURDATE(), INTERVAL 1 DAY) WHEN 'Today' THEN DATE(f.Dt) = CURDATE() WHEN 'TM' THEN f.Dt >= DATE_FORMAT(CURDATE(), '%Y-%m-01') WHEN 'TY' THEN f.Dt >= MAKEDATE(YEAR(CURDATE()), 1) ELSE 1 = 1 END) AND (IFNULL(CustomerId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR f.CustomerId = CustomerId)
    GROUP BY IF(IFNULL(ShowCastingName, 1) = 1, f.ItemName, '') ORDER BY SUM(f.Amount) DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_InvoiceReportDataset //
CREATE PROCEDURE Fetch_InvoiceReportDataset(IN `EntityId` INT,
    IN `DispatchId` INT,
    IN `IsCastCodeEnable` TINYINT(1),
    IN `IsHeatwise` TINYINT(1),
    IN `IsInwardBatchWise` TINYINT(1))
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate AS dispatchdate, dm.ChallanNo, dm.CustomerId, cu.CustomerName, cu.CustomerCode, cu.GST, dm.TransporterName, dm.VehicleNo, dm.LRNo, dm.EwayBillNo, dm.CondOfSupply, dm.TaxPer, IFNULL(dm.CreatedBy, 0) AS CreatedBy,
        (SELECT ROUND(SUM(t.Qty * t.Rate), 2) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TaxableAmount, co.NameOfOrganization, co.Address AS CompanyAddress, co.GSTNo AS CompanyGSTNo
    FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN CompanyMaster co ON co.EntityId = dm.EntityId
    WHERE dm.DispatchID = DispatchId AND dm.EntityId = EntityId;
    SELECT IF(IFNULL(IsCastCodeEnable, 0) = 1, cm.CastingCode, cm.CastingName) AS ItemName, cm.CastingCode, IF(IFNULL(IsHeatwise, 0) = 1, t.HeatNo, '') AS HeatNo, SUM(t.Qty) AS Qty, ROUND(SUM(t.Weight), 2) AS Weight, t.Rate, ROUND(SUM(t.Qty * t.Rate), 2) AS Amount
    FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.DispatchID = DispatchId
    GROUP BY t.CastingId, cm.CastingName, cm.CastingCode, IF(IFNULL(IsHeatwise, 0) = 1, t.HeatNo, ''), t.Rate ORDER BY cm.CastingName;
    SELECT dm.TaxPer, ROUND(SUM(t.Qty * t.Rate) * dm.TaxPer / 100, 2) AS TaxAmount, ROUND(SUM(t.Qty * t.Rate) * (1 + dm.TaxPer / 100), 2) AS GrandTotal
    FROM DispatchMaster dm JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID WHERE dm.DispatchID = DispatchId GROUP BY dm.DispatchID, dm.TaxPer;
END //

DROP PROCEDURE IF EXISTS FetchDispatchDetails //
CREATE PROCEDURE FetchDispatchDetails(IN `DispatchId` INT,
    IN `EntityId` INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.ChallanNo, cu.CustomerName, dm.VehicleNo, dm.TransporterName, IFNULL(dm.CreatedBy, 0) AS CreatedBY FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchId AND dm.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS FetchDispatchMasterInfo //
CREATE PROCEDURE FetchDispatchMasterInfo(IN `DispatchId` INT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.ChallanNo, cu.CustomerName, dm.VehicleNo, dm.TransporterName, IFNULL(dm.CreatedBy, 0) AS CreatedBY FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId WHERE dm.DispatchID = DispatchId;
END //

DROP PROCEDURE IF EXISTS GetTransferToMachineShopData //
CREATE PROCEDURE GetTransferToMachineShopData(IN `DispatchId` INT)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, t.HeatNo, t.Qty, ROUND(t.Weight, 2) AS Weight, IFNULL(dm.CreatedBy, 0) AS CreatedBY FROM DispatchTrans t JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId WHERE t.DispatchID = DispatchId ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchDispatchDetailReport //
CREATE PROCEDURE FetchDispatchDetailReport(IN `DispatchId` INT,
    IN `IfActive` TINYINT(1),
    IN `EntityId` INT,
    IN `HeatFlag` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, IF(IFNULL(HeatFlag, 0) = 1, t.HeatNo, '') AS batchno, SUM(t.Qty) AS Qty, ROUND(SUM(t.Weight), 2) AS Weight
    FROM DispatchTrans t JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.DispatchID = DispatchId AND dm.EntityId = EntityId AND (IFNULL(IfActive, 0) = 0 OR dm.IsCancel = 0)
    GROUP BY cm.CastingCode, cm.CastingName, IF(IFNULL(HeatFlag, 0) = 1, t.HeatNo, '') ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchPackingDetails //
CREATE PROCEDURE FetchPackingDetails(IN `DispatchId` INT)
BEGIN
    SELECT cm.CastingName, t.HeatNo AS batchno, t.Qty, ROUND(t.Weight, 2) AS Weight FROM DispatchTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId WHERE t.DispatchID = DispatchId ORDER BY t.DispatchTransId;
    SELECT COUNT(*) AS TotalPackages, IFNULL(SUM(t.Qty), 0) AS TotalQty, IFNULL(ROUND(SUM(t.Weight), 2), 0) AS TotalWeight FROM DispatchTrans t WHERE t.DispatchID = DispatchId;
END //

-- Dispatch register and transfers between plants (a transfer is a dispatch with ToPlantId)

DROP PROCEDURE IF EXISTS GetInterplantDispatchRecords //
CREATE PROCEDURE GetInterplantDispatchRecords(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN DispatchId INT, IN ChallanNo VARCHAR(100), IN CastingName VARCHAR(200), IN SeriesId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN IsExport TINYINT(1), IN EntityId INT, IN PlantId VARCHAR(200), IN PageName VARCHAR(100), IN IsCancel TINYINT(1), IN CondOfSupply INT, IN PurchaseItemId CHAR(36), IN ItemName VARCHAR(200), IN IsProforma INT, IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50), IN InitialLoad INT, IN IsCustomerCode TINYINT(1), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.ChallanNo, dm.CustomerId, cu.CustomerName, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName, dm.SeriesId, dm.VehicleNo, dm.TransporterName, dm.IsCancel, dm.InwardNo, dm.InwardDate,
           (SELECT SUM(t.Qty) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalQty,
           (SELECT SUM(t.Weight) FROM DispatchTrans t WHERE t.DispatchID = dm.DispatchID) AS TotalWeight
    FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.IsCancel = IFNULL(IsCancel, 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId) AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo LIKE CONCAT('%', ChallanNo, '%')) AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.DispatchDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND dm.IsExport = IFNULL(IsExport, 0) AND dm.IsProforma = IFNULL(IsProforma, 0) AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0 OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(PageName, '') <> 'Transfer' OR dm.ToPlantId IS NOT NULL)
      AND EXISTS (SELECT 1 FROM DispatchTrans t LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId WHERE t.DispatchID = dm.DispatchID
                  AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
                  AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode))
    ORDER BY dm.DispatchDate DESC, dm.DispatchID DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetInterplantDispatchTotalRecordsCount //
CREATE PROCEDURE GetInterplantDispatchTotalRecordsCount(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN DispatchId INT, IN ChallanNo VARCHAR(100), IN CastingName VARCHAR(200), IN SeriesId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN IsExport TINYINT(1), IN EntityId INT, IN PlantId VARCHAR(200), IN PageName VARCHAR(100), IN IsCancel TINYINT(1), IN CondOfSupply INT, IN PurchaseItemId CHAR(36), IN ItemName VARCHAR(200), IN IsProforma INT, IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50))
BEGIN
    SELECT COUNT(*) FROM DispatchMaster dm
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND dm.IsCancel = IFNULL(IsCancel, 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId) AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId)
      AND (IFNULL(ChallanNo, '') = '' OR dm.ChallanNo LIKE CONCAT('%', ChallanNo, '%')) AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.DispatchDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND dm.IsExport = IFNULL(IsExport, 0) AND dm.IsProforma = IFNULL(IsProforma, 0) AND (IFNULL(CondOfSupply, 0) = 0 OR dm.CondOfSupply = CondOfSupply)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0 OR FIND_IN_SET(dm.ToPlantId, PlantId) > 0)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(PageName, '') <> 'Transfer' OR dm.ToPlantId IS NOT NULL)
      AND EXISTS (SELECT 1 FROM DispatchTrans t LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId WHERE t.DispatchID = dm.DispatchID
                  AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
                  AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode));
END //

DROP PROCEDURE IF EXISTS DispatchDownloadReport //
CREATE PROCEDURE DispatchDownloadReport(IN DispatchId INT, IN EntityId INT, IN SeriesId INT, IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN Type VARCHAR(50), IN FromPlant INT, IN ToPlant INT, IN HeatNo VARCHAR(100), IN HeatCode VARCHAR(50))
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, dm.ChallanNo, dm.CustomerId, cu.CustomerName, dm.PlantId AS FromPlant, fp.PlantName AS FromPlantName, dm.ToPlantId AS ToPlant, tp.PlantName AS ToPlantName, dm.SeriesId, dm.VehicleNo, dm.TransporterName, dm.IsCancel, dm.InwardNo, dm.InwardDate, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.HeatCode, t.Qty, t.Weight
    FROM DispatchMaster dm LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN PlantMaster fp ON fp.PlantId = dm.PlantId LEFT JOIN PlantMaster tp ON tp.PlantId = dm.ToPlantId JOIN DispatchTrans t ON t.DispatchID = dm.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE dm.EntityId = EntityId AND dm.IsDeleted = 0 AND (IFNULL(DispatchId, 0) = 0 OR dm.DispatchID = DispatchId) AND (IFNULL(SeriesId, 0) = 0 OR dm.SeriesId = SeriesId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR t.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR dm.DispatchDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR dm.DispatchDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(Type, '') <> 'Transfer' OR dm.ToPlantId IS NOT NULL)
      AND (IFNULL(FromPlant, 0) = 0 OR dm.PlantId = FromPlant) AND (IFNULL(ToPlant, 0) = 0 OR dm.ToPlantId = ToPlant)
      AND (IFNULL(HeatNo, '') = '' OR t.HeatNo = HeatNo) AND (IFNULL(HeatCode, '') = '' OR t.HeatCode = HeatCode)
    ORDER BY dm.DispatchDate DESC, dm.DispatchID DESC, t.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS GetRejDispatchRecords //
CREATE PROCEDURE GetRejDispatchRecords(IN EntityId INT, IN DispatchId INT)
BEGIN
    SELECT t.DispatchID, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.Qty, SUM(re.Quantity) AS RejectedQty
    FROM DispatchTrans t JOIN DispatchMaster dm ON dm.DispatchID = t.DispatchID LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    JOIN RejectionEntry re ON re.CastingId = t.CastingId AND IFNULL(re.HeatNo, '') = IFNULL(t.HeatNo, '') AND re.IsDeleted = 0
    WHERE dm.EntityId = EntityId AND t.DispatchID = DispatchId
    GROUP BY t.DispatchTransId, t.DispatchID, t.CastingId, c.CastingCode, c.CastingName, t.HeatNo, t.Qty ORDER BY c.CastingCode;
END //

DELIMITER ;
