CREATE TABLE IF NOT EXISTS CustomerBank (
    CustomerBankId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    BankName VARCHAR(200) NOT NULL,
    BranchName VARCHAR(200),
    ACCNo VARCHAR(50),
    IFSCNo VARCHAR(20),
    MICRNo VARCHAR(20),
    CityId INT,
    PRIMARY KEY (CustomerBankId)
);
