// Stand-in for the back-end web service of the lock-out terminal program (the SOAP service its proxy
// SICRET_PDA.SicretPDAWS.SC_WCF_PDA calls: document/literal wrapped, namespace http://tempuri.org/).
// It keeps plants, staff, cards, boxes and works in memory, loaded from seed.json at start; what the
// terminals send (downloads, status changes, returns, box changes, logs) changes that state.
// Start: dotnet run --project stubs/server -- --urls http://127.0.0.1:8733   (service at /SC_WCF_PDA.svc)
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using SICRET_PDA.SicretPDAWS;
using SoapCore;

// Builds an ASP.NET Core host whose only endpoint is SoapCore, which serves one shared Service
// instance. A middleware placed in front lets one request through at a time, since Service changes
// its lists and its held map without locks. The Service constructor fills in derived fields that
// the seed leaves out: staff ids on access and training rows, cut and replenishment order from the
// dependency counts, and start dates from DaysAgo. Ownership ties the card calls together. A
// download sets each picked card's Owner to the terminal's UUID and adds the card to that
// terminal's held set, while a return or a ground-card step change clears Owner.
// GetStolenCardsByPDA reports, then forgets, held ids whose Owner is now another terminal. Box
// downloads set a box's Owner the same way, and ReturnBoxes clears it.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<ISC_WCF_PDA>(new Service(Path.Combine(AppContext.BaseDirectory, "seed.json")));
var app = builder.Build();
var gate = new SemaphoreSlim(1);
app.Use(async (ctx, next) => { await gate.WaitAsync(); try { await next(); } finally { gate.Release(); } });
((IApplicationBuilder)app).UseSoapEndpoint<ISC_WCF_PDA>("/SC_WCF_PDA.svc", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

class PlantRec : PDAPlant { public int MaxTimeWithoutSync; public string[] Settings = { }; public PDAQuickFilter QuickFilter; }
class StaffRec : PDAStaff { public bool SuperUser; public long Company; }
class ZoneRec : PDAZone { public int PlantId; }
class CutPointRec : PDACutPoint { public int ZoneId; }
class CardRec : PDACard { public string Work, Owner; public long[] CutDeps = { }, RepDeps = { }; public int DaysAgo; }
class BoxRec : PDABox { public int ZoneId; public string Work, Owner; }
class WorkRec { public long Id; public string Code, Description, Parent, FunctionalLocation; public int Status, PlantId; public GenerationChecks[] Checks = { }; }
class Seed
{
    public string LatestVersion; public int MaxCardsPerDownload;
    public PlantRec[] Plants; public StaffRec[] Staff; public PDASupplyType[] SupplyTypes; public ZoneRec[] Zones;
    public PDACompany[] Companies; public FunctionalLocation[] FunctionalLocations; public CutPointRec[] CutPoints;
    public CardRec[] Cards; public BoxRec[] Boxes; public PDABoxCard[] BoxCards; public WorkRec[] Works;
}

class Service : ISC_WCF_PDA
{
    readonly Seed s;
    readonly DateTime loaded = DateTime.Now;
    readonly Dictionary<string, HashSet<long>> held = new();          // cards each terminal took

    public Service(string seedFile)
    {
        s = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), new JsonSerializerOptions { IncludeFields = true });
        foreach (var st in s.Staff)
        {
            foreach (var a in st.Access) a.StaffId = st.Id;
            foreach (var t in st.Training) t.StaffId = st.Id;
        }
        foreach (var c in s.Cards)
        {
            c.SharedCards ??= ""; c.IsSubordinateGeneration = Work(c.Work)?.Parent != null;
            c.FunctionalLocationDescription ??= s.FunctionalLocations.FirstOrDefault(f => f.Name == c.FunctionalLocation)?.Description ?? "";
            if (c.RequesterPlant == 0) c.RequesterPlant = c.LocationPlant;
            c.CardId = c.Id; c.CutOrder = c.CutDeps.Length + 1; c.ReplenishmentOrder = c.RepDeps.Length + 1;
            c.GenerationRequestedStartDate = DateTime.Today.AddDays(-c.DaysAgo);
        }
        foreach (var w in s.Works)
            foreach (var g in w.Checks) { g.GenerationId = w.Id; g.GenerationDescription = w.Description; }
    }

    // ---- helpers
    static T Copy<T>(T x) where T : new() { var r = new T(); foreach (var f in typeof(T).GetFields()) f.SetValue(r, f.GetValue(x)); return r; }
    static string Md5(string p) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(p ?? ""))).ToLowerInvariant();
    static bool IsCut(int st) => st == 3 || st == 4 || st >= 8;
    static bool Under(string loc, string name) => loc != null && (loc == name || loc.StartsWith(name + "-"));
    static T ByCode<T>(IEnumerable<T> l, Func<T, string> code, string c) where T : class =>
        c == null ? null : l.FirstOrDefault(x => code(x) == c) ?? (c.Length > 1 ? l.FirstOrDefault(x => code(x) == c.Substring(1)) : null);
    CardRec Card(long id) => s.Cards.FirstOrDefault(c => c.Id == id);
    IEnumerable<CardRec> Cards(IEnumerable<long> ids) => ids.Select(Card).Where(c => c != null);
    StaffRec Staff(long id) => s.Staff.FirstOrDefault(x => x.Id == id);
    PlantRec Plant(int id) => s.Plants.FirstOrDefault(p => p.Id == id);
    WorkRec Work(string code) => s.Works.FirstOrDefault(w => w.Code == code);
    CutPointRec CutPoint(long? id) => s.CutPoints.FirstOrDefault(p => p.Id == id);
    bool InOtherTerminal(CardRec c, PDADeviceInfo d) => c.Owner != null && c.Owner != d?.UUID;
    IEnumerable<CardRec> Shared(CardRec c) => c == null || string.IsNullOrEmpty(c.SharedCards) ? Enumerable.Empty<CardRec>()
        : Cards(c.SharedCards.Split(';').Where(x => long.TryParse(x, out _)).Select(long.Parse)).Where(o => o.Id != c.Id);
    static PDACardInfo Info(CardRec c) => new() { Code = c.Code, Status = c.Status };
    HashSet<long> Held(string uuid) { if (!held.TryGetValue(uuid ?? "", out var h)) held[uuid ?? ""] = h = new(); return h; }
    bool Setting(PDAPlant p, string name) => Plant(p?.Id ?? 0)?.Settings.Contains(name) ?? false;

    PDACard Wire(CardRec c)
    {
        var r = Copy<PDACard>(c);
        r.CutDependencies = c.CutDeps.Select(d => new PDADependency { CardId = c.Id, DependantCard = d, CanBe = IsCut(Card(d)?.Status ?? 0) }).ToArray();
        r.ReplenishmentDependencies = c.RepDeps.Select(d => new PDADependency { CardId = c.Id, DependantCard = d, CanBe = !IsCut(Card(d)?.Status ?? 0) }).ToArray();
        return r;
    }

    PDABox Box(BoxRec b)
    {
        b.ZoneName = s.Zones.FirstOrDefault(z => z.Id == b.ZoneId)?.Name;
        b.Prepared = !s.Cards.Any(c => c.BoxId == b.Id);
        b.AreAllBoxCardUnlock = s.BoxCards.Where(x => x.BoxId == b.Id).All(x => x.Status != 2);
        return Copy<PDABox>(b);
    }

    /// <summary>Hands the chosen cards to the terminal unless something forbids it; card codes read by
    /// the terminal take the cards over from another terminal (or hand its own cards again).</summary>
    PDACutPointCardDownload Download(IEnumerable<CardRec> found, PDACutPointCardDownload r, PDADeviceInfo d, long staffId, bool takeOver, bool allowMax)
    {
        var staff = Staff(staffId); var picked = new List<CardRec>();
        foreach (var c in found.Distinct())
        {
            var supply = CutPoint(c.CutPointId)?.SupplyTypeId;
            if (c.Owner != null && c.Owner == d?.UUID && !takeOver) r.DownloadInSamePDA = true;
            else if (c.Status == 1 || c.Status == 5) r.WrongStatus = true;
            else if (staff == null || staff.Training.Length == 0) r.StaffWithoutTraining = true;
            else if (supply != null && !staff.Training.Any(t => t.SupplyType == supply)) r.StaffTrainingsNotAllowed = true;
            else if (c.Owner != null && !takeOver) r.LockedInOtherPDA = true;
            else picked.Add(c);
        }
        r.MaxNumberOfCardsAllowed = !allowMax && picked.Count > s.MaxCardsPerDownload;
        if (r.MaxNumberOfCardsAllowed) picked.Clear();
        foreach (var c in picked) { c.Owner = d?.UUID; Held(d?.UUID).Add(c.Id); }
        r.Cards = picked.Select(Wire).ToArray();
        r.CutPoints = s.CutPoints.Where(p => picked.Any(c => c.CutPointId == p.Id)).Select(Copy<PDACutPoint>).ToArray();
        r.Companies = s.Companies.Where(x => picked.Any(c => c.Company == x.Id)).ToArray();
        r.Boxes = s.Boxes.Where(b => picked.Any(c => c.BoxId == b.Id)).Select(Box).ToArray();
        Console.WriteLine($"{d?.Name} {d?.UUID}: {r.Cards.Length} cards downloaded");
        return r;
    }

    IEnumerable<CardRec> Filter(int plantId, bool cut, bool printed, bool authorized, string[] locations, bool procedureLocations,
        IEnumerable<int> supplyTypes, bool lastDays) =>
        s.Cards.Where(c => c.LocationPlant == plantId && (!cut || IsCut(c.Status)) && (!printed || c.Printed) && (!authorized || c.Authorized)
            && (locations == null || locations.Length == 0 || locations.Any(l => Under(procedureLocations ? Work(c.Work)?.FunctionalLocation : c.FunctionalLocation, l)))
            && (supplyTypes == null || !supplyTypes.Any() || supplyTypes.Contains(CutPoint(c.CutPointId)?.SupplyTypeId ?? 0))
            && (!lastDays || c.DaysAgo <= 15));

    void Apply(PDACardChange ch, PDADeviceInfo d)
    {
        var c = Card(ch.CardId);
        if (c == null || InOtherTerminal(c, d)) return;
        c.Status = ch.Status;
        if (ch.RealStartDate != DateTime.MinValue) c.RealStartDate = ch.RealStartDate;
        if (ch.RealEndDate != DateTime.MinValue) c.RealEndDate = ch.RealEndDate;
        if (!string.IsNullOrEmpty(ch.CutOperator)) c.CutOperator = ch.CutOperator;
        if (!string.IsNullOrEmpty(ch.CutRequester)) c.CutRequester = ch.CutRequester;
        if (!string.IsNullOrEmpty(ch.ReplenishmentOperator)) c.ReplenishmentOperator = ch.ReplenishmentOperator;
        if (!string.IsNullOrEmpty(ch.AlternativeCutPoint)) c.AlternativeCutPoint = ch.AlternativeCutPoint;
    }

    /// <summary>Moves a ground card and its shared ground cards from one step to the next, taking
    /// them from whichever terminal holds them.</summary>
    bool StealGrounds(string code, int from, int to, Action<CardRec> stamp)
    {
        var c = ByCode(s.Cards, x => x.Code, code);
        if (c == null || !c.GroundCard || c.Status != from) return false;
        foreach (var g in Shared(c).Where(o => o.GroundCard && o.Status == from).Append(c)) { g.Status = to; g.Owner = null; stamp(g); }
        return true;
    }

    bool GenBoxCard(string workCode, string code, Func<int, bool> from, int to)
    {
        var w = Work(workCode); var bc = ByCode(s.BoxCards, x => x.Code, code);
        var box = s.Boxes.FirstOrDefault(b => b.Id == bc?.BoxId);
        if (w == null || bc == null || box == null || (box.Work != w.Code && Work(box.Work)?.Parent != w.Code)) return false;
        if (!from(bc.Status)) return false;
        bc.Status = to;
        return true;
    }

    PDABoxCardDownload BoxDownload(IEnumerable<BoxRec> boxes, PDADeviceInfo d)
    {
        var l = boxes.ToList();
        foreach (var b in l) b.Owner = d?.UUID;
        return new PDABoxCardDownload
        {
            Boxes = l.Select(Box).ToArray(),
            BoxCards = s.BoxCards.Where(x => l.Any(b => b.Id == x.BoxId)).ToArray(),
            CardsCodes_Boxes = InBoxes(Mine(d).Select(b => b.Id).ToList())   // the terminal replaces its whole list with this
        };
    }

    PDACardsCode_Box[] InBoxes(IEnumerable<int> ids) => s.Cards.Where(c => c.BoxId != null && ids.Contains(c.BoxId.Value))
        .Select(c => new PDACardsCode_Box { Code = c.Code, BoxId = c.BoxId.Value, CardStatus = c.Status, HasGround = c.GroundCard }).ToArray();

    IEnumerable<FunctionalLocation> WithParents(IEnumerable<string> names)
    {
        var set = new HashSet<string>();
        foreach (var n in names.Where(n => n != null))
            for (var f = s.FunctionalLocations.FirstOrDefault(x => x.Name == n); f != null && set.Add(f.Name); f = s.FunctionalLocations.FirstOrDefault(x => x.Name == f.Parent)) { }
        return s.FunctionalLocations.Where(f => set.Contains(f.Name));
    }

    // ---- session
    public bool IsDataBaseOpen() => s.Plants.Length > 0;
    public int Login(string plateNumber, string password)
    {
        var st = s.Staff.FirstOrDefault(x => x.PlateNumber == plateNumber);
        if (st == null || st.Password != Md5(password)) return 3;
        if (st.Access.Length == 0) return 1;
        if (!st.Access.Any(a => Plant(a.PlantId) != null)) return 2;
        return st.SuperUser ? 5 : 0;
    }
    public PDAStaff GetStaffByPlateNumber(string plateNumber) { var st = s.Staff.FirstOrDefault(x => x.PlateNumber == plateNumber); return st == null ? null : Copy<PDAStaff>(st); }
    public PDAStaff GetStaffById(long staffId) { var st = Staff(staffId); return st == null ? null : Copy<PDAStaff>(st); }
    public PDAPlant[] GetAllPlants(DateTime lastSync) => lastSync < loaded ? s.Plants.Select(Copy<PDAPlant>).ToArray() : new PDAPlant[0];
    public PDASupplyType[] GetAllPDASupplyTypes(DateTime lastSync) => lastSync < loaded ? s.SupplyTypes : new PDASupplyType[0];
    public int MaxTimeWithoutSync(PDAPlant plant) => Plant(plant?.Id ?? 0)?.MaxTimeWithoutSync ?? 0;
    public bool IsLastPDAVersion(string version) =>
        Version.TryParse(version, out var v) && Version.TryParse(s.LatestVersion, out var last) ? v >= last : version == s.LatestVersion;
    public DateTime GetCurrentDate() => DateTime.Now;
    public bool RegisterPDA(PDADeviceInfo device, string version, int plantId, string socketURL)
    {
        if (device?.UUID == null || Plant(plantId) == null) return false;
        Console.WriteLine($"terminal {device.UUID}: {device.Name} {version} plant {plantId} {socketURL}");
        return true;
    }

    // ---- plant settings
    public bool RequirePetitionerRead(PDAPlant plant) => Setting(plant, nameof(RequirePetitionerRead));
    public bool RedirectToMainFormInTemporalReplenishment(PDAPlant plant) => Setting(plant, nameof(RedirectToMainFormInTemporalReplenishment));
    public bool ShowReplenishmentWindows(PDAPlant plant) => Setting(plant, nameof(ShowReplenishmentWindows));
    public bool RedirectToMainGroundForm(PDAPlant plant) => Setting(plant, nameof(RedirectToMainGroundForm));
    public bool RedirectTemporalReplenishCardToFinish(PDAPlant plant) => Setting(plant, nameof(RedirectTemporalReplenishCardToFinish));
    public bool ShowAlternativeCPOptions(PDAPlant plant) => Setting(plant, nameof(ShowAlternativeCPOptions));
    public bool ThereAreGroupedIsolationPeriodOpen(PDAPlant plant) => Setting(plant, nameof(ThereAreGroupedIsolationPeriodOpen));

    // ---- filters
    public PDARequester[] GetAllRequestersByPlant(PDAPlant plant) => s.Staff.Where(x => x.Access.Any(a => a.PlantId == plant?.Id))
        .Select(x => new PDARequester { PlateNumber = x.PlateNumber, Company = x.Company }).ToArray();
    public PDACompany[] GetAllCompaniesWithCards(PDAPlant plant) => s.Companies.Where(x => s.Cards.Any(c => c.LocationPlant == plant?.Id && c.Company == x.Id)).ToArray();
    public FunctionalLocation[] GetAllFunctionalLocationWithRequestByPlant(PDAPlant plant) =>
        WithParents(s.Cards.Where(c => c.LocationPlant == plant?.Id && c.Status != 5).Select(c => c.FunctionalLocation)).ToArray();
    public FunctionalLocation[] GetAllFunctionalLocationWithValidatedGenerationsByPlant(PDAPlant plant) =>
        WithParents(s.Works.Where(w => w.PlantId == plant?.Id && w.Status != 1 && w.Status != 4).Select(w => w.FunctionalLocation)).ToArray();
    public PDAZone[] GetAllZonesByPlant(int plantId) => s.Zones.Where(z => z.PlantId == plantId).Select(Copy<PDAZone>).ToArray();
    public PDABox[] GetAllBoxesByPlant(int plantId) => s.Boxes.Where(b => b.PlantId == plantId).Select(Box).ToArray();
    public PDAQuickFilter DownloadQuickFilter(PDADeviceInfo device, int plantId) =>
        Plant(plantId)?.QuickFilter ?? new PDAQuickFilter { SupplyTypes = new string[0], FunctionalLocations = new string[0] };

    // ---- cards
    public PDACutPointCardDownload DownloadCardsToPDA(bool cutCards, bool printedCards, bool authorizedCards, string[] functionalLocations, bool procedureLocations, int[] supplyTypes, PDACompany[] companies, string[] requesters, string[] cardCodes, PDAZone[] zones, PDABox[] boxes, PDADeviceInfo device, long staffId, int plantId, bool allowMaxNumberOfCards, bool pdaRead, string[] generations, bool fullGeneration, bool lastDays)
    {
        var r = new PDACutPointCardDownload(); var found = new List<CardRec>();
        foreach (var code in cardCodes ?? new string[0])
        {
            var c = ByCode(s.Cards, x => x.Code, code);
            if (c == null) r.CodeNotExists = true;
            else if (c.LocationPlant != plantId) r.CodeOtherPlant = true;
            else found.AddRange(fullGeneration && c.Work != null ? s.Cards.Where(x => x.Work == c.Work && x.LocationPlant == plantId) : new[] { c });
        }
        foreach (var g in generations ?? new string[0])
        {
            var w = Work(g);
            if (w == null) r.CodeNotExists = true;
            else if (w.PlantId != plantId) r.CodeOtherPlant = true;
            else found.AddRange(s.Cards.Where(c => c.Work == w.Code && c.LocationPlant == plantId));
        }
        if (cardCodes == null && generations == null)
            found.AddRange(Filter(plantId, cutCards, printedCards, authorizedCards, functionalLocations, procedureLocations, supplyTypes, lastDays)
                .Where(c => (companies == null || companies.Length == 0 || companies.Any(x => x.Id == c.Company))
                    && (requesters == null || requesters.Length == 0 || requesters.Contains(c.ResponsibleTeamPerformer))
                    && (zones == null || zones.Length == 0 || zones.Any(z => z.Id == CutPoint(c.CutPointId)?.ZoneId))
                    && (boxes == null || boxes.Length == 0 || boxes.Any(b => b.Id == c.BoxId))));
        return Download(found, r, device, staffId, cardCodes != null, allowMaxNumberOfCards);
    }
    public PDACutPointCardDownload DownloadCardsToPDAByQuickFilter(PDAQuickFilterDownloadRequest request, bool allowMaxNumberOfCards, bool pdaRead, bool lastDays)
    {
        var q = DownloadQuickFilter(null, request.PlantId);
        var found = Filter(request.PlantId, !q.AllCards && q.CutCards, !q.AllCards && q.PrintedCards, !q.AllCards && q.AuthorizedCards, q.FunctionalLocations,
            q.ProcedureLocations, s.SupplyTypes.Where(t => q.SupplyTypes.Contains(t.Name)).Select(t => t.Id), lastDays);
        return Download(found, new PDACutPointCardDownload(), new PDADeviceInfo { Name = request.PDAName, UUID = request.PDAUUID }, request.StaffId, false, allowMaxNumberOfCards);
    }
    public bool ConfirmCards(long[] cardIds) => (cardIds ?? new long[0]).All(id => Card(id)?.Owner != null);
    public bool UpdateCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber)
    {
        foreach (var ch in changes ?? new PDACardChange[0]) Apply(ch, device);
        return true;
    }
    public bool ReturnCards(PDACardChange[] changes, PDADeviceInfo device, string plateNumber)
    {
        foreach (var ch in changes ?? new PDACardChange[0])
        {
            Apply(ch, device);
            var c = Card(ch.CardId);
            if (c != null && !InOtherTerminal(c, device)) { c.Owner = null; Held(device?.UUID).Remove(c.Id); }
        }
        return true;
    }
    public long[] GetAuthorizedCardsOf(long[] cardIds) => Cards(cardIds ?? new long[0]).Where(c => c.Authorized).Select(c => c.Id).ToArray();
    public PDACardDependenciesUpdate CheckActionsOfPDACards(long[] cardIds)
    {
        var l = Cards(cardIds ?? new long[0]).ToList();
        return new PDACardDependenciesUpdate { Cut = l.Where(c => IsCut(c.Status)).Select(c => c.Id).ToArray(), Replenishment = l.Where(c => c.Status == 5).Select(c => c.Id).ToArray() };
    }
    public long[] GetStolenCardsByPDA(string uuid)
    {
        var h = Held(uuid); var stolen = h.Where(id => Card(id)?.Owner != uuid).ToArray();
        h.ExceptWith(stolen);
        return stolen;
    }
    public bool AreAllCutDependenciesSaved(long cardId, PDADeviceInfo device) => !s.Cards.Any(c => c.CutDeps.Contains(cardId) && IsCut(c.Status));
    public int AreAllSharedCardsReplenishOrReadyForReplenish(long cardId, PDADeviceInfo device) =>
        Shared(Card(cardId)).Any(o => InOtherTerminal(o, device) || !(o.GroundCard ? o.Status == 11 || (o.Status >= 5 && o.Status <= 7) : o.Status >= 2 && o.Status <= 7)) ? 1 : 0;
    public int AreAllSharedCardsCutOrPendingGrounds(long cardId, PDADeviceInfo device)
    {
        var l = Shared(Card(cardId)).ToList();
        if (l.Any(o => !(o.GroundCard ? o.Status == 2 || o.Status >= 8 : IsCut(o.Status)))) return 1;
        return l.Any(o => InOtherTerminal(o, device)) ? 0 : 2;
    }
    public PDACardCutDependenciesAreCutResult PDACardCutDependenciesAreCut(long cardId, PDADeviceInfo device)
    {
        var notCut = Cards(Card(cardId)?.CutDeps ?? new long[0]).Where(c => !IsCut(c.Status)).ToList();
        var other = notCut.Where(c => InOtherTerminal(c, device)).Select(c => c.Code).ToArray();
        return new PDACardCutDependenciesAreCutResult { Ok = notCut.Count == 0, CutDependenciesInAnotherPDA = other.Length > 0 ? other : null, CutDependenciesNotCut = notCut.Count > 0 ? notCut.Select(c => c.Code).ToArray() : null };
    }
    IEnumerable<CardRec> CutAtSamePoint(CardRec c) => c == null ? Enumerable.Empty<CardRec>() : s.Cards.Where(o => o.Id != c.Id && o.CutPointId == c.CutPointId && IsCut(o.Status));
    public bool UniqueCardInCutPoint(string cardCode) { var c = ByCode(s.Cards, x => x.Code, cardCode); return c != null && !CutAtSamePoint(c).Any(); }
    public bool ExistsCutPointByCode(string cutPointCode) => s.CutPoints.Any(p => p.Code == cutPointCode);
    public InsulatingDevicesCutPointIssue[] CheckInsulatingDeviceConflictFromPDA(long cardId) =>
        CutAtSamePoint(Card(cardId)).Select(o => new InsulatingDevicesCutPointIssue { CardCode = o.Code }).ToArray();
    public PDACardInfo[] GetCutDependantCardsInfo(long cardId) => Cards(Card(cardId)?.CutDeps ?? new long[0]).Select(Info).ToArray();
    public PDACardInfo[] GetReplenishmentDependantCardsInfo(long cardId) => Cards(Card(cardId)?.RepDeps ?? new long[0]).Select(Info).ToArray();
    public PDACardInfo[] GetSharedGroundCardsInfo(long cardId) => Shared(Card(cardId)).Select(Info).ToArray();

    // ---- boxes
    IEnumerable<BoxRec> Mine(PDADeviceInfo d) => s.Boxes.Where(b => b.Owner != null && b.Owner == d?.UUID);
    public PDABoxUpdate[] UpdateBoxStatus(PDADeviceInfo device) => Mine(device).Select(Box).Select(b => new PDABoxUpdate { BoxId = b.Id, Open = b.Open, AllCardBoxUnlock = b.AreAllBoxCardUnlock }).ToArray();
    public PDACardsCode_Box[] UpdateBoxInCard(PDADeviceInfo device) => InBoxes(Mine(device).Select(b => b.Id).ToList());
    public void RegisterBoxStatusChanges(PDABoxChanges[] changes, PDADeviceInfo device)
    {
        foreach (var ch in (changes ?? new PDABoxChanges[0]).OrderBy(x => x.ActionDate))
        {
            var b = s.Boxes.FirstOrDefault(x => x.Id == ch.BoxId);
            if (b != null) b.Open = ch.Open;
        }
    }
    public bool RegisterBoxCardStatusChanges(PDABoxCardChanges[] changes, PDADeviceInfo device, PDAStaff staff)
    {
        bool all = true;
        foreach (var ch in (changes ?? new PDABoxCardChanges[0]).OrderBy(x => x.ActionDate))
        {
            var bc = s.BoxCards.FirstOrDefault(x => x.Id == ch.BoxCardId);
            if (bc != null) bc.Status = ch.Status; else all = false;
        }
        return all;
    }
    public void ReturnBoxes(int[] boxIds, long staffId, PDADeviceInfo device)
    {
        foreach (var b in Mine(device).Where(b => boxIds != null && boxIds.Contains(b.Id)).ToList()) b.Owner = null;
    }
    public PDABoxCardDownload DownloadBoxCardsToPDAByBoxNames(int plantId, long staffId, PDADeviceInfo device, string[] boxNames) =>
        BoxDownload(s.Boxes.Where(b => b.PlantId == plantId && boxNames != null && boxNames.Contains(b.Name)), device);
    public PDABoxCardDownload DownloadBoxCardsToPDAByZones(int plantId, long staffId, PDADeviceInfo device, int[] zoneIds) =>
        BoxDownload(s.Boxes.Where(b => b.PlantId == plantId && zoneIds != null && zoneIds.Contains(b.ZoneId)), device);
    public bool ConfirmBoxes(int[] boxIds) => (boxIds ?? new int[0]).All(id => s.Boxes.Any(b => b.Id == id && b.Owner != null));
    public PDACardInfo[] GetNotCuttedCardsInBox(string boxCode, int plantId)
    {
        var b = s.Boxes.FirstOrDefault(x => x.Name == boxCode && x.PlantId == plantId);
        return s.Cards.Where(c => b != null && c.BoxId == b.Id && !IsCut(c.Status) && c.Status != 5).Select(Info).ToArray();
    }

    // ---- logs
    public void UpdateLogScanEvents(PDALogScanEvents[] events, PDADeviceInfo device) { Console.WriteLine($"{device?.UUID}: {events?.Length} scan events"); }
    public void RegisterRecoveredCards(PDARecoveredCard[] cards, PDADeviceInfo device) { Console.WriteLine($"{device?.UUID}: {cards?.Length} recovered cards"); }
    public void LogGenerationChecks(GenerationChecksLogs[] logs) { foreach (var l in logs ?? new GenerationChecksLogs[0]) { Console.WriteLine($"work {l.GenerationId} check {l.RiskId} by {l.StaffPlateNumber} on {l.PdaUUID}"); } }

    // ---- grounds and works
    public bool CanPutRemoveGroundOfSubordinateGeneration(long cardId)
    {
        var parent = Work(Work(Card(cardId)?.Work)?.Parent);
        return parent != null && parent.Status != 4 && parent.Status != 5;
    }
    public bool UpdateAndStoleGroundCardsToCutAndLocked(string cardCode, string staffName, string plateNumber) =>
        StealGrounds(cardCode, 8, 9, g => g.CutOperator = plateNumber);
    public bool UpdateAndStoleGroundCardsToGroundReadyForReplenishment(string cardCode, string staffName, string plateNumber) =>
        StealGrounds(cardCode, 10, 11, g => { g.ReplenishmentOperator = plateNumber; g.RealEndDate = DateTime.Now; });
    public bool FinishParentWithSubordinatedGenerations(string workCode, string plateNumber)
    {
        var w = Work(workCode); var subs = s.Works.Where(x => x.Parent == workCode).ToList();
        if (w == null || subs.Count == 0 || subs.Any(x => x.Status != 5)) return false;
        w.Status = 5;
        return true;
    }
    public PDAWorkInfo GetWorkInfo(string workCode)
    {
        var w = Work(workCode);
        return w == null ? new PDAWorkInfo() : new PDAWorkInfo { Description = w.Description, Status = w.Status, cards = s.Cards.Where(c => c.Work == w.Code).Select(Info).ToArray() };
    }
    public GenerationChecks[] GetGenerationChecks(string workCode) => Work(workCode)?.Checks ?? new GenerationChecks[0];
    public PDACutPointCard[] CheckCardsByGeneration(string workCode) => s.Cards.Where(c => c.Work != null && c.Work == workCode).Select(c => new PDACutPointCard { CardCode = c.Code, Status = c.Status }).ToArray();
    public bool CutSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) => GenBoxCard(workCode, boxCardCode, st => st != 2, 2);
    public bool FinishSubordinatedGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) => GenBoxCard(workCode, boxCardCode, st => st == 2, 3);
    public bool TemporalReplenishmentGenBoxCard(string workCode, string boxCardCode, string plateNumber, string uuid) => GenBoxCard(workCode, boxCardCode, st => st == 2, 1);
    public bool REETBoxesOfSubordinateGenerationInCorrectStatus(long cardId)
    {
        var w = Work(Card(cardId)?.Work);
        var boxes = s.Boxes.Where(b => w != null && Work(b.Work)?.Parent == w.Code).Select(b => b.Id).ToList();
        return s.BoxCards.Where(x => boxes.Contains(x.BoxId)).All(x => x.Status != 2);
    }
}
