-- The melting dashboard, computed from the heats (ProductionBatch) of the period.
DELIMITER //

-- The period's totals (Tables[0]) and the same per furnace (Tables[1]).
DROP PROCEDURE IF EXISTS MeltingDashboard_GetKPIData //
CREATE PROCEDURE MeltingDashboard_GetKPIData(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT COUNT(*) AS TotalHeats, IFNULL(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 0) AS ChargedQty, IFNULL(SUM(IFNULL((SELECT SUM(pc.ProdQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)), 0) AS PouredWeight,
        IFNULL(SUM(IFNULL((SELECT SUM(c.LossKg) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0)), 0) AS BurnLossKg,
        IF(IFNULL(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 0) > 0, ROUND(100 * SUM(IFNULL((SELECT SUM(c.LossKg) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0)) / SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 2), 0) AS BurnLossPer,
        IFNULL(ROUND(AVG(CAST(NULLIF(b.TimeDuration, '') AS DECIMAL(18,2))), 2), 0) AS AvgHeatTime,
        IF(COUNT(*) > 0, ROUND(100 * SUM((IFNULL(b.ChemFirstReading, '') <> '' AND IFNULL(b.ChemSecondReading, '') = '' AND b.IsOK = 1)) / COUNT(*), 2), 0) AS FirstTimeRightPer
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace);
    SELECT b.Furnace, COUNT(*) AS TotalHeats, IFNULL(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 0) AS ChargedQty, IFNULL(SUM(IFNULL((SELECT SUM(pc.ProdQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)), 0) AS PouredWeight
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) GROUP BY b.Furnace ORDER BY b.Furnace;
END //

-- Heats whose first chemistry reading was accepted, against all heats of the period.
DROP PROCEDURE IF EXISTS MeltingDashboard_FirstTimeRightChemistry //
CREATE PROCEDURE MeltingDashboard_FirstTimeRightChemistry(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT COUNT(*) AS TotalHeats, IFNULL(SUM((IFNULL(b.ChemFirstReading, '') <> '' AND IFNULL(b.ChemSecondReading, '') = '' AND b.IsOK = 1)), 0) AS FirstTimeRightHeats,
        IF(COUNT(*) > 0, ROUND(100 * SUM((IFNULL(b.ChemFirstReading, '') <> '' AND IFNULL(b.ChemSecondReading, '') = '' AND b.IsOK = 1)) / COUNT(*), 2), 0) AS FirstTimeRightPer
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace);
END //

-- Every heat of the period with whether its first chemistry was right.
DROP PROCEDURE IF EXISTS MeltingDashboard_FirstTimeRightHeatDetails //
CREATE PROCEDURE MeltingDashboard_FirstTimeRightHeatDetails(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT b.BatchId, b.HeatNo, b.ProductionDate, b.Furnace, b.MetalName, b.ChemFirstReading, b.ChemSecondReading, b.ChemThirdReading,
        (IFNULL(b.ChemFirstReading, '') <> '' AND IFNULL(b.ChemSecondReading, '') = '' AND b.IsOK = 1) AS IsFirstTimeRight
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) ORDER BY b.ProductionDate, b.BatchId;
END //

-- The heats of the period whose first chemistry was right.
DROP PROCEDURE IF EXISTS MeltingDashboard_FirstTimeRightOKHeat //
CREATE PROCEDURE MeltingDashboard_FirstTimeRightOKHeat(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT b.BatchId, b.HeatNo, b.ProductionDate, b.Furnace, b.MetalName, b.ChemFirstReading
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) AND (IFNULL(b.ChemFirstReading, '') <> '' AND IFNULL(b.ChemSecondReading, '') = '' AND b.IsOK = 1) ORDER BY b.ProductionDate, b.BatchId;
END //

-- Per furnace: heats, charged quantity, poured weight and average heat time.
DROP PROCEDURE IF EXISTS MeltingDashboard_FurnaceData //
CREATE PROCEDURE MeltingDashboard_FurnaceData(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT b.Furnace, COUNT(*) AS TotalHeats, IFNULL(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 0) AS ChargedQty, IFNULL(SUM(IFNULL((SELECT SUM(pc.ProdQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)), 0) AS PouredWeight,
        IFNULL(ROUND(AVG(CAST(NULLIF(b.TimeDuration, '') AS DECIMAL(18,2))), 2), 0) AS AvgHeatTime
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) GROUP BY b.Furnace ORDER BY b.Furnace;
END //

-- Per day: heats, charged quantity and poured weight.
DROP PROCEDURE IF EXISTS MeltingDashboard_DayWiseMeltingSummary //
CREATE PROCEDURE MeltingDashboard_DayWiseMeltingSummary(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT DATE(b.ProductionDate) AS MeltingDate, COUNT(*) AS TotalHeats, IFNULL(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 0) AS ChargedQty, IFNULL(SUM(IFNULL((SELECT SUM(pc.ProdQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)), 0) AS PouredWeight
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) GROUP BY DATE(b.ProductionDate) ORDER BY MeltingDate;
END //

-- Per heat: charged quantity, poured weight, loss and times.
DROP PROCEDURE IF EXISTS MeltingDashboard_HeatWiseDetails //
CREATE PROCEDURE MeltingDashboard_HeatWiseDetails(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT b.BatchId, b.HeatNo, b.ProductionDate, b.Furnace, b.MetalName, b.StartTime, b.EndTime, b.TimeDuration,
        IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0) AS ChargedQty, IFNULL((SELECT SUM(pc.ProdQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0) AS PouredWeight, IFNULL((SELECT SUM(c.LossKg) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) AS BurnLossKg
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) ORDER BY b.ProductionDate, b.BatchId;
END //

-- Per day: the units the furnaces consumed and the units per charged kg.
DROP PROCEDURE IF EXISTS MeltingDashboard_GetDayWisePowerConsuption //
CREATE PROCEDURE MeltingDashboard_GetDayWisePowerConsuption(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT DATE(b.ProductionDate) AS MeltingDate, IFNULL(SUM(CAST(NULLIF(b.ElectricMeterReadingUnitConsumed, '') AS DECIMAL(18,3))), 0) AS UnitConsumed,
        IF(SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)) > 0, ROUND(IFNULL(SUM(CAST(NULLIF(b.ElectricMeterReadingUnitConsumed, '') AS DECIMAL(18,3))), 0) / SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 3), 0) AS UnitPerKg
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) GROUP BY DATE(b.ProductionDate) ORDER BY MeltingDate;
END //

-- Per heat: charged quantity, loss in kg and per cent.
DROP PROCEDURE IF EXISTS MeltingDashboard_BurnLossDetails //
CREATE PROCEDURE MeltingDashboard_BurnLossDetails(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN Furnace VARCHAR(200))
BEGIN
    SELECT b.BatchId, b.HeatNo, b.ProductionDate, b.Furnace, IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0) AS ChargedQty, IFNULL((SELECT SUM(c.LossKg) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) AS BurnLossKg,
        IF(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0) > 0, ROUND(100 * IFNULL((SELECT SUM(c.LossKg) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) / (IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId), 0) + IFNULL((SELECT SUM(t.ConsumptionQty) FROM MeltingTransaction t WHERE t.BatchId = b.BatchId), 0)), 2), 0) AS BurnLossPer
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace) ORDER BY b.ProductionDate, b.BatchId;
END //

DELIMITER ;
