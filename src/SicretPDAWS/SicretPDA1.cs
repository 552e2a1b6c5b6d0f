/*
 * Defines the records passed between the PDA and the web service: PDA and plant data, cards with
 * their dependencies, cut points, boxes, staff, filters and check logs. Every class holds only
 * public fields with no behaviour, so XmlSerializer writes each field as an element of the same
 * name in the tempuri namespace, and renaming a field changes the wire format. Status values
 * travel as plain ints and are read against nested status tables, and those tables number the
 * states differently in PDACutPointCard and PDACard. The download classes gather arrays of the
 * smaller records into a single object.
 */
namespace SICRET_PDA.SicretPDAWS {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDA {
        
        /// <summary>
        /// Id is an int here, while card and staff ids in this file are long.
        /// </summary>
        public int Id;
        
        public string UUID;
        
        public string PDAName;
        
        public string Version;
        
        public string SocketURL;
        
        /// <summary>
        /// PDAType is an int kept apart from Type, which is a DeviceType object with no fields, so
        /// setting one does not set the other.
        /// </summary>
        public int PDAType;
        
        /// <summary>
        /// Plant declares no fields, so CurrentPlantName is the only data about the current plant
        /// that reaches the XML.
        /// </summary>
        public SICRET_PDA.SicretPDAWS.Plant CurrentPlant;
        
        public string CurrentPlantName;
        
        public SICRET_PDA.SicretPDAWS.DeviceType Type;

        public SICRET_PDA.SicretPDAWS.Plant[] Plants;
    }
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class PDALogScanEvents {
        /// <summary>
        /// Non-nullable fields are always written. The Nullable ids below, marked IsNullable=true,
        /// are written as nil elements when unset, so a record can leave any of them empty without
        /// the element disappearing.
        /// </summary>
        public System.DateTime ScanDate;
        public string UserName;
        public string UserPlate;
        public int Type;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> CutPointId;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> CardId;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> BoxCardId;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> BoxId;
        /// <summary>
        /// ReadType is a long while Type is an int, and no table of values for either is defined
        /// here.
        /// </summary>
        public long ReadType;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ManualCPReason;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> PreviouslyScanned;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDARecoveredCard {
        
        /// <summary>
        /// The card is identified by its Code string rather than by a numeric id, alongside the
        /// staff id, plant id and time.
        /// </summary>
        public string Code;
        
        public long StaffId;
        
        public int PlantId;
        
        public System.DateTime Date;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAPlant {
        
        public int Id;
        
        public string Name;
        
        public string Code;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACardCutDependenciesAreCutResult {
        /// <summary>
        /// Ok and the two lists of codes are independent fields, and nothing in the class ties Ok
        /// to whether the arrays are null or empty.
        /// </summary>
        public bool Ok;
        public string[] CutDependenciesNotCut;
        public string[] CutDependenciesInAnotherPDA;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACardDependenciesUpdate {
        
        /// <summary>
        /// Both are arrays of long ids, and a null array is omitted from the XML.
        /// </summary>
        public long[] Cut;
        
        public long[] Replenishment;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACutPointCard {
        public string CardCode;
        /// <summary>
        /// Status is an int, not the enum, so it is read with a cast such as
        /// (PDACutPointCard.CardStatus)Status. A value outside 1 to 9 casts without error to an
        /// unnamed enum value. The nested enum is a type, not a field, so it is never serialized.
        /// </summary>
        public int Status;
        /// <summary>
        /// Request status values, as the server numbers them.
        /// </summary>
        public enum CardStatus {
            /// <summary>
            /// This table starts at 1, and its numbering differs from PDACard.CardStatus. For
            /// example, 5 is CUT_END here but REPLENISHED there, and 8 is GROUND_PENDING here but
            /// CUTTED there, so a status must be read against the class it came from.
            /// </summary>
            SAVED = 1,
            DOWNLOADED_FOR_CUT = 2,
            CUT_IN_PROGRESS = 3,
            DOWNLOADED_END_CUT = 4,
            CUT_END = 5,
            TEMPORAL_REPLENISHMENT = 6,
            REPLACEMENT = 7,
            GROUND_PENDING = 8,
            CUT_END_WITHGROUNDS = 9
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDADependency {
        /// <summary>
        /// CanBe is a single flag for one pair of CardId and DependantCard, so a card with several
        /// dependencies needs one record for each pair.
        /// </summary>
        public long CardId;
        public long DependantCard;
        public bool CanBe;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACard {
        /// <summary>
        /// Id, CardId and SharedCardDependency are three separate long fields, and none of them is
        /// set from another in this class.
        /// </summary>
        public long Id;
        public string Code;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> CutPointId;
        public int Status;
        public string FunctionalLocation;
        /// <summary>
        /// RequesterPlant is an int here, while Card holds a field of the same name as a Plant
        /// object. The two fields share a name but not a type.
        /// </summary>
        public int RequesterPlant;
        public int LocationPlant;
        public string CutRequester;
        public string CutOperator;
        public string ReplenishmentOperator;
        public System.DateTime RealStartDate;
        public System.DateTime RealEndDate;
        public bool Authorized;
        public System.DateTime GenerationRequestedStartDate;
        public string FunctionalLocationDescription;
        public long Company;
        public string ResponsibleTeamPerformer;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> BoxId;
        public bool Printed;
        public int CutOrder;
        public int ReplenishmentOrder;
        public bool JustReplenished;
        public bool IsGroupedIsolation;
        /// <summary>
        /// Cut and replenishment dependencies are kept in separate arrays, and a null array is left
        /// out of the XML.
        /// </summary>
        public PDADependency[] CutDependencies;
        public PDADependency[] ReplenishmentDependencies;
        public bool GroundCard;
        /// <summary>
        /// Shared cards are held as one string, not as an array.
        /// </summary>
        public string SharedCards;
        public string AlternativeCutPoint;
        public bool IsSubordinateGeneration;
        public bool HasCutPointWithGrounds;
        public long CardId;
        public long SharedCardDependency;
        /// <summary>
        /// Card status values kept in Card.status: 2 printed, 3 and 4 cut, 5 replenished, 6 and 7
        /// temporal replenishment, 8 to 11 the ground steps.
        /// </summary>
        public class CardStatus {
            /// <summary>
            /// These are int constants, not an enum, so they compare directly with the int Status
            /// field. For example, Status == PDACard.CardStatus.CUT_CONFIRMED is true when Status
            /// is 4. No constant is defined for 1.
            /// </summary>
            public const int PRINTED = 2;
            public const int CUTREQUESTED = 3;
            public const int CUT_CONFIRMED = 4;
            public const int REPLENISHED = 5;
            public const int REPLENISHMENT_REQUESTED = 6;
            public const int TEMPORALLY_REPLENISHED = 7;
            public const int CUTTED = 8;
            public const int GROUNDLOCK_REQUESTED = 9;
            public const int TEMPLOCKED = 10;
            public const int GROUNDLOCKED = 11;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACutPoint {
        
        /// <summary>
        /// Id is a long, while SupplyTypeId and PlantId are ints.
        /// </summary>
        public long Id;
        
        public string Code;
        
        public int SupplyTypeId;
        
        public int PlantId;
        
        public bool HasControlCode;
        
        public bool Active;
    }
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PDACutPointCardDownload {
        /// <summary>
        /// Cut points, cards, boxes and companies come back together as four arrays in one object.
        /// </summary>
        public PDACutPoint[] CutPoints;
        public PDACard[] Cards;
        public PDABox[] Boxes;
        public PDACompany[] Companies;
        /// <summary>
        /// Each flag is its own bool rather than part of a single result code, so several can be
        /// true at once, and all of them are written even when false.
        /// </summary>
        public bool StaffWithoutTraining;
        public bool WrongStatus;
        public bool LockedInOtherPDA;
        public bool WrongPrintCode;
        public bool StaffTrainingsNotAllowed;
        public bool DownloadInSamePDA;
        public bool CodeNotExists;
        public bool CodeOtherPlant;
        public bool MaxNumberOfCardsAllowed;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PDACompany {
        
        /// <summary>
        /// Id is a long, the same type as PDACard.Company and PDARequester.Company. CompanyId is a
        /// separate string field.
        /// </summary>
        public long Id;
        
        public string CompanyId;
        
        public string Name;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAZone {
        
        public int Id;
        
        public string Name;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDASupplyType {
        
        public int Id;
        
        public string Name;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACardChange {
        
        /// <summary>
        /// Repeats a subset of PDACard's fields, with CardId as its only id and Status as a plain
        /// int.
        /// </summary>
        public long CardId;
        
        public System.DateTime RealStartDate;
        
        public System.DateTime RealEndDate;
        
        public string CutOperator;
        
        public string CutRequester;
        
        public string ReplenishmentOperator;
        
        public int Status;
        
        public bool BringBack;
        
        public string AlternativeCutPoint;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABoxUpdate {
        /// <summary>
        /// Open and AllCardBoxUnlock are independent bools attached to a single int box id.
        /// </summary>
        public int BoxId;
        public bool Open;
        public bool AllCardBoxUnlock;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDATraining {
        
        public long Id;
        
        public long StaffId;
        
        public int SupplyType;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAStaffAccess {
        
        /// <summary>
        /// Each record holds one PlantId and one UserTypeId, so access to several plants takes
        /// several records in PDAStaff.Access.
        /// </summary>
        public long StaffId;
        
        public int PlantId;
        
        public int UserTypeId;
        
        public bool SectionSwitchViewsPDA;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAStaff {
        
        public long Id;
        
        public string Name;
        
        public string PlateNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> DefaultPlant;
        
        public string Password;
        
        /// <summary>
        /// Access and Training are arrays of the records defined above, and a null array is omitted
        /// from the XML.
        /// </summary>
        public PDAStaffAccess[] Access;
        
        public PDATraining[] Training;
        
        public int LastMode;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDADeviceInfo {
        /// <summary>
        /// Holds only Name and UUID, both strings, the same types as PDA.PDAName and PDA.UUID.
        /// </summary>
        public string Name;
        public string UUID;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABox {
        /// <summary>
        /// Id is an int, the same type as PDABoxCard.BoxId and PDACardsCode_Box.BoxId, but not the
        /// nullable PDACard.BoxId.
        /// </summary>
        public int Id;
        public string Name;
        public int PlantId;
        public string ZoneName;
        public bool Open;
        public bool Prepared;
        public bool AreAllBoxCardUnlock;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABoxCard {
        /// <summary>
        /// Id is a long while BoxId is an int.
        /// </summary>
        public long Id;
        public string Code;
        public int PlantId;
        public int Status;
        public int BoxId;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABoxCardDownload {
        /// <summary>
        /// Boxes, box cards and the links between card codes and boxes arrive together as three
        /// arrays.
        /// </summary>
        public PDABox[] Boxes;
        public PDABoxCard[] BoxCards;
        public PDACardsCode_Box[] CardsCodes_Boxes;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACardsCode_Box {
        public string Code;
        public int BoxId;
        /// <summary>
        /// CardStatus here is an int field. It shares its name with the nested status types of
        /// PDACutPointCard and PDACard but is neither of them.
        /// </summary>
        public int CardStatus;
        public bool HasGround;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABoxChanges {
        /// <summary>
        /// Each record holds one box id, one time, one staff id and one Open value, so every action
        /// needs its own record.
        /// </summary>
        public int BoxId;
        public System.DateTime ActionDate;
        public long StaffId;
        public bool Open;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDABoxCardChanges {
        public long BoxCardId;
        public System.DateTime ActionDate;
        public long StaffId;
        public int Status;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDACardInfo {
        public string Code;
        public int Status;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAWorkInfo {
        public string Description;
        public int Status;
        /// <summary>
        /// The field name is lower case, so its XML element is named cards, unlike the capitalised
        /// element names elsewhere.
        /// </summary>
        public PDACardInfo[] cards;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDARequester {
        public string PlateNumber;
        public long Company;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAQuickFilter {
        /// <summary>
        /// The bool switches are independent of each other, and SupplyTypes and FunctionalLocations
        /// are lists of strings, not numeric ids.
        /// </summary>
        public bool AllCards;
        public bool AuthorizedCards;
        public bool CutCards;
        public bool PrintedCards;
        public bool ProcedureLocations;
        public string[] SupplyTypes;
        public string[] FunctionalLocations;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PDAQuickFilterDownloadRequest {
        /// <summary>
        /// PlantId is an int and StaffId a long, the same types as in PDAStaffAccess.
        /// </summary>
        public int PlantId;
        public long StaffId;
        public string PDAUUID;
        public string PDAName;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FunctionalLocation {
        /// <summary>
        /// Parent is a string, so locations refer to each other by text rather than by object
        /// reference, and Level is a plain int.
        /// </summary>
        public string Name;
        public string Description;
        public string Parent;
        public int Level;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GenerationChecks {
        public long GenerationId;
        public string GenerationDescription;
        public long RiskId;
        public string CheckDescription;
        public string ProcedureCheck;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GenerationChecksLogs {
        /// <summary>
        /// Repeats GenerationId, RiskId, CheckDescription and ProcedureCheck from GenerationChecks,
        /// leaves out GenerationDescription, and adds the PDA UUID and the staff plate number and
        /// id.
        /// </summary>
        public string PdaUUID;
        public string StaffPlateNumber;
        public long StaffId;
        public long GenerationId;
        public long RiskId;
        public string CheckDescription;
        public string ProcedureCheck;
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InsulatingDevicesCutPointIssue {
        /// <summary>
        /// Carries only the card code, as a string.
        /// </summary>
        public string CardCode;
    }
}
