CREATE TABLE IF NOT EXISTS QuotationProcess (
    QuotationProcessId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationItemTransId BIGINT NOT NULL,
    ProcessName VARCHAR(200),
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    Notes VARCHAR(1000),
    PRIMARY KEY (QuotationProcessId)
);
