CREATE TABLE IF NOT EXISTS CustomerCategoryMaster (
    CustomerCategoryId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    CategoryName VARCHAR(200) NOT NULL,
    PRIMARY KEY (CustomerCategoryId)
);
