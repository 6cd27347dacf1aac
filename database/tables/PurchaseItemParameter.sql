CREATE TABLE IF NOT EXISTS PurchaseItemParameter (
    PurchaseItemParameterId BIGINT NOT NULL AUTO_INCREMENT,
    PurchaseItemID CHAR(36) NOT NULL,
    ItemParameter VARCHAR(200) NOT NULL,
    PRIMARY KEY (PurchaseItemParameterId)
);
