DELIMITER //

-- The entity's settings (of the page's group, when one is given).
DROP PROCEDURE IF EXISTS AllConfigarationSettings //
CREATE PROCEDURE AllConfigarationSettings(IN EntityId INT, IN PageName VARCHAR(100))
BEGIN
    SELECT c.ConfigGroup, c.ConfigName, c.ConfigValue FROM ConfigurationSetting c
    WHERE c.EntityId = EntityId AND (IFNULL(PageName, '') = '' OR c.ConfigGroup = PageName)
    ORDER BY c.ConfigGroup, c.ConfigName;
END //

-- The e-way bill data of the job-out's challan: the consignor (the company), then the challan's lines with the consignee.
DROP PROCEDURE IF EXISTS EwayData //
CREATE PROCEDURE EwayData(IN JOId BIGINT, IN EntityId INT)
BEGIN
    SELECT co.EntityId, co.NameOfOrganization AS ConsignorName, co.Address AS ConsignorAddress, co.GSTNo AS ConsignorGST
    FROM CompanyMaster co WHERE co.EntityId = EntityId;
    SELECT l.JOID, l.JONO, l.JODate, l.SupplierName AS ConsigneeName, l.SupplierGST AS ConsigneeGST,
        IFNULL(l.CastingName, l.ItemName) AS ProductName, l.Qty, l.Weight, l.Rate, l.Amount AS TaxableValue, l.GSTPercent,
        ROUND(l.Amount * l.GSTPercent / 100, 2) AS GSTAmount, l.VehicleNo, l.TransporterName, l.EwayBillNo
    FROM JobOutChallan j JOIN vwJobOut l ON l.JONO = j.ChallanNo AND l.EntityId = j.EntityId
    WHERE j.JobOutChallanId = JOId AND j.EntityId = EntityId
    ORDER BY l.JOID;
END //

-- Who made the job-out and who changed it last.
DROP PROCEDURE IF EXISTS GetEditlogJobOut //
CREATE PROCEDURE GetEditlogJobOut(IN JOId BIGINT)
BEGIN
    SELECT j.JobOutChallanId AS JOID, j.ChallanNo AS JONO, cu.UserName AS CreatedBy, j.CreatedOn, uu.UserName AS UpdatedBy, j.UpdatedOn
    FROM JobOutChallan j
    LEFT JOIN UserMaster cu ON cu.UserId = j.CreatedBy
    LEFT JOIN UserMaster uu ON uu.UserId = j.UpdatedBy
    WHERE j.JobOutChallanId = JOId;
END //

DELIMITER ;
