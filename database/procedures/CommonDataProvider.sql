DELIMITER //

DROP PROCEDURE IF EXISTS FetchExcelReportName //
CREATE PROCEDURE FetchExcelReportName(IN PageCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT r.ReportId, r.ReportName FROM ExcelReportMaster r WHERE r.PageCode = PageCode AND r.EntityId = EntityId ORDER BY r.ReportName;
END //

DELIMITER ;
