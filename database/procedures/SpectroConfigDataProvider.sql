DELIMITER //

DROP PROCEDURE IF EXISTS FetchElements //
CREATE PROCEDURE FetchElements()
BEGIN
    SELECT e.ElementId, e.ElementName, e.IsActive, e.DisplayOrder FROM SpectroElement e WHERE e.ElementType = 'Chemical' ORDER BY e.DisplayOrder, e.ElementName;
END //

DROP PROCEDURE IF EXISTS FetchPhysicalElements //
CREATE PROCEDURE FetchPhysicalElements()
BEGIN
    SELECT e.ElementId, e.ElementName, e.IsActive, e.DisplayOrder FROM SpectroElement e WHERE e.ElementType = 'Physical' ORDER BY e.DisplayOrder, e.ElementName;
END //

DROP PROCEDURE IF EXISTS UpdateSpectroConfig //
CREATE PROCEDURE UpdateSpectroConfig(IN ElementId INT, IN IsActive TINYINT, IN DisplayOrder INT)
BEGIN
    UPDATE SpectroElement e SET e.IsActive = IsActive, e.DisplayOrder = DisplayOrder WHERE e.ElementId = ElementId;
END //

DELIMITER ;
