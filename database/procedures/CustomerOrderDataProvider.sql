DELIMITER //

DROP PROCEDURE IF EXISTS GetCustomerOrderData //
CREATE PROCEDURE GetCustomerOrderData(IN CompanyCode VARCHAR(200),
    IN EntityId INT)
BEGIN
    SELECT co.CompanyCode, o.OrderID, o.OrderUniqueId, o.OaSRNo, o.OrderDate, c.CustomerCode, c.CustomerName, o.CustomerOrderNo, o.CustomerOrderDate,
           cm.CastingCode, cm.CastingName, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.DeliveryDate
    FROM OrderMaster o
    JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    LEFT JOIN CompanyMaster co ON co.EntityId = o.EntityId
    LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsTransferred = 0 AND o.IsDeleted = 0 AND o.IsCancel = 0
      AND (IFNULL(EntityId, 0) = 0 OR o.EntityId = EntityId)
      AND (IFNULL(CompanyCode, '') = '' OR co.CompanyCode = CompanyCode)
    ORDER BY o.OrderID, ot.OrderItemId;
END //

DROP PROCEDURE IF EXISTS OrderTransferStatusUpdate //
CREATE PROCEDURE OrderTransferStatusUpdate(IN OrderTransferDetails LONGTEXT)
BEGIN
    UPDATE OrderMaster o
    JOIN JSON_TABLE(IFNULL(OrderTransferDetails, '[]'), '$[*]' COLUMNS (OrderUniqueId CHAR(36) PATH '$.OrderUniqueId', Status INT PATH '$.Status')) j
      ON j.OrderUniqueId = o.OrderUniqueId
    SET o.IsTransferred = j.Status;
END //

DROP PROCEDURE IF EXISTS InsertOrderMaster //
CREATE PROCEDURE InsertOrderMaster(IN OrderID BIGINT,
    IN OrderUniqueId CHAR(36),
    IN EntityId INT,
    IN PlantId INT,
    IN SeriesId INT,
    IN OaSRNo VARCHAR(200),
    IN OrderDate DATETIME,
    IN CustomerId CHAR(36),
    IN CustomerOrderNo VARCHAR(200),
    IN CustomerOrderDate DATETIME,
    IN QuotationId BIGINT,
    IN CondOfSupply INT,
    IN Remarks VARCHAR(1000),
    IN UserId INT,
    IN OrderItems LONGTEXT)
BEGIN
    DECLARE newId BIGINT;
    INSERT INTO OrderMaster (OrderUniqueId, EntityId, PlantId, SeriesId, OaSRNo, OrderDate, CustomerId, CustomerOrderNo, CustomerOrderDate, QuotationId, CondOfSupply, Remarks, CreatedBy)
    VALUES (OrderUniqueId, EntityId, PlantId, SeriesId, OaSRNo, OrderDate, CustomerId, CustomerOrderNo, CustomerOrderDate, QuotationId, CondOfSupply, Remarks, UserId);
    SET newId = LAST_INSERT_ID();
    INSERT INTO OrderTrans (OrderID, CastingId, MetalId, Qty, Rate, Weight, DeliveryDate)
    SELECT newId, j.CastingId, j.MetalId, j.Qty, j.Rate, j.Weight, j.DeliveryDate
    FROM JSON_TABLE(IFNULL(OrderItems, '[]'), '$[*]' COLUMNS (CastingId CHAR(36) PATH '$.CastingId', MetalId INT PATH '$.MetalId', Qty DECIMAL(18,3) PATH '$.Qty',
         Rate DECIMAL(18,4) PATH '$.Rate', Weight DECIMAL(18,3) PATH '$.Weight', DeliveryDate DATETIME PATH '$.DeliveryDate')) j;
    INSERT INTO EntryNumberLog (EntityId, ModuleCode, EntryNo) VALUES (EntityId, '01', IFNULL(OaSRNo, ''));
    SELECT newId;
END //

DROP PROCEDURE IF EXISTS UpdateOrderMaster //
CREATE PROCEDURE UpdateOrderMaster(IN OrderID BIGINT,
    IN OrderUniqueId CHAR(36),
    IN EntityId INT,
    IN PlantId INT,
    IN SeriesId INT,
    IN OaSRNo VARCHAR(200),
    IN OrderDate DATETIME,
    IN CustomerId CHAR(36),
    IN CustomerOrderNo VARCHAR(200),
    IN CustomerOrderDate DATETIME,
    IN QuotationId BIGINT,
    IN CondOfSupply INT,
    IN Remarks VARCHAR(1000),
    IN UserId INT,
    IN OrderItems LONGTEXT)
BEGIN
    DECLARE newId BIGINT DEFAULT OrderID;
    UPDATE OrderMaster o SET o.PlantId = PlantId, o.SeriesId = SeriesId, o.OaSRNo = OaSRNo, o.OrderDate = OrderDate, o.CustomerId = CustomerId,
           o.CustomerOrderNo = CustomerOrderNo, o.CustomerOrderDate = CustomerOrderDate, o.QuotationId = QuotationId, o.CondOfSupply = CondOfSupply, o.Remarks = Remarks,
           o.ModifiedBy = UserId, o.ModifiedOn = NOW(), o.IsTransferred = 0
    WHERE o.OrderID = OrderID AND o.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        DELETE ot FROM OrderTrans ot WHERE ot.OrderID = newId;
        INSERT INTO OrderTrans (OrderID, CastingId, MetalId, Qty, Rate, Weight, DeliveryDate)
        SELECT newId, j.CastingId, j.MetalId, j.Qty, j.Rate, j.Weight, j.DeliveryDate
        FROM JSON_TABLE(IFNULL(OrderItems, '[]'), '$[*]' COLUMNS (CastingId CHAR(36) PATH '$.CastingId', MetalId INT PATH '$.MetalId', Qty DECIMAL(18,3) PATH '$.Qty',
             Rate DECIMAL(18,4) PATH '$.Rate', Weight DECIMAL(18,3) PATH '$.Weight', DeliveryDate DATETIME PATH '$.DeliveryDate')) j;
    END IF;
END //

DROP PROCEDURE IF EXISTS CheckCastingDeleted //
CREATE PROCEDURE CheckCastingDeleted(IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) = 0 FROM CastingMaster cm WHERE cm.CastingId = CastingId AND cm.IsDelete = 0;
END //

DELIMITER ;
