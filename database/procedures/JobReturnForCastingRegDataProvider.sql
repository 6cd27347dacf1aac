DELIMITER //

-- Who made the job return and who changed it last.
DROP PROCEDURE IF EXISTS GeteditlogJobReturn //
CREATE PROCEDURE GeteditlogJobReturn(IN JRId BIGINT)
BEGIN
    SELECT r.JobReturnId AS JRID, r.JRNo AS JRNO, cu.UserName AS CreatedBy, r.CreatedOn, uu.UserName AS UpdatedBy, r.UpdatedOn
    FROM JobReturn r
    LEFT JOIN UserMaster cu ON cu.UserId = r.CreatedBy
    LEFT JOIN UserMaster uu ON uu.UserId = r.UpdatedBy
    WHERE r.JobReturnId = JRId;
END //

DELIMITER ;
