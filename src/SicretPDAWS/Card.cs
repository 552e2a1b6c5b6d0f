/*
 * Declares the data shapes that are serialized to XML for the web service. Card extends CardBase,
 * and the empty classes below are the types that Card's fields refer to. XmlSerializer maps each
 * public field to an element named after that field, so renaming a field or changing its type
 * changes what is sent and read. Nullable fields marked IsNullable=true are written as nil
 * elements when they have no value, rather than being left out.
 */
namespace SICRET_PDA.SicretPDAWS {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over code in this type. Elements match only
    /// while the XML namespace given here stays the same on both sides.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Card : SICRET_PDA.SicretPDAWS.CardBase {
        
        /// <summary>
        /// m_temporalReplenishmentCount and TemporalReplenishmentCount are two separate fields,
        /// each serialized as its own element, so assigning one leaves the other unchanged. The
        /// same holds for m_ground and Ground, m_groundId and GroundId, m_cutType and CuType,
        /// m_replenishType and ReplenishType, and m_alternativeCutPoint and AlternativeCutPoint.
        /// </summary>
        public int m_temporalReplenishmentCount;
        
        public string m_ground;
        
        public long m_groundId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> m_cutType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> m_replenishType;
        
        public string m_alternativeCutPoint;
        
        public bool NotGenerated;
        
        public bool IsGroupedIsolation;
        
        public SICRET_PDA.SicretPDAWS.StaffBase CutRequester;
        
        public SICRET_PDA.SicretPDAWS.StaffBase CutOperator;
        
        public SICRET_PDA.SicretPDAWS.StaffBase ReplenishmentOperator;
        
        public string AlternativeCutPoint;
        
        public SICRET_PDA.SicretPDAWS.Plant RequesterPlant;

        public SICRET_PDA.SicretPDAWS.FunctionalLocation FunctionalLocation;
        
        public string FunctionalLocationThreeLevelDescription;
        
        /// <summary>
        /// DateTime fields are not nullable, so an unset one is still serialized, with the value
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime RealStartDate;
        
        public System.DateTime RealEndDate;
        
        public System.DateTime CreationDate;
        
        public bool HasCutPointWithGrounds;
        
        public SICRET_PDA.SicretPDAWS.ProcedureBase FirstProcedure;
        
        public string Generation;
        
        public string ProcedureDescription;
        
        public bool GroundBody;
        
        public string Ground;
        
        public long GroundId;
        
        public string InsulatingDeviceDescription;
        
        public bool OffCycle;
        
        public bool Printed;
        
        public bool Authorized;
        
        public int CutOrder;
        
        public int ReplenishmentOrder;
        
        public bool HasExceptionalReplenishment;
        
        public bool WasCardRecovered;
        
        public bool Locked;
        
        public SICRET_PDA.SicretPDAWS.PDA LockedPDA;
        
        public string LocationText;
        
        public SICRET_PDA.SicretPDAWS.Box Box;
        
        public string BoxName;
        
        /// <summary>
        /// An array field left null is omitted from the XML, while an empty array produces an empty
        /// element.
        /// </summary>
        public SICRET_PDA.SicretPDAWS.GenerationBase[] Generations;
        
        public SICRET_PDA.SicretPDAWS.ProcedureRequestBase ProcedureRequest;
        
        public string ProcedureRequestDescription;
        
        public SICRET_PDA.SicretPDAWS.CardBase[] CutDependantCards;
        
        public SICRET_PDA.SicretPDAWS.CardBase[] ReplenishmentDependantCards;
        
        public bool IsTest;
        
        public SICRET_PDA.SicretPDAWS.Plant ExecuterPlant;
        
        public bool ManualPDARead;
        
        public bool ManualStatusChange;
        
        public int TemporalReplenishmentCount;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CuType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ReplenishType;
        
        public string CutTypeText;
        
        public string ReplenishTypeText;
        
        public string PeriodDescription;
        
        public bool HasCheckGrounds;
        
        public string CutPointOrGround;
    }
    /// <summary>
    /// These classes declare no fields, so they serialize as empty elements and carry no data. Card
    /// inherits nothing from CardBase.
    /// </summary>
    public class CardBase { }
    public class StaffBase { }
    public class ProcedureBase { }
    public class ProcedureRequestBase { }
    public class GenerationBase { }
    public class Plant { }
    public class DeviceType { }
    public class Box { }
}
