CREATE TABLE IF NOT EXISTS PurchaseItemDepartment (
    PurchaseItemID CHAR(36) NOT NULL,
    DepartmentId INT NOT NULL,
    PRIMARY KEY (PurchaseItemID, DepartmentId)
);
