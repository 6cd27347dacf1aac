

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetAccountReceivable //
CREATE PROCEDURE GetAccountReceivable(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cu.CustomerName, dm.DispatchSlipNo, DATE(dm.DispatchDate) AS InvoiceDate, DATE_ADD(DATE(dm.DispatchDate), INTERVAL IFNULL(cu.PaymentTermsInDays, 0) DAY) AS DueDate, ROUND(inv.InvoiceAmount, 2) AS InvoiceAmount, ROUND(IFNULL(rc.ReceivedAmount, 0), 2) AS ReceivedAmount, ROUND(inv.InvoiceAmount - IFNULL(rc.ReceivedAmount, 0), 2) AS BalanceAmount, DATEDIFF(CURDATE(), DATE(dm.DispatchDate)) AS Days
    FROM DispatchMaster dm JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId JOIN (SELECT d.DispatchID, ROUND(SUM(d.Qty * d.Rate) * (1 + IFNULL(m.TaxPer, 0) / 100), 2) AS InvoiceAmount FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID GROUP BY d.DispatchID, m.TaxPer) inv ON inv.DispatchID = dm.DispatchID LEFT JOIN (SELECT r.DispatchID, SUM(r.Amount) AS ReceivedAmount FROM PaymentReceipt r GROUP BY r.DispatchID) rc ON rc.DispatchID = dm.DispatchID
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND inv.InvoiceAmount > IFNULL(rc.ReceivedAmount, 0)
      AND (IFNULL(`All`, 0) = 1 OR (IFNULL(Due, 0) = 1 AND DATE_ADD(DATE(dm.DispatchDate), INTERVAL IFNULL(cu.PaymentTermsInDays, 0) DAY) >= CURDATE()) OR (IFNULL(OverDue, 0) = 1 AND DATE_ADD(DATE(dm.DispatchDate), INTERVAL IFNULL(cu.PaymentTermsInDays, 0) DAY) < CURDATE()) OR (IFNULL(Due, 0) = 0 AND IFNULL(OverDue, 0) = 0))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    ORDER BY cu.CustomerName, dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS GetAccountReceivableReport //
CREATE PROCEDURE GetAccountReceivableReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    CALL GetAccountReceivable(`StartDate`, `EndDate`, `CustomerId`, `All`, `Due`, `OverDue`, `EntityId`, `PlantId`);
END //

DROP PROCEDURE IF EXISTS GetAccountReceivableReportCustomrtWise //
CREATE PROCEDURE GetAccountReceivableReportCustomrtWise(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT dm.CustomerId, cu.CustomerName, ROUND(SUM(inv.InvoiceAmount), 2) AS InvoiceAmount, ROUND(SUM(IFNULL(rc.ReceivedAmount, 0)), 2) AS ReceivedAmount, ROUND(SUM(inv.InvoiceAmount - IFNULL(rc.ReceivedAmount, 0)), 2) AS BalanceAmount
    FROM DispatchMaster dm JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId JOIN (SELECT d.DispatchID, ROUND(SUM(d.Qty * d.Rate) * (1 + IFNULL(m.TaxPer, 0) / 100), 2) AS InvoiceAmount FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID GROUP BY d.DispatchID, m.TaxPer) inv ON inv.DispatchID = dm.DispatchID LEFT JOIN (SELECT r.DispatchID, SUM(r.Amount) AS ReceivedAmount FROM PaymentReceipt r GROUP BY r.DispatchID) rc ON rc.DispatchID = dm.DispatchID
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND inv.InvoiceAmount > IFNULL(rc.ReceivedAmount, 0)
      AND (IFNULL(`All`, 0) = 1 OR (IFNULL(Due, 0) = 1 AND DATE_ADD(DATE(dm.DispatchDate), INTERVAL IFNULL(cu.PaymentTermsInDays, 0) DAY) >= CURDATE()) OR (IFNULL(OverDue, 0) = 1 AND DATE_ADD(DATE(dm.DispatchDate), INTERVAL IFNULL(cu.PaymentTermsInDays, 0) DAY) < CURDATE()) OR (IFNULL(Due, 0) = 0 AND IFNULL(OverDue, 0) = 0))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustomerId)
      AND dm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    GROUP BY dm.CustomerId, cu.CustomerName
    ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomerPaymentDetails //
CREATE PROCEDURE GetCustomerPaymentDetails(IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT dm.DispatchSlipNo, DATE(r.ReceiptDate) AS ReceiptDate, r.Amount FROM PaymentReceipt r JOIN DispatchMaster dm ON dm.DispatchID = r.DispatchID
    WHERE dm.CustomerId = CustomerId AND r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)
    ORDER BY r.ReceiptDate;
END //

DROP PROCEDURE IF EXISTS GetAccountPaybleData //
CREATE PROCEDURE GetAccountPaybleData(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT su.CustomerName, g.GRNNo, DATE(g.GRNDate) AS GRNDate, DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) AS DueDate, ROUND(SUM(gi.Qty * gi.Rate), 2) AS Amount, DATEDIFF(CURDATE(), DATE(g.GRNDate)) AS Days
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(`All`, 0) = 1 OR (IFNULL(Due, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) >= CURDATE()) OR (IFNULL(OverDue, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) < CURDATE()) OR (IFNULL(Due, 0) = 0 AND IFNULL(OverDue, 0) = 0))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
      AND g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
    GROUP BY g.GRNId, su.CustomerName, g.GRNNo, g.GRNDate, su.PaymentTermsInDays
    ORDER BY su.CustomerName, g.GRNDate;
END //

DROP PROCEDURE IF EXISTS GetAccountPaybleDetails //
CREATE PROCEDURE GetAccountPaybleDetails(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT su.CustomerName, g.GRNNo, DATE(g.GRNDate) AS GRNDate, DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) AS DueDate, ROUND(SUM(gi.Qty * gi.Rate), 2) AS Amount, DATEDIFF(CURDATE(), DATE(g.GRNDate)) AS Days
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(`All`, 0) = 1 OR (IFNULL(Due, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) >= CURDATE()) OR (IFNULL(OverDue, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) < CURDATE()) OR (IFNULL(Due, 0) = 0 AND IFNULL(OverDue, 0) = 0))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
      AND g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
    GROUP BY g.GRNId, su.CustomerName, g.GRNNo, g.GRNDate, su.PaymentTermsInDays
    ORDER BY su.CustomerName, g.GRNDate;
END //

DROP PROCEDURE IF EXISTS GetAccountPaybleReport //
CREATE PROCEDURE GetAccountPaybleReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CustomerId` CHAR(36),
    IN `All` TINYINT(1),
    IN `Due` TINYINT(1),
    IN `OverDue` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT g.SupplierId AS CustomerId, su.CustomerName, ROUND(SUM(gi.Qty * gi.Rate), 2) AS Amount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(`All`, 0) = 1 OR (IFNULL(Due, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) >= CURDATE()) OR (IFNULL(OverDue, 0) = 1 AND DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(su.PaymentTermsInDays, 0) DAY) < CURDATE()) OR (IFNULL(Due, 0) = 0 AND IFNULL(OverDue, 0) = 0))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
      AND g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
    GROUP BY g.SupplierId, su.CustomerName
    ORDER BY su.CustomerName;
END //

DELIMITER ;
