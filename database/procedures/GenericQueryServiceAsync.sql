DELIMITER //

-- Procedures that ProductionProcessServiceAsync runs through IGenericQueryServiceAsync: the app's melting entry (App_ManageProduction)
-- and the web page's melting/pouring entry (PourEntry). Their grids come as DataTable XML (<DocumentElement><Row>...</Row>...);
-- they are read with ExtractValue and handed, as JSON rows, to the procedures that store the same grids for the melting page.

-- The rows at RowPath as a JSON array of objects, one member per field ("name" or "xmlName=jsonName"); empty values are null.
DROP PROCEDURE IF EXISTS XmlRowsToJson //
CREATE PROCEDURE XmlRowsToJson(IN Xml LONGTEXT, IN RowPath VARCHAR(500), IN Fields VARCHAR(1000), OUT RowsJson LONGTEXT)
BEGIN
    DECLARE vCount INT DEFAULT IFNULL(ExtractValue(IFNULL(Xml, ''), CONCAT('count(', RowPath, ')')), 0);
    DECLARE vFields INT DEFAULT 1 + CHAR_LENGTH(Fields) - CHAR_LENGTH(REPLACE(Fields, ',', ''));
    DECLARE vRow INT DEFAULT 1;
    DECLARE vField INT;
    DECLARE vName VARCHAR(200);
    DECLARE vLine LONGTEXT;
    SET RowsJson = '';
    WHILE vRow <= vCount DO
        SET vLine = '{}', vField = 1;
        WHILE vField <= vFields DO
            SET vName = SUBSTRING_INDEX(SUBSTRING_INDEX(Fields, ',', vField), ',', -1);
            SET vLine = JSON_INSERT(vLine, CONCAT('$.', SUBSTRING_INDEX(vName, '=', -1)),
                NULLIF(XmlValue(Xml, CONCAT(RowPath, '[', vRow, ']/', SUBSTRING_INDEX(vName, '=', 1))), ''));
            SET vField = vField + 1;
        END WHILE;
        SET RowsJson = CONCAT(RowsJson, IF(vRow > 1, ',', ''), vLine), vRow = vRow + 1;
    END WHILE;
    SET RowsJson = CONCAT('[', RowsJson, ']');
END //

-- The charge grid (ChargingTable rows, each with its stock batches as a nested BatchDetails table) as SaveMeltingCharge reads it.
DROP PROCEDURE IF EXISTS MeltingChargeXmlToJson //
CREATE PROCEDURE MeltingChargeXmlToJson(IN ChargeXml LONGTEXT, OUT ChargeRows LONGTEXT)
BEGIN
    DECLARE vCount INT DEFAULT IFNULL(ExtractValue(IFNULL(ChargeXml, ''), 'count(/*/ChargingTable)'), 0);
    DECLARE vRow INT DEFAULT 1;
    DECLARE vBatches LONGTEXT;
    CALL XmlRowsToJson(ChargeXml, '/*/ChargingTable', 'purchaseitemid,chargingQnty,ExcludeInConsumption', ChargeRows);
    WHILE vRow <= vCount DO
        CALL XmlRowsToJson(ChargeXml, CONCAT('/*/ChargingTable[', vRow, ']/BatchDetails//BatchDetails'), 'RawBatchId,PurchaseItemId,ConsumptionQty', vBatches);
        SET ChargeRows = JSON_SET(ChargeRows, CONCAT('$[', vRow - 1, '].BatchDetails'), JSON_EXTRACT(vBatches, '$'));
        SET vRow = vRow + 1;
    END WHILE;
END //

-- The app's melting entry (P_Parameter 1, the insert): a heat (BatchType 3) with its tappings and its charge lines, each line's stock
-- batches taken out of their stock; the melt plan it was entered against is kept where CheckMeltingExist looks for it.
DROP PROCEDURE IF EXISTS App_ManageProduction //
CREATE PROCEDURE App_ManageProduction(IN P_Parameter INT, IN CreatedBY INT, IN CreatedOn DATETIME, IN EntityId INT, IN Furnaceid INT, IN NoofHeat INT,
    IN PlantId INT, IN PlanMasterID BIGINT, IN batchno VARCHAR(100), IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN ProductionDate DATETIME, IN MetalID INT,
    IN EmployeeId INT, IN LogsheetNo VARCHAR(50), IN TimeDuration VARCHAR(50), IN Reason VARCHAR(500), IN FurnaceReadingDiff VARCHAR(50),
    IN MeterReadingDiff VARCHAR(50), IN FurnaceMultiplicationFactor VARCHAR(50), IN CM INT, IN IBW INT, IN MeltingTemp VARCHAR(50),
    IN FirstBoxPouringTemp VARCHAR(50), IN LastBoxPouringTemp VARCHAR(50), IN StartTime DATETIME, IN EndTime DATETIME, IN FurnaceReadingStart VARCHAR(50),
    IN FurnaceReadingEnd VARCHAR(50), IN MeterReadingStart VARCHAR(50), IN MeterReadingEnd VARCHAR(50), IN ElectricMeterReadingUnitConsumed VARCHAR(50),
    IN FurnaceUnitConsumed VARCHAR(50), IN TappingDetails LONGTEXT, IN ChargeTable LONGTEXT, IN TotalChargingEntry DOUBLE)
BEGIN
    DECLARE vBatch BIGINT;
    DECLARE vTappings LONGTEXT;
    DECLARE vCharges LONGTEXT;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, EntityId, PlantId, MetalId, MetalName, FurnaceId, Furnace, Shift, BatchType, ProductionDate, OperatorId, LogsheetNo,
        StartTime, EndTime, TimeDuration, MeltingTemp, FirstBoxPouringTemp, LastBoxPouringTemp, Electricalreadingfrom, Electricalreadingto, Electricalreadingused,
        ElectricMeterReadingUnitConsumed, HeatTimeReason, CreatedBy, CreatedOn)
    SELECT batchno, batchno, EntityId, NULLIF(PlantId, 0), NULLIF(MetalID, 0), (SELECT m.MetalName FROM MetalMaster m WHERE m.MetalId = MetalID), NULLIF(Furnaceid, 0),
           IFNULL(Furnace, (SELECT f.FurnaceName FROM FurnaceMaster f WHERE f.FurnaceId = Furnaceid)), Shift, 3, IF(YEAR(ProductionDate) > 1, ProductionDate, NOW()),
           IFNULL(EmployeeId, 0), LogsheetNo, IF(YEAR(StartTime) > 1, DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), NULL),
           IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), NULL), TimeDuration, MeltingTemp, FirstBoxPouringTemp, LastBoxPouringTemp,
           MeterReadingStart, MeterReadingEnd, MeterReadingDiff, ElectricMeterReadingUnitConsumed, Reason, CreatedBY, IF(YEAR(CreatedOn) > 1, CreatedOn, NOW());
    SET vBatch = LAST_INSERT_ID();
    IF IFNULL(PlanMasterID, 0) > 0 THEN
        INSERT INTO PouringDetail (BatchId, DetailType, PlanMasterId) VALUES (vBatch, 'Reason', PlanMasterID);
    END IF;
    CALL XmlRowsToJson(TappingDetails, '/*/TappingDetails', 'SrNo,TappingTime,Temp=TappingTemp', vTappings);
    CALL SaveMeltingTappingLining(vBatch, Furnaceid, vTappings, NULL);
    CALL MeltingChargeXmlToJson(ChargeTable, vCharges);
    CALL SaveMeltingCharge(vBatch, EntityId, PlantId, vCharges);
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details) VALUES (vBatch, 'Melting', 'Insert', CONCAT('User ', CreatedBY));
END //

-- The web page's new melting entry (Parameter 12, the insert; a pouring heat, BatchType 1, when isPouring): the heat with its tappings,
-- linings, charge lines (their stock batches taken out of stock), return material and photos, as InsertProductionSandPouring stores them.
DROP PROCEDURE IF EXISTS PourEntry //
CREATE PROCEDURE PourEntry(IN Parameter INT, IN CreatedBY INT, IN CreatedOn DATETIME, IN EntityId INT, IN Furnaceid INT, IN NoofHeat INT, IN OurEntryNo VARCHAR(50),
    IN batchno VARCHAR(100), IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN ProductionDate DATETIME, IN MetalID INT, IN EmployeeId INT, IN LogsheetNo VARCHAR(50),
    IN TimeDuration VARCHAR(50), IN Reason VARCHAR(500), IN FurnaceReadingDiff VARCHAR(50), IN MeterReadingDiff VARCHAR(50),
    IN FurnaceMultiplicationFactor VARCHAR(50), IN MeterMultiplicationFactor VARCHAR(50), IN MeltingTemp VARCHAR(50), IN FirstBoxPouringTemp VARCHAR(50),
    IN LastBoxPouringTemp VARCHAR(50), IN StartTime DATETIME, IN EndTime DATETIME, IN SuperHeatTime DATETIME, IN FurnaceReadingStart VARCHAR(50),
    IN FurnaceReadingEnd VARCHAR(50), IN MeterReadingStart VARCHAR(50), IN MeterReadingEnd VARCHAR(50), IN ElectricMeterReadingUnitConsumed VARCHAR(50),
    IN FurnaceUnitConsumed VARCHAR(50), IN TappingDetails LONGTEXT, IN LiningDetails LONGTEXT, IN ChargeTable LONGTEXT, IN RR LONGTEXT, IN isPouring TINYINT(1),
    IN ImagePathDetails LONGTEXT, IN TotalChargingEntry DOUBLE, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN PlantId INT,
    IN PlanMasterID BIGINT, IN IsMeltConvertToRR TINYINT(1))
BEGIN
    DECLARE vBatch BIGINT;
    DECLARE vTappings LONGTEXT;
    DECLARE vLinings LONGTEXT;
    DECLARE vCharges LONGTEXT;
    DECLARE vReturns LONGTEXT;
    DECLARE vImages LONGTEXT;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, EntityId, PlantId, MetalId, MetalName, FurnaceId, Furnace, Shift, BatchType, EntryNo, ProductionDate, OperatorId,
        LogsheetNo, StartTime, EndTime, TimeDuration, MeltingTemp, FirstBoxPouringTemp, LastBoxPouringTemp, Electricalreadingfrom, Electricalreadingto,
        Electricalreadingused, MeterMultiplicationFactor, ElectricMeterReadingUnitConsumed, HeatTimeReason, CreatedBy, CreatedOn)
    SELECT batchno, batchno, EntityId, NULLIF(PlantId, 0), NULLIF(MetalID, 0), (SELECT m.MetalName FROM MetalMaster m WHERE m.MetalId = MetalID), NULLIF(Furnaceid, 0),
           IFNULL(Furnace, (SELECT f.FurnaceName FROM FurnaceMaster f WHERE f.FurnaceId = Furnaceid)), Shift, IF(isPouring, 1, 3), OurEntryNo,
           IF(YEAR(ProductionDate) > 1, ProductionDate, NOW()), IFNULL(EmployeeId, 0), LogsheetNo,
           IF(YEAR(StartTime) > 1, DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), NULL), IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), NULL),
           TimeDuration, MeltingTemp, FirstBoxPouringTemp, LastBoxPouringTemp, MeterReadingStart, MeterReadingEnd, MeterReadingDiff, MeterMultiplicationFactor,
           ElectricMeterReadingUnitConsumed, Reason, CreatedBY, IF(YEAR(CreatedOn) > 1, CreatedOn, NOW());
    SET vBatch = LAST_INSERT_ID();
    IF IFNULL(PlanMasterID, 0) > 0 THEN
        INSERT INTO PouringDetail (BatchId, DetailType, PlanMasterId) VALUES (vBatch, 'Reason', PlanMasterID);
    END IF;
    CALL XmlRowsToJson(TappingDetails, '/*/TappingDetails', 'SrNo,TappingTime,TappingQty,TappingTemp', vTappings);
    CALL XmlRowsToJson(LiningDetails, '/*/LiningDetails', 'LiningNo', vLinings);
    CALL SaveMeltingTappingLining(vBatch, Furnaceid, vTappings, vLinings);
    CALL MeltingChargeXmlToJson(ChargeTable, vCharges);
    CALL SaveMeltingCharge(vBatch, EntityId, PlantId, vCharges);
    CALL XmlRowsToJson(RR, '/*/RRTable', 'purchaseItemId,RRQty', vReturns);
    CALL SaveMeltingReturns(vBatch, EntityId, vReturns);
    CALL XmlRowsToJson(ImagePathDetails, '/*/ImagePath', 'Photo,FileName,SrNo', vImages);
    CALL SaveMeltingImages(vBatch, 1, vImages, NULL);
    INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details) VALUES (vBatch, IF(isPouring, 'Pouring', 'Melting'), 'Insert', IFNULL(OurEntryNo, batchno));
END //

DELIMITER ;
