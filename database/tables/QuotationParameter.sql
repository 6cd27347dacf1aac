CREATE TABLE IF NOT EXISTS QuotationParameter (
    QuotationParameterId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationItemTransId BIGINT NOT NULL,
    ParameterName VARCHAR(200),
    ParameterValue VARCHAR(200),
    PRIMARY KEY (QuotationParameterId)
);
