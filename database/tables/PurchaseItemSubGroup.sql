CREATE TABLE IF NOT EXISTS PurchaseItemSubGroup (
    PurchaseItemSubGroupId CHAR(36) NOT NULL,
    PurchaseItemGroupId CHAR(36),
    SubGroupName VARCHAR(100),
    EntityId INT NOT NULL,
    PRIMARY KEY (PurchaseItemSubGroupId)
);
