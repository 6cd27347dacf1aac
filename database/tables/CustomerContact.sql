CREATE TABLE IF NOT EXISTS CustomerContact (
    ContactId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    PersonName VARCHAR(200) NOT NULL,
    Department VARCHAR(200),
    Designation VARCHAR(200),
    Email VARCHAR(200),
    ContactNo VARCHAR(50),
    PRIMARY KEY (ContactId)
);
