// Service contract of the stand-in back-end (see Program.cs): the operations the terminal's
// SC_WCF_PDA proxy calls, SOAP action http://tempuri.org/ISC_WCF_PDA/<name>.
using System.ServiceModel;
using SICRET_PDA.SicretPDAWS;

[ServiceContract(Namespace = "http://tempuri.org/")]
public interface ISC_WCF_PDA
{
    [OperationContract] bool IsDataBaseOpen();
    [OperationContract] int Login(string plateNumber, string password);
    [OperationContract] PDAStaff GetStaffByPlateNumber(string plateNumber);
    [OperationContract] PDAStaff GetStaffById(long staffId);
    [OperationContract] PDAPlant[] GetAllPlants(DateTime lastSync);
    [OperationContract] PDASupplyType[] GetAllPDASupplyTypes(DateTime lastSync);
    [OperationContract] int MaxTimeWithoutSync(PDAPlant plant);
    [OperationContract] bool IsLastPDAVersion(string version);
    [OperationContract] DateTime GetCurrentDate();
    [OperationContract] bool RegisterPDA(PDADeviceInfo device, string version, int plantId, string socketURL);
    [OperationContract] bool RequirePetitionerRead(PDAPlant plant);
    [OperationContract] bool RedirectToMainFormInTemporalReplenishment(PDAPlant plant);
    [OperationContract] bool ShowReplenishmentWindows(PDAPlant plant);
    [OperationContract] bool RedirectToMainGroundForm(PDAPlant plant);
    [OperationContract] bool RedirectTemporalReplenishCardToFinish(PDAPlant plant);
    [OperationContract] bool ShowAlternativeCPOptions(PDAPlant plant);
    [OperationContract] bool ThereAreGroupedIsolationPeriodOpen(PDAPlant plant);
    [OperationContract] PDARequester[] GetAllRequestersByPlant(PDAPlant plant);
    [OperationContract] PDACompany[] GetAllCompaniesWithCards(PDAPlant plant);
    [OperationContract] FunctionalLocation[] GetAllFunctionalLocationWithRequestByPlant(PDAPlant plant);
    [OperationContract] FunctionalLocation[] GetAllFunctionalLocationWithValidatedGenerationsByPlant(PDAPlant plant);
    [OperationContract] PDAZone[] GetAllZonesByPlant(int plantId);
    [OperationContract] PDABox[] GetAllBoxesByPlant(int plantId);
    [OperationContract] PDAQuickFilter DownloadQuickFilter(PDADeviceInfo device, int plantId);
    [OperationContract] PDACutPointCardDownload DownloadCardsToPDA(bool cutCards, bool printedCards, bool authorizedCards, string[] functionalLocations, bool procedureLocations, int[] supplyTypes, PDACompany[] companies, string[] requesters, string[] cardCodes, PDAZone[] zones, PDABox[] boxes, PDADeviceInfo device, long staffId, int plantId, bool allowMaxNumberOfCards, bool pdaRead, string[] generations, bool fullGeneration, bool lastDays);
    [OperationContract] PDACutPointCardDownload DownloadCardsToPDAByQuickFilter(PDAQuickFilterDownloadRequest request, bool allowMaxNumberOfCards, bool pdaRead, bool lastDays);
    [OperationContract] bool ConfirmCards(long[] cardIds);
    [OperationContract] bool UpdateCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber);
    [OperationContract] bool ReturnCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber);
    [OperationContract] long[] GetAuthorizedCardsOf(long[] cardIds);
    [OperationContract] PDACardDependenciesUpdate CheckActionsOfPDACards(long[] cardIds);
    [OperationContract] long[] GetStolenCardsByPDA(string uuid);
    [OperationContract] bool AreAllCutDependenciesSaved(long cardId, PDADeviceInfo device);
    [OperationContract] int AreAllSharedCardsReplenishOrReadyForReplenish(long cardId, PDADeviceInfo device);
    [OperationContract] int AreAllSharedCardsCutOrPendingGrounds(long cardId, PDADeviceInfo device);
    [OperationContract] PDACardCutDependenciesAreCutResult PDACardCutDependenciesAreCut(long cardId, PDADeviceInfo device);
    [OperationContract] bool UniqueCardInCutPoint(string cardCode);
    [OperationContract] bool ExistsCutPointByCode(string cutPointCode);
    [OperationContract] InsulatingDevicesCutPointIssue[] CheckInsulatingDeviceConflictFromPDA(long cardId);
    [OperationContract] PDACardInfo[] GetCutDependantCardsInfo(long cardId);
    [OperationContract] PDACardInfo[] GetReplenishmentDependantCardsInfo(long cardId);
    [OperationContract] PDACardInfo[] GetSharedGroundCardsInfo(long cardId);
    [OperationContract] PDABoxUpdate[] UpdateBoxStatus(PDADeviceInfo device);
    [OperationContract] PDACardsCode_Box[] UpdateBoxInCard(PDADeviceInfo device);
    [OperationContract] void RegisterBoxStatusChanges(PDABoxChanges[] changes, PDADeviceInfo device);
    [OperationContract] bool RegisterBoxCardStatusChanges(PDABoxCardChanges[] changes, PDADeviceInfo device, PDAStaff staff);
    [OperationContract] void ReturnBoxes(int[] boxIds, long staffId, PDADeviceInfo device);
    [OperationContract] PDABoxCardDownload DownloadBoxCardsToPDAByBoxNames(int plantId, long staffId, PDADeviceInfo device, string[] boxNames);
    [OperationContract] PDABoxCardDownload DownloadBoxCardsToPDAByZones(int plantId, long staffId, PDADeviceInfo device, int[] zoneIds);
    [OperationContract] bool ConfirmBoxes(int[] boxIds);
    [OperationContract] PDACardInfo[] GetNotCuttedCardsInBox(string boxCode, int plantId);
    [OperationContract] void UpdateLogScanEvents(PDALogScanEvents[] events, PDADeviceInfo device);
    [OperationContract] void RegisterRecoveredCards(PDARecoveredCard[] cards, PDADeviceInfo device);
    [OperationContract] bool CanPutRemoveGroundOfSubordinateGeneration(long cardId);
    [OperationContract] bool UpdateAndStoleGroundCardsToCutAndLocked(string cardCode, string staffName, string plateNumber);
    [OperationContract] bool UpdateAndStoleGroundCardsToGroundReadyForReplenishment(string cardCode, string staffName, string plateNumber);
    [OperationContract] bool FinishParentWithSubordinatedGenerations(string workCode, string plateNumber);
    [OperationContract] PDAWorkInfo GetWorkInfo(string workCode);
    [OperationContract] GenerationChecks[] GetGenerationChecks(string workCode);
    [OperationContract] void LogGenerationChecks(GenerationChecksLogs[] logs);
    [OperationContract] PDACutPointCard[] CheckCardsByGeneration(string workCode);
    [OperationContract] bool CutSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid);
    [OperationContract] bool FinishSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid);
    [OperationContract] bool TemporalReplenishmentGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid);
    [OperationContract] bool REETBoxesOfSubordinateGenerationInCorrectStatus(long cardId);
}
