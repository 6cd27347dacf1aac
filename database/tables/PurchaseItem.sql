CREATE TABLE IF NOT EXISTS PurchaseItem (
    PurchaseItemId CHAR(36) NOT NULL,
    ItemCode VARCHAR(50),
    ItemName VARCHAR(200),
    PurchaseItemGroupId CHAR(36),
    PurchaseItemSubGroupId CHAR(36),
    PurchaseItemTypeId CHAR(36),
    UOM VARCHAR(20),
    Rate DECIMAL(18,2) NOT NULL DEFAULT 0,
    IsSample TINYINT(1) NOT NULL DEFAULT 0,
    IsMachineTool TINYINT(1) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseItemId)
);
