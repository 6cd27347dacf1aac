DELIMITER //

DROP PROCEDURE IF EXISTS GetInspectionSeq //
CREATE PROCEDURE GetInspectionSeq()
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence FROM ProcessMaster p WHERE p.IsInspection = 1 AND p.IsDeleted = 0 ORDER BY p.Sequence;
END //

DROP PROCEDURE IF EXISTS CheckInspProcessIsUsed //
CREATE PROCEDURE CheckInspProcessIsUsed(IN ProcessId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ProductionProcessMapping m WHERE m.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS CheckProcessIsInspection //
CREATE PROCEDURE CheckProcessIsInspection(IN ProcessId CHAR(36))
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.IsInspection, p.Sequence FROM ProcessMaster p WHERE p.ProcessId = ProcessId AND p.IsInspection = 1;
END //

-- How many blocked processes hold the same sequence number as the one given.
DROP PROCEDURE IF EXISTS CheckSeqAlreadyExistSameAsBlockProcess //
CREATE PROCEDURE CheckSeqAlreadyExistSameAsBlockProcess(IN ProcessId CHAR(36), IN SequenceNo INT)
BEGIN
    SELECT COUNT(*) FROM ProcessMaster p WHERE p.Sequence = SequenceNo AND p.IsDeleted = 1 AND p.ProcessId <> ProcessId;
END //

DELIMITER ;
