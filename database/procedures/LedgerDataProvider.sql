DELIMITER //

DROP PROCEDURE IF EXISTS GetLedgerMaster //
CREATE PROCEDURE GetLedgerMaster()
BEGIN
    SELECT l.ChargeId, l.ChargeName, l.IsRoundOff, l.UnderTaxation, l.SrNo, l.LedgerGroupId, l.TaxType, l.IsStockAffect
    FROM LedgerMaster l ORDER BY l.SrNo;
END //

DELIMITER ;
