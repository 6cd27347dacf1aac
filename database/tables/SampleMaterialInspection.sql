CREATE TABLE IF NOT EXISTS SampleMaterialInspection (
    InspectionId BIGINT NOT NULL AUTO_INCREMENT,
    GRNItemId BIGINT NOT NULL,
    InspectionDate DATE,
    Result VARCHAR(50),
    Remarks VARCHAR(500),
    InspectedBy VARCHAR(200),
    ImagePathId BIGINT,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InspectionId)
);
