CREATE TABLE IF NOT EXISTS MicroStructureLimit (
    GradePropertyId BIGINT NOT NULL AUTO_INCREMENT,
    MetalId BIGINT NOT NULL,
    CastingId CHAR(36),
    MS_Nodularity_Min VARCHAR(20), MS_Nodularity_Max VARCHAR(20),
    MS_Perlite_Min VARCHAR(20), MS_Perlite_Max VARCHAR(20),
    MS_Ferrite_Min VARCHAR(20), MS_Ferrite_Max VARCHAR(20),
    MS_Nodule_Count_Min VARCHAR(20), MS_Nodule_Count_Max VARCHAR(20),
    MS_NodulePerMMSquare_Min VARCHAR(20), MS_NodulePerMMSquare_Max VARCHAR(20),
    MS_M6_Min VARCHAR(20), MS_M6_Max VARCHAR(20),
    MS_M7_Min VARCHAR(20), MS_M7_Max VARCHAR(20),
    MS_M8_Min VARCHAR(20), MS_M8_Max VARCHAR(20),
    MS_M9_Min VARCHAR(20), MS_M9_Max VARCHAR(20),
    MS_M10_Min VARCHAR(20), MS_M10_Max VARCHAR(20),
    PRIMARY KEY (GradePropertyId)
);
