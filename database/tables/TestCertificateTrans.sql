CREATE TABLE IF NOT EXISTS TestCertificateTrans (
    TCTransId BIGINT NOT NULL AUTO_INCREMENT,
    TestCertificateId INT NOT NULL,
    HeatNo VARCHAR(50),
    ChemReading VARCHAR(2000),
    MechReading VARCHAR(2000),
    MicroReading VARCHAR(2000),
    PRIMARY KEY (TCTransId)
);
