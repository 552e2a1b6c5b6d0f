namespace SICRET_PDA.Model.Constants
{
    /// <summary>
    /// Numbered event types for scans and transactions. Values run 0 to 20 with no gaps or repeats,
    /// so a new type takes the next free number rather than reusing one.
    /// </summary>
    public class ScanEventType
    {
        /// <summary>
        /// Values 0 to 2 mark a bad scan of a cut point code, one per operation: cut, replenishment
        /// and temporal.
        /// </summary>
        public const int CUTPOINT_CODE_BADSCAN_CUT = 0; //CODIGO PUNTO DE CORTE - SCAN INCORRECTO - SCAN CORTE
        public const int CUTPOINT_CODE_BADSCAN_REPLENISHMENT = 1; //CODIGO PUNTO DE CORTE - SCAN INCORRECTO - SCAN REPOSICION
        public const int CUTPOINT_CODE_BADSCAN_TEMPORAL = 2; //CODIGO PUNTO DE CORTE - SCAN INCORRECTO - SCAN TEMPORAL
        /// <summary>
        /// Values 3 and 4 mark a manual box code or control code that was already used.
        /// </summary>
        public const int MANUAL_CODE_USED_BOXES = 3; //CODIGO MANUAL CAJAS - YA USADA
        public const int CONTROL_CODE_USED = 4; //CODIGO DE CONTROL - YA USADO
        public const int CUTPOINT_CODE_CUT = 5; //TRANSACCION CORTE
        public const int CUTPOINT_CODE_REPLENISHMENT = 6; //TRANSACCION REPOSICION
        public const int CUTPOINT_CODE_TEMPORAL = 7; //TRANSACCION TEMPORAL
        public const int CUTPOINT_CODE_ALTERNATIVE = 8; //TRANSACCION CORTE ALTERNATIVO
        public const int CUTPOINT_CODE_ALTERNATIVE_REPLENISHMENT = 9; //TRANSACCION REPOSICION ALTERNATIVA
        public const int LOCK_BOXCARD = 10; //TRANSACCION BLOQUEO TARJETAS CAJ
        public const int UNLOCK_BOXCARD = 11; //TRANSACCION DESBLOQUEO TARJETAS CAJ
        public const int RECOVER_CARD = 12; //TRANSACCION RESCATE TARJETAS
        public const int CUT_GROUND = 13; //CORTE TERRENO
        public const int LOCK_GROUND = 14; //BLOQUEO TERRENO
        public const int REMOVE_GROUND = 15; //QUITA TERRENO
        public const int UNLOCK_GROUND = 16; //DESBLOQUEO TERRENO
        public const int REVERT_CUT = 17; //REVERSION CORTE
        /// <summary>
        /// Values 18 to 20 are card operations, separate from the cut point transactions at 5 to 7.
        /// </summary>
        public const int CARD_CUT = 18; //CORTE TARJETAS
        public const int CARD_REPLENISHMENT = 19; //REPOSICION TARJETAS
        public const int CARD_TEMPORAL = 20; //TEMPORAL TARJETAS
    }
}
