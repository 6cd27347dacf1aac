CREATE TABLE IF NOT EXISTS Equipment (
    EquipmentId CHAR(36) NOT NULL,
    EquipmentCode VARCHAR(50),
    EquipmentName VARCHAR(200),
    EquipmentType VARCHAR(50),
    DepartmentCode VARCHAR(20),
    SysDepartmentId CHAR(36),
    IsInActive TINYINT(1) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (EquipmentId)
);
