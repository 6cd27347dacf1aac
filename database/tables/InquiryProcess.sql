CREATE TABLE IF NOT EXISTS InquiryProcess (
    InquiryProcessId BIGINT NOT NULL AUTO_INCREMENT,
    InquiryTransId BIGINT NOT NULL,
    ProcessName VARCHAR(200),
    Remarks VARCHAR(500),
    PRIMARY KEY (InquiryProcessId)
);
