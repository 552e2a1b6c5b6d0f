/*
 * Exposes each operation of the back-end SOAP service as a blocking method. Every method packs its
 * arguments into an object array in parameter order and calls the inherited Invoke with its own
 * method name. It then casts the first element of the returned array to its return type; void
 * operations discard the reply. The SOAPAction of each call is the shared prefix plus the
 * operation name. A SOAP error reply or a network failure surfaces as an exception from Invoke,
 * not as a false or null result.
 */
namespace SICRET_PDA.SicretPDAWS {
    
    /// <summary>
    /// Client of the back-end web service (document/literal, wrapped, namespace tempuri). Url and
    /// Timeout are set by NetHelper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_ISC_WCF_PDA", Namespace="http://tempuri.org/")]
    public class SC_WCF_PDA : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private const string ACTION = "http://tempuri.org/ISC_WCF_PDA/";
        
        /// <summary>
        /// Invoke finds the operation by the name string it is given, so that string must stay
        /// equal to the C# method name. An empty array is passed because this operation takes no
        /// arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "IsDataBaseOpen")]
        public bool IsDataBaseOpen() {
            object[] results = this.Invoke("IsDataBaseOpen", new object[] {});
            // Invoke returns the return value at index 0, followed by any out or ref values. None
            // of these operations has such values, so only index 0 is read.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Each argument is written under its parameter's name in the wrapped request, so renaming
        /// plateNumber or password changes the XML the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "Login")]
        public int Login(string plateNumber, string password) {
            object[] results = this.Invoke("Login", new object[] { plateNumber, password });
            // Unboxing to int throws if results[0] is null. The reference casts in the methods
            // that return objects pass null through instead.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// This method and GetStaffById return the same PDAStaff type and differ only in the key
        /// sent: a string here, a long staffId there.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetStaffByPlateNumber")]
        public PDAStaff GetStaffByPlateNumber(string plateNumber) {
            object[] results = this.Invoke("GetStaffByPlateNumber", new object[] { plateNumber });
            return ((PDAStaff)(results[0]));
        }
        
        /// <summary>
        /// staffId is sent as xsd:long; changing the parameter to int would change the schema type
        /// the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetStaffById")]
        public PDAStaff GetStaffById(long staffId) {
            object[] results = this.Invoke("GetStaffById", new object[] { staffId });
            return ((PDAStaff)(results[0]));
        }
        
        /// <summary>
        /// lastSync is sent as an xsd:dateTime; GetAllPDASupplyTypes takes the same kind of
        /// argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllPlants")]
        public PDAPlant[] GetAllPlants(System.DateTime lastSync) {
            object[] results = this.Invoke("GetAllPlants", new object[] { lastSync });
            return ((PDAPlant[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllPDASupplyTypes")]
        public PDASupplyType[] GetAllPDASupplyTypes(System.DateTime lastSync) {
            object[] results = this.Invoke("GetAllPDASupplyTypes", new object[] { lastSync });
            return ((PDASupplyType[])(results[0]));
        }
        
        /// <summary>
        /// This method and the plant queries after it send the whole PDAPlant object, serialized by
        /// XmlSerializer. GetAllZonesByPlant and GetAllBoxesByPlant send only an int plantId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "MaxTimeWithoutSync")]
        public int MaxTimeWithoutSync(PDAPlant plant) {
            object[] results = this.Invoke("MaxTimeWithoutSync", new object[] { plant });
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The version string is sent as given, and the service's bool is returned unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "IsLastPDAVersion")]
        public bool IsLastPDAVersion(string version) {
            object[] results = this.Invoke("IsLastPDAVersion", new object[] { version });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes no arguments, so, as in IsDataBaseOpen, an empty array is sent; the reply's date
        /// is unboxed from results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetCurrentDate")]
        public System.DateTime GetCurrentDate() {
            object[] results = this.Invoke("GetCurrentDate", new object[] {});
            return ((System.DateTime)(results[0]));
        }
        
        /// <summary>
        /// Invoke pairs the array values with the parameters by position. The order device,
        /// version, plantId, socketURL must therefore stay the same as the signature, or values go
        /// out under the wrong names and types.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RegisterPDA")]
        public bool RegisterPDA(PDADeviceInfo device, string version, int plantId, string socketURL) {
            object[] results = this.Invoke("RegisterPDA", new object[] { device, version, plantId, socketURL });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// This method and the six after it, through ThereAreGroupedIsolationPeriodOpen, share one
        /// shape: a PDAPlant in and a bool out. They differ only in the operation called.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RequirePetitionerRead")]
        public bool RequirePetitionerRead(PDAPlant plant) {
            object[] results = this.Invoke("RequirePetitionerRead", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RedirectToMainFormInTemporalReplenishment")]
        public bool RedirectToMainFormInTemporalReplenishment(PDAPlant plant) {
            object[] results = this.Invoke("RedirectToMainFormInTemporalReplenishment", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ShowReplenishmentWindows")]
        public bool ShowReplenishmentWindows(PDAPlant plant) {
            object[] results = this.Invoke("ShowReplenishmentWindows", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RedirectToMainGroundForm")]
        public bool RedirectToMainGroundForm(PDAPlant plant) {
            object[] results = this.Invoke("RedirectToMainGroundForm", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RedirectTemporalReplenishCardToFinish")]
        public bool RedirectTemporalReplenishCardToFinish(PDAPlant plant) {
            object[] results = this.Invoke("RedirectTemporalReplenishCardToFinish", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ShowAlternativeCPOptions")]
        public bool ShowAlternativeCPOptions(PDAPlant plant) {
            object[] results = this.Invoke("ShowAlternativeCPOptions", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Last of the PDAPlant-to-bool group; the next four methods take the same PDAPlant but
        /// return arrays.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ThereAreGroupedIsolationPeriodOpen")]
        public bool ThereAreGroupedIsolationPeriodOpen(PDAPlant plant) {
            object[] results = this.Invoke("ThereAreGroupedIsolationPeriodOpen", new object[] { plant });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllRequestersByPlant")]
        public PDARequester[] GetAllRequestersByPlant(PDAPlant plant) {
            object[] results = this.Invoke("GetAllRequestersByPlant", new object[] { plant });
            return ((PDARequester[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllCompaniesWithCards")]
        public PDACompany[] GetAllCompaniesWithCards(PDAPlant plant) {
            object[] results = this.Invoke("GetAllCompaniesWithCards", new object[] { plant });
            return ((PDACompany[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllFunctionalLocationWithRequestByPlant")]
        public FunctionalLocation[] GetAllFunctionalLocationWithRequestByPlant(PDAPlant plant) {
            object[] results = this.Invoke("GetAllFunctionalLocationWithRequestByPlant", new object[] { plant });
            return ((FunctionalLocation[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllFunctionalLocationWithValidatedGenerationsByPlant")]
        public FunctionalLocation[] GetAllFunctionalLocationWithValidatedGenerationsByPlant(PDAPlant plant) {
            object[] results = this.Invoke("GetAllFunctionalLocationWithValidatedGenerationsByPlant", new object[] { plant });
            return ((FunctionalLocation[])(results[0]));
        }
        
        /// <summary>
        /// Takes the plant's int id instead of a PDAPlant object, as GetAllBoxesByPlant does.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllZonesByPlant")]
        public PDAZone[] GetAllZonesByPlant(int plantId) {
            object[] results = this.Invoke("GetAllZonesByPlant", new object[] { plantId });
            return ((PDAZone[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAllBoxesByPlant")]
        public PDABox[] GetAllBoxesByPlant(int plantId) {
            object[] results = this.Invoke("GetAllBoxesByPlant", new object[] { plantId });
            return ((PDABox[])(results[0]));
        }
        
        /// <summary>
        /// Sends the device info first and then the plant id; the reply is a single PDAQuickFilter
        /// object, not an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "DownloadQuickFilter")]
        public PDAQuickFilter DownloadQuickFilter(PDADeviceInfo device, int plantId) {
            object[] results = this.Invoke("DownloadQuickFilter", new object[] { device, plantId });
            return ((PDAQuickFilter)(results[0]));
        }
        
        /// <summary>
        /// The nineteen parameters map to nineteen request elements in this order. Adding, removing
        /// or moving one means changing both the signature and the array on the next line, and the
        /// service contract must match.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "DownloadCardsToPDA")]
        public PDACutPointCardDownload DownloadCardsToPDA(bool cutCards, bool printedCards, bool authorizedCards, string[] functionalLocations, bool procedureLocations, int[] supplyTypes, PDACompany[] companies, string[] requesters, string[] cardCodes, PDAZone[] zones, PDABox[] boxes, PDADeviceInfo device, long staffId, int plantId, bool allowMaxNumberOfCards, bool pdaRead, string[] generations, bool fullGeneration, bool lastDays) {
            object[] results = this.Invoke("DownloadCardsToPDA", new object[] { cutCards, printedCards, authorizedCards, functionalLocations, procedureLocations, supplyTypes, companies, requesters, cardCodes, zones, boxes, device, staffId, plantId, allowMaxNumberOfCards, pdaRead, generations, fullGeneration, lastDays });
            return ((PDACutPointCardDownload)(results[0]));
        }
        
        /// <summary>
        /// Sends one request object plus the allowMaxNumberOfCards, pdaRead and lastDays flags that
        /// DownloadCardsToPDA also takes, and returns the same PDACutPointCardDownload type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "DownloadCardsToPDAByQuickFilter")]
        public PDACutPointCardDownload DownloadCardsToPDAByQuickFilter(PDAQuickFilterDownloadRequest request, bool allowMaxNumberOfCards, bool pdaRead, bool lastDays) {
            object[] results = this.Invoke("DownloadCardsToPDAByQuickFilter", new object[] { request, allowMaxNumberOfCards, pdaRead, lastDays });
            return ((PDACutPointCardDownload)(results[0]));
        }
        
        /// <summary>
        /// Card ids go out as long[], while ConfirmBoxes sends box ids as int[]. The element type
        /// sets the schema type of each entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ConfirmCards")]
        public bool ConfirmCards(long[] cardIds) {
            object[] results = this.Invoke("ConfirmCards", new object[] { cardIds });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// UpdateCards and ReturnCards take identical arguments and both return bool; only the
        /// operation name, and so the SOAPAction, tells them apart.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateCards")]
        public bool UpdateCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber) {
            object[] results = this.Invoke("UpdateCards", new object[] { changes, device, plateNumber });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ReturnCards")]
        public bool ReturnCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber) {
            object[] results = this.Invoke("ReturnCards", new object[] { changes, device, plateNumber });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends a long[] of card ids and returns the long[] the service answers with.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetAuthorizedCardsOf")]
        public long[] GetAuthorizedCardsOf(long[] cardIds) {
            object[] results = this.Invoke("GetAuthorizedCardsOf", new object[] { cardIds });
            return ((long[])(results[0]));
        }
        
        /// <summary>
        /// Takes the same long[] input as GetAuthorizedCardsOf, but the reply is a single
        /// PDACardDependenciesUpdate object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "CheckActionsOfPDACards")]
        public PDACardDependenciesUpdate CheckActionsOfPDACards(long[] cardIds) {
            object[] results = this.Invoke("CheckActionsOfPDACards", new object[] { cardIds });
            return ((PDACardDependenciesUpdate)(results[0]));
        }
        
        /// <summary>
        /// Takes the device as a bare uuid string, unlike the calls here that send a whole
        /// PDADeviceInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetStolenCardsByPDA")]
        public long[] GetStolenCardsByPDA(string uuid) {
            object[] results = this.Invoke("GetStolenCardsByPDA", new object[] { uuid });
            return ((long[])(results[0]));
        }
        
        /// <summary>
        /// This method and the next three take a card id and the device. This one returns bool, the
        /// next two return int, and PDACardCutDependenciesAreCut returns a result object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "AreAllCutDependenciesSaved")]
        public bool AreAllCutDependenciesSaved(long cardId, PDADeviceInfo device) {
            object[] results = this.Invoke("AreAllCutDependenciesSaved", new object[] { cardId, device });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The int is returned as the service sends it; this client gives its values no meaning of
        /// its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "AreAllSharedCardsReplenishOrReadyForReplenish")]
        public int AreAllSharedCardsReplenishOrReadyForReplenish(long cardId, PDADeviceInfo device) {
            object[] results = this.Invoke("AreAllSharedCardsReplenishOrReadyForReplenish", new object[] { cardId, device });
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "AreAllSharedCardsCutOrPendingGrounds")]
        public int AreAllSharedCardsCutOrPendingGrounds(long cardId, PDADeviceInfo device) {
            object[] results = this.Invoke("AreAllSharedCardsCutOrPendingGrounds", new object[] { cardId, device });
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "PDACardCutDependenciesAreCut")]
        public PDACardCutDependenciesAreCutResult PDACardCutDependenciesAreCut(long cardId, PDADeviceInfo device) {
            object[] results = this.Invoke("PDACardCutDependenciesAreCut", new object[] { cardId, device });
            return ((PDACardCutDependenciesAreCutResult)(results[0]));
        }
        
        /// <summary>
        /// UniqueCardInCutPoint and ExistsCutPointByCode each send one code string and return a
        /// bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UniqueCardInCutPoint")]
        public bool UniqueCardInCutPoint(string cardCode) {
            object[] results = this.Invoke("UniqueCardInCutPoint", new object[] { cardCode });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ExistsCutPointByCode")]
        public bool ExistsCutPointByCode(string cutPointCode) {
            object[] results = this.Invoke("ExistsCutPointByCode", new object[] { cutPointCode });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes only the card id, with no device info, as do the three dependant-card queries
        /// after it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "CheckInsulatingDeviceConflictFromPDA")]
        public InsulatingDevicesCutPointIssue[] CheckInsulatingDeviceConflictFromPDA(long cardId) {
            object[] results = this.Invoke("CheckInsulatingDeviceConflictFromPDA", new object[] { cardId });
            return ((InsulatingDevicesCutPointIssue[])(results[0]));
        }
        
        /// <summary>
        /// This method and the next two return PDACardInfo[] for one card id and differ only in the
        /// operation called.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetCutDependantCardsInfo")]
        public PDACardInfo[] GetCutDependantCardsInfo(long cardId) {
            object[] results = this.Invoke("GetCutDependantCardsInfo", new object[] { cardId });
            return ((PDACardInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetReplenishmentDependantCardsInfo")]
        public PDACardInfo[] GetReplenishmentDependantCardsInfo(long cardId) {
            object[] results = this.Invoke("GetReplenishmentDependantCardsInfo", new object[] { cardId });
            return ((PDACardInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetSharedGroundCardsInfo")]
        public PDACardInfo[] GetSharedGroundCardsInfo(long cardId) {
            object[] results = this.Invoke("GetSharedGroundCardsInfo", new object[] { cardId });
            return ((PDACardInfo[])(results[0]));
        }
        
        /// <summary>
        /// UpdateBoxStatus and UpdateBoxInCard send only the device info and return arrays of
        /// different element types.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateBoxStatus")]
        public PDABoxUpdate[] UpdateBoxStatus(PDADeviceInfo device) {
            object[] results = this.Invoke("UpdateBoxStatus", new object[] { device });
            return ((PDABoxUpdate[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateBoxInCard")]
        public PDACardsCode_Box[] UpdateBoxInCard(PDADeviceInfo device) {
            object[] results = this.Invoke("UpdateBoxInCard", new object[] { device });
            return ((PDACardsCode_Box[])(results[0]));
        }
        
        /// <summary>
        /// A void operation: Invoke's result array is discarded, so a failure shows only as an
        /// exception, never as a return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RegisterBoxStatusChanges")]
        public void RegisterBoxStatusChanges(PDABoxChanges[] changes, PDADeviceInfo device) {
            this.Invoke("RegisterBoxStatusChanges", new object[] { changes, device });
        }
        
        /// <summary>
        /// Unlike RegisterBoxStatusChanges, it also sends the acting PDAStaff and returns a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RegisterBoxCardStatusChanges")]
        public bool RegisterBoxCardStatusChanges(PDABoxCardChanges[] changes, PDADeviceInfo device, PDAStaff staff) {
            object[] results = this.Invoke("RegisterBoxCardStatusChanges", new object[] { changes, device, staff });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Void like RegisterBoxStatusChanges. Box ids are int here, while staffId stays long.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ReturnBoxes")]
        public void ReturnBoxes(int[] boxIds, long staffId, PDADeviceInfo device) {
            this.Invoke("ReturnBoxes", new object[] { boxIds, staffId, device });
        }
        
        /// <summary>
        /// The two box-card downloads share plantId, staffId and device. They differ in how boxes
        /// are chosen: by name here, and by zone id in the next one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "DownloadBoxCardsToPDAByBoxNames")]
        public PDABoxCardDownload DownloadBoxCardsToPDAByBoxNames(int plantId, long staffId, PDADeviceInfo device, string[] boxNames) {
            object[] results = this.Invoke("DownloadBoxCardsToPDAByBoxNames", new object[] { plantId, staffId, device, boxNames });
            return ((PDABoxCardDownload)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "DownloadBoxCardsToPDAByZones")]
        public PDABoxCardDownload DownloadBoxCardsToPDAByZones(int plantId, long staffId, PDADeviceInfo device, int[] zoneIds) {
            object[] results = this.Invoke("DownloadBoxCardsToPDAByZones", new object[] { plantId, staffId, device, zoneIds });
            return ((PDABoxCardDownload)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "ConfirmBoxes")]
        public bool ConfirmBoxes(int[] boxIds) {
            object[] results = this.Invoke("ConfirmBoxes", new object[] { boxIds });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends a box code string and a plant id, and returns the same PDACardInfo[] type as the
        /// dependant-card queries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetNotCuttedCardsInBox")]
        public PDACardInfo[] GetNotCuttedCardsInBox(string boxCode, int plantId) {
            object[] results = this.Invoke("GetNotCuttedCardsInBox", new object[] { boxCode, plantId });
            return ((PDACardInfo[])(results[0]));
        }
        
        /// <summary>
        /// Void, like RegisterRecoveredCards below; each sends an array plus the device info and
        /// returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateLogScanEvents")]
        public void UpdateLogScanEvents(PDALogScanEvents[] events, PDADeviceInfo device) {
            this.Invoke("UpdateLogScanEvents", new object[] { events, device });
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "RegisterRecoveredCards")]
        public void RegisterRecoveredCards(PDARecoveredCard[] cards, PDADeviceInfo device) {
            this.Invoke("RegisterRecoveredCards", new object[] { cards, device });
        }
        
        /// <summary>
        /// Takes only a card id and returns a bool, the same shape as
        /// REETBoxesOfSubordinateGenerationInCorrectStatus at the end.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "CanPutRemoveGroundOfSubordinateGeneration")]
        public bool CanPutRemoveGroundOfSubordinateGeneration(long cardId) {
            object[] results = this.Invoke("CanPutRemoveGroundOfSubordinateGeneration", new object[] { cardId });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// This method and the next take the same three strings in the same order and differ only
        /// in the operation called.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateAndStoleGroundCardsToCutAndLocked")]
        public bool UpdateAndStoleGroundCardsToCutAndLocked(string cardCode, string staffName, string plateNumber) {
            object[] results = this.Invoke("UpdateAndStoleGroundCardsToCutAndLocked", new object[] { cardCode, staffName, plateNumber });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "UpdateAndStoleGroundCardsToGroundReadyForReplenishment")]
        public bool UpdateAndStoleGroundCardsToGroundReadyForReplenishment(string cardCode, string staffName, string plateNumber) {
            object[] results = this.Invoke("UpdateAndStoleGroundCardsToGroundReadyForReplenishment", new object[] { cardCode, staffName, plateNumber });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes a work code and a plate number. The work code is also the only argument of the
        /// GetWorkInfo, GetGenerationChecks and CheckCardsByGeneration calls that follow.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "FinishParentWithSubordinatedGenerations")]
        public bool FinishParentWithSubordinatedGenerations(string workCode, string plateNumber) {
            object[] results = this.Invoke("FinishParentWithSubordinatedGenerations", new object[] { workCode, plateNumber });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetWorkInfo")]
        public PDAWorkInfo GetWorkInfo(string workCode) {
            object[] results = this.Invoke("GetWorkInfo", new object[] { workCode });
            return ((PDAWorkInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "GetGenerationChecks")]
        public GenerationChecks[] GetGenerationChecks(string workCode) {
            object[] results = this.Invoke("GetGenerationChecks", new object[] { workCode });
            return ((GenerationChecks[])(results[0]));
        }
        
        /// <summary>
        /// Void; sends the logs array alone, without device info.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "LogGenerationChecks")]
        public void LogGenerationChecks(GenerationChecksLogs[] logs) {
            this.Invoke("LogGenerationChecks", new object[] { logs });
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "CheckCardsByGeneration")]
        public PDACutPointCard[] CheckCardsByGeneration(string workCode) {
            object[] results = this.Invoke("CheckCardsByGeneration", new object[] { workCode });
            return ((PDACutPointCard[])(results[0]));
        }
        
        /// <summary>
        /// This method and the next two share the parameters workCode, boxCardCode, plateNumber,
        /// uuid. All four are strings, so a mixed-up argument order still compiles.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "CutSubordinatedGenBoxCard")]
        public bool CutSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) {
            object[] results = this.Invoke("CutSubordinatedGenBoxCard", new object[] { workCode, boxCardCode, plateNumber, uuid });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "FinishSubordinatedGenBoxCard")]
        public bool FinishSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) {
            object[] results = this.Invoke("FinishSubordinatedGenBoxCard", new object[] { workCode, boxCardCode, plateNumber, uuid });
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "TemporalReplenishmentGenBoxCard")]
        public bool TemporalReplenishmentGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) {
            object[] results = this.Invoke("TemporalReplenishmentGenBoxCard", new object[] { workCode, boxCardCode, plateNumber, uuid });
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Last operation: a card id in and a bool out, unboxed from results[0] like the other bool
        /// calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ACTION + "REETBoxesOfSubordinateGenerationInCorrectStatus")]
        public bool REETBoxesOfSubordinateGenerationInCorrectStatus(long cardId) {
            object[] results = this.Invoke("REETBoxesOfSubordinateGenerationInCorrectStatus", new object[] { cardId });
            return ((bool)(results[0]));
        }
    }
}
