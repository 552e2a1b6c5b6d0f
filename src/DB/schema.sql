-- Local database of the terminal (the file named on config.txt's first line), made with:
--   sqlite3 <database file> < schema.sql
CREATE TABLE Box (id int PRIMARY KEY, name text COLLATE NOCASE, plantId int, zoneName text COLLATE NOCASE, [open] bit, bringBack bit, AllBoxCardUnlock bit);
CREATE TABLE CardsInBox (cardCode text COLLATE NOCASE, boxId int, cardStatus int, hasGround bit);
CREATE TABLE BoxCard (id bigint PRIMARY KEY, code text COLLATE NOCASE, plantId int, status int, boxId int);
CREATE TABLE BoxChanges (boxId int, actionDate datetime, staffId bigint, [open] bit);
CREATE TABLE BoxCardChanges (boxCardId bigint, actionDate datetime, staffId bigint, status int, plantId int, bringBack bit);
CREATE TABLE Card (cardId bigint PRIMARY KEY, code text COLLATE NOCASE, status int, functionalLocation text COLLATE NOCASE,
    requesterPlant int, locationPlant int, printed bit, authorized bit, cutOrder int, replenishmentOrder int,
    realStartDate datetime, realEndDate datetime, cutRequester text COLLATE NOCASE, cutOperator text COLLATE NOCASE,
    replenishmentOperator text COLLATE NOCASE, requestedStartDate datetime, company bigint, cutPointId bigint,
    requester text COLLATE NOCASE, functionalLocationDescription text COLLATE NOCASE, justReplenished bit,
    isGroupedIsolation bit, boxId int, groundCard bit, sharedCards text COLLATE NOCASE,
    alternativeCutPoint text COLLATE NOCASE, isSubordinateGeneration bit, hasCutPointWithGrounds bit);
CREATE TABLE CardChanges (cardId bigint, status int, realStartDate datetime, realEndDate datetime,
    cutRequester text COLLATE NOCASE, cutOperator text COLLATE NOCASE, replenishmentOperator text COLLATE NOCASE,
    bringBack bit, alternativeCutPoint text COLLATE NOCASE, locationPlant int);
CREATE TABLE CutDependency (cardId bigint, dependantCard bigint, canBe bit);
CREATE TABLE ReplenishmentDependency (cardId bigint, dependantCard bigint, canBe bit);
-- A card's dependencies go with the card, as with a cascading foreign key.
CREATE TRIGGER CardDependencies AFTER DELETE ON Card BEGIN DELETE FROM CutDependency WHERE cardId = old.cardId;
    DELETE FROM ReplenishmentDependency WHERE cardId = old.cardId; END;
CREATE TABLE CutPoint (supplyKindId int, plant int, cutPointId bigint PRIMARY KEY, cutPointCode text COLLATE NOCASE, hasControlCode bit);
CREATE TABLE Company (id bigint PRIMARY KEY, companyId text COLLATE NOCASE, name text COLLATE NOCASE);
CREATE TABLE LogScanEvents (scanDate datetime, type tinyint, userName text COLLATE NOCASE, userPlate text COLLATE NOCASE,
    cutpointId bigint, cardId bigint, boxCardId bigint, boxId bigint, readType bigint, manualCPReason int, previouslyScanned int);
CREATE TABLE MasterDates (id int PRIMARY KEY, PLANT datetime, SPECIALITY datetime, SUPPLYTYPE datetime, USERTYPE datetime);
CREATE TABLE Plant (name text COLLATE NOCASE, plantId int PRIMARY KEY, code text COLLATE NOCASE, lastAppView int);
CREATE TABLE StaffAccess (userId bigint, plantId int, userTypeId int, sectionSwitchViewsPDA int);
CREATE TABLE Configuration (section text COLLATE NOCASE, config_key text COLLATE NOCASE, value text COLLATE NOCASE, plant int);
CREATE TABLE Petitioner (companyId bigint, plateNumber text COLLATE NOCASE);
CREATE TABLE RecoveredCards (code text COLLATE NOCASE, date datetime, staffId bigint, plantId int);
CREATE TABLE Staff (name text COLLATE NOCASE, password text COLLATE NOCASE, staffId bigint PRIMARY KEY, defaultPlant int,
    plateNumber text COLLATE NOCASE, lastMode int);
CREATE TABLE Training (trainingId bigint, employeeId bigint, supplyKindId int);
CREATE TABLE SupplyType (supplyTypeId int PRIMARY KEY, name text COLLATE NOCASE);
CREATE TABLE BloqCorte (code text COLLATE NOCASE, Solicitante text COLLATE NOCASE);
CREATE TABLE BloqRep (code text COLLATE NOCASE, Solicitante text COLLATE NOCASE);
-- No master table synced yet: GetLastSync reads NULL as DateTime.MinValue, so the first sync asks for everything.
INSERT INTO MasterDates (id, PLANT, SPECIALITY, SUPPLYTYPE, USERTYPE) VALUES (1, NULL, NULL, NULL, NULL);
