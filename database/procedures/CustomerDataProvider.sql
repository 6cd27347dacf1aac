DELIMITER //

DROP PROCEDURE IF EXISTS GetCustomerAddressDetail //
CREATE PROCEDURE GetCustomerAddressDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT a.LocationId, a.CustomerId, a.AddressNameId, a.Street, a.Area, a.CityId, a.Pincode, a.IsBilling, a.IsShipping FROM CustomerAddress a WHERE a.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetCustomerImage //
CREATE PROCEDURE GetCustomerImage(IN ImagePathId INT)
BEGIN
    SELECT i.ImagePathId, i.Photo FROM ImagePath i WHERE i.ImagePathId = ImagePathId;
END //

DELIMITER ;
