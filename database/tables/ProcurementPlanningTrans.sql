CREATE TABLE IF NOT EXISTS ProcurementPlanningTrans (
    ProcurementTransID BIGINT NOT NULL AUTO_INCREMENT,
    ProcurementMstID CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    RequiredQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    StockQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (ProcurementTransID)
);
