CREATE TABLE IF NOT EXISTS TCHeatTreatment (
    TCHeatTreatmentId INT NOT NULL AUTO_INCREMENT,
    TestCertificateId INT,
    CycleId INT,
    HeatNo VARCHAR(50),
    SoakTemp VARCHAR(50),
    SoakTime VARCHAR(50),
    CoolingMedia VARCHAR(100),
    PRIMARY KEY (TCHeatTreatmentId)
);
