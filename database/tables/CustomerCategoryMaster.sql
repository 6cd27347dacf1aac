CREATE TABLE IF NOT EXISTS CustomerCategoryMaster (
    CustomerCategoryId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    CategoryCode VARCHAR(50),
    CategoryName VARCHAR(200) NOT NULL,
    CategoryShortCode VARCHAR(50),
    PRIMARY KEY (CustomerCategoryId)
);
