-- De-assembly: rejected castings taken apart; the items they give back go into the item batch stock.
DELIMITER //

DROP PROCEDURE IF EXISTS GetRejectionDataForDeAssemble //
CREATE PROCEDURE GetRejectionDataForDeAssemble(IN DeAssembleId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT re.RejectionId, re.RejectionDate, re.CastingId, c.CastingCode, c.CastingName, re.HeatNo, re.Quantity,
           re.Quantity - IFNULL((SELECT SUM(da.Qty) FROM DeAssemble da WHERE da.RejectionId = re.RejectionId AND da.IsDeleted = 0), 0) AS PendingQty
    FROM RejectionEntry re LEFT JOIN CastingMaster c ON c.CastingId = re.CastingId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId) AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo)
      AND (IFNULL(PlantId, 0) = 0 OR re.PlantId = PlantId) AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
      AND re.Quantity > IFNULL((SELECT SUM(da.Qty) FROM DeAssemble da WHERE da.RejectionId = re.RejectionId AND da.IsDeleted = 0), 0)
    ORDER BY re.RejectionDate DESC;
END //

DROP PROCEDURE IF EXISTS GetItemDataForDeAssemble //
CREATE PROCEDURE GetItemDataForDeAssemble(IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT pi.PurchaseItemID AS PurchaseItemId, pi.ItemCode, pi.ItemName, pi.Rate FROM PurchaseItemMaster pi
    WHERE pi.EntityId = EntityId ORDER BY pi.ItemName;
END //

-- Stores the items a de-assembly (id) gives back and adds them to the batch stock; an item without a batch goes into one named by the de-assembly's number.
DROP PROCEDURE IF EXISTS SaveDeAssembleItems //
CREATE PROCEDURE SaveDeAssembleItems(IN id BIGINT, IN Items LONGTEXT, IN EntityId INT, IN PlantId INT)
BEGIN
    INSERT INTO DeAssembleItem (DeAssembleId, PurchaseItemId, RawBatchId, Qty, Rate)
    SELECT id, j.PurchaseItemId, NULLIF(j.RawBatchId, 0), IFNULL(j.Qty, 0), IFNULL(j.Rate, 0) FROM JSON_TABLE(IFNULL(Items, '[]'), '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.PurchaseItemId', RawBatchId INT PATH '$.RawBatchId',
                               Qty DECIMAL(18,3) PATH '$.Qty', Rate DECIMAL(18,4) PATH '$.Rate')) j;
    INSERT INTO ItemBatchStock (RawBatchNo, PurchaseItemId, EntityId, PlantId, BatchStock)
    SELECT DISTINCT d.DeAssembleNo, i.PurchaseItemId, EntityId, IFNULL(PlantId, 0), 0
    FROM DeAssembleItem i JOIN DeAssemble d ON d.DeAssembleId = i.DeAssembleId
    WHERE i.DeAssembleId = id AND i.RawBatchId IS NULL
      AND NOT EXISTS (SELECT 1 FROM ItemBatchStock s WHERE s.PurchaseItemId = i.PurchaseItemId AND s.RawBatchNo = d.DeAssembleNo);
    UPDATE DeAssembleItem i JOIN DeAssemble d ON d.DeAssembleId = i.DeAssembleId
    JOIN ItemBatchStock s ON s.PurchaseItemId = i.PurchaseItemId AND s.RawBatchNo = d.DeAssembleNo
    SET i.RawBatchId = s.RawBatchId WHERE i.DeAssembleId = id AND i.RawBatchId IS NULL;
    UPDATE ItemBatchStock s JOIN DeAssembleItem i ON i.RawBatchId = s.RawBatchId SET s.BatchStock = s.BatchStock + i.Qty WHERE i.DeAssembleId = id;
END //

-- Takes a de-assembly's items back out of the batch stock (before its items are replaced or it is deleted).
DROP PROCEDURE IF EXISTS ReverseDeAssembleItems //
CREATE PROCEDURE ReverseDeAssembleItems(IN id BIGINT)
BEGIN
    UPDATE ItemBatchStock s JOIN DeAssembleItem i ON i.RawBatchId = s.RawBatchId SET s.BatchStock = s.BatchStock - i.Qty WHERE i.DeAssembleId = id;
END //

DROP PROCEDURE IF EXISTS InsertDeAssemble //
CREATE PROCEDURE InsertDeAssemble(IN DeAssembleNo VARCHAR(50), IN DeAssembleDate DATETIME, IN RejectionId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN Qty DECIMAL(18,3), IN Remark VARCHAR(500), IN Items LONGTEXT, IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    DECLARE id BIGINT;
    INSERT INTO DeAssemble (DeAssembleNo, DeAssembleDate, RejectionId, CastingId, HeatNo, Qty, Remark, EntityId, PlantId, CreatedBy)
    VALUES (DeAssembleNo, IF(DeAssembleDate < '1901-01-01', NOW(), DeAssembleDate), NULLIF(RejectionId, 0), CastingId, HeatNo, Qty, Remark, EntityId, NULLIF(PlantId, 0), UserId);
    SET id = LAST_INSERT_ID();
    UPDATE DeAssemble d SET d.DeAssembleNo = CONCAT('DA-', id) WHERE d.DeAssembleId = id AND IFNULL(d.DeAssembleNo, '') = '';
    CALL SaveDeAssembleItems(id, Items, EntityId, PlantId);
    INSERT INTO DeAssembleEditLog (DeAssembleId, Action, Qty, EditedBy) VALUES (id, 'Insert', Qty, UserId);
    SELECT id;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleItemRate //
CREATE PROCEDURE GetDeAssembleItemRate(IN PurchaseItemId CHAR(36), IN EntityId INT)
BEGIN
    SELECT pi.PurchaseItemID AS PurchaseItemId, pi.ItemName,
           IFNULL((SELECT t.Rate FROM PurchaseOrderTrans t WHERE t.PurchaseItemId = pi.PurchaseItemID ORDER BY t.PurchaseOrderTransId DESC LIMIT 1), pi.Rate) AS Rate
    FROM PurchaseItemMaster pi WHERE pi.PurchaseItemID = PurchaseItemId;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleNo //
CREATE PROCEDURE GetDeAssembleNo(IN DeAssembleId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT da.DeAssembleId, da.DeAssembleNo FROM DeAssemble da LEFT JOIN CastingMaster c ON c.CastingId = da.CastingId
    WHERE da.EntityId = EntityId AND da.IsDeleted = 0 AND (IFNULL(DeAssembleId, 0) = 0 OR da.DeAssembleId = DeAssembleId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR da.CastingId = CastingId) AND (IFNULL(HeatNo, '') = '' OR da.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR da.PlantId = PlantId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR da.DeAssembleDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR da.DeAssembleDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY da.DeAssembleId DESC;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleRegisterData //
CREATE PROCEDURE GetDeAssembleRegisterData(IN DeAssembleId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT da.DeAssembleId, da.DeAssembleNo, da.DeAssembleDate, da.RejectionId, da.CastingId, c.CastingCode, c.CastingName, da.HeatNo, da.Qty, da.Remark, (SELECT SUM(i.Qty * i.Rate) FROM DeAssembleItem i WHERE i.DeAssembleId = da.DeAssembleId) AS ItemValue
    FROM DeAssemble da LEFT JOIN CastingMaster c ON c.CastingId = da.CastingId
    WHERE da.EntityId = EntityId AND da.IsDeleted = 0 AND (IFNULL(DeAssembleId, 0) = 0 OR da.DeAssembleId = DeAssembleId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR da.CastingId = CastingId) AND (IFNULL(HeatNo, '') = '' OR da.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR da.PlantId = PlantId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR da.DeAssembleDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR da.DeAssembleDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY da.DeAssembleDate DESC, da.DeAssembleId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleRegisterTotalRecords //
CREATE PROCEDURE GetDeAssembleRegisterTotalRecords(IN DeAssembleId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT COUNT(*) FROM DeAssemble da
    WHERE da.EntityId = EntityId AND da.IsDeleted = 0 AND (IFNULL(DeAssembleId, 0) = 0 OR da.DeAssembleId = DeAssembleId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR da.CastingId = CastingId) AND (IFNULL(HeatNo, '') = '' OR da.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR da.PlantId = PlantId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR da.DeAssembleDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR da.DeAssembleDate < DATE(DateTo) + INTERVAL 1 DAY);
END //

DROP PROCEDURE IF EXISTS GetDeAssembleDownload //
CREATE PROCEDURE GetDeAssembleDownload(IN DeAssembleId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT da.DeAssembleId, da.DeAssembleNo, da.DeAssembleDate, da.RejectionId, da.CastingId, c.CastingCode, c.CastingName, da.HeatNo, da.Qty, da.Remark, pi.ItemName, i.Qty AS ItemQty, i.Rate, i.Qty * i.Rate AS Amount
    FROM DeAssemble da LEFT JOIN CastingMaster c ON c.CastingId = da.CastingId LEFT JOIN DeAssembleItem i ON i.DeAssembleId = da.DeAssembleId LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = i.PurchaseItemId
    WHERE da.EntityId = EntityId AND da.IsDeleted = 0 AND (IFNULL(DeAssembleId, 0) = 0 OR da.DeAssembleId = DeAssembleId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR da.CastingId = CastingId) AND (IFNULL(HeatNo, '') = '' OR da.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR da.PlantId = PlantId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR da.DeAssembleDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR da.DeAssembleDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY da.DeAssembleDate DESC, da.DeAssembleId DESC, pi.ItemName;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleItemInfo //
CREATE PROCEDURE GetDeAssembleItemInfo(IN DeAssembleId BIGINT)
BEGIN
    SELECT i.DeAssembleItemId, i.PurchaseItemId, pi.ItemCode, pi.ItemName, i.RawBatchId, s.RawBatchNo, i.Qty, i.Rate, i.Qty * i.Rate AS Amount
    FROM DeAssembleItem i LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = i.PurchaseItemId LEFT JOIN ItemBatchStock s ON s.RawBatchId = i.RawBatchId
    WHERE i.DeAssembleId = DeAssembleId ORDER BY i.DeAssembleItemId;
END //

DROP PROCEDURE IF EXISTS GetDeAssembleDataForEdit //
CREATE PROCEDURE GetDeAssembleDataForEdit(IN DeAssembleId BIGINT)
BEGIN
    SELECT da.DeAssembleId, da.DeAssembleNo, da.DeAssembleDate, da.RejectionId, da.CastingId, c.CastingCode, c.CastingName, da.HeatNo, da.Qty, da.Remark, da.PlantId,
           (SELECT re.Quantity FROM RejectionEntry re WHERE re.RejectionId = da.RejectionId) AS RejectedQty
    FROM DeAssemble da LEFT JOIN CastingMaster c ON c.CastingId = da.CastingId WHERE da.DeAssembleId = DeAssembleId AND da.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS UpdateDeAssemble //
CREATE PROCEDURE UpdateDeAssemble(IN DeAssembleNo VARCHAR(50), IN DeAssembleDate DATETIME, IN RejectionId BIGINT, IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN Qty DECIMAL(18,3), IN Remark VARCHAR(500), IN Items LONGTEXT, IN EntityId INT, IN PlantId INT, IN UserId INT, IN DeAssembleId BIGINT)
BEGIN
    DECLARE id BIGINT DEFAULT DeAssembleId;
    DECLARE n INT DEFAULT 0;
    CALL ReverseDeAssembleItems(id);
    DELETE FROM DeAssembleItem WHERE DeAssembleItem.DeAssembleId = id;
    UPDATE DeAssemble d SET d.DeAssembleDate = IF(DeAssembleDate < '1901-01-01', d.DeAssembleDate, DeAssembleDate), d.RejectionId = NULLIF(RejectionId, 0), d.CastingId = CastingId,
        d.HeatNo = HeatNo, d.Qty = Qty, d.Remark = Remark, d.UpdatedBy = UserId, d.UpdatedOn = NOW()
    WHERE d.DeAssembleId = id AND d.IsDeleted = 0;
    SET n = ROW_COUNT();
    CALL SaveDeAssembleItems(id, Items, EntityId, PlantId);
    INSERT INTO DeAssembleEditLog (DeAssembleId, Action, Qty, EditedBy) VALUES (id, 'Update', Qty, UserId);
    SELECT n;
END //

DROP PROCEDURE IF EXISTS DeleteDeAssemble //
CREATE PROCEDURE DeleteDeAssemble(IN DeAssembleId BIGINT, IN UserId INT)
BEGIN
    DECLARE id BIGINT DEFAULT DeAssembleId;
    DECLARE n INT DEFAULT 0;
    IF EXISTS (SELECT 1 FROM DeAssemble d WHERE d.DeAssembleId = id AND d.IsDeleted = 0) THEN
        CALL ReverseDeAssembleItems(id);
        UPDATE DeAssemble d SET d.IsDeleted = 1, d.UpdatedBy = UserId, d.UpdatedOn = NOW() WHERE d.DeAssembleId = id;
        SET n = ROW_COUNT();
        INSERT INTO DeAssembleEditLog (DeAssembleId, Action, Qty, EditedBy) SELECT id, 'Delete', d.Qty, UserId FROM DeAssemble d WHERE d.DeAssembleId = id;
    END IF;
    SELECT n;
END //

DROP PROCEDURE IF EXISTS EditLogDeAssemble //
CREATE PROCEDURE EditLogDeAssemble(IN DeAssembleId BIGINT)
BEGIN
    SELECT l.LogId, l.DeAssembleId, l.Action, l.Qty, l.EditedBy, u.UserName AS EditedByName, l.EditedOn
    FROM DeAssembleEditLog l LEFT JOIN UserMaster u ON u.UserId = l.EditedBy WHERE l.DeAssembleId = DeAssembleId ORDER BY l.EditedOn DESC, l.LogId DESC;
END //

DROP PROCEDURE IF EXISTS GetItemStockForBatchwiseOff //
CREATE PROCEDURE GetItemStockForBatchwiseOff(IN PurchaseItemId CHAR(36), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT s.RawBatchId, s.RawBatchNo, s.PurchaseItemId, pi.ItemName, s.BatchStock, s.UOM
    FROM ItemBatchStock s LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = s.PurchaseItemId
    WHERE s.PurchaseItemId = PurchaseItemId AND IFNULL(s.EntityId, EntityId) = EntityId AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId) AND s.BatchStock > 0
    ORDER BY s.RawBatchId;
END //

DELIMITER ;
