CREATE TABLE IF NOT EXISTS MenuParameter (
    MenuParameterId INT NOT NULL AUTO_INCREMENT,
    MenuId INT NOT NULL,
    `Key` VARCHAR(100) NOT NULL,
    `Value` VARCHAR(500),
    PRIMARY KEY (MenuParameterId)
);
