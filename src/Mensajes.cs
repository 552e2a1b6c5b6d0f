/*
 * Maps small integer error codes to localized error dialogs. Callers pass one of the public
 * constants to the static mostrarError method, which looks up a translation key for that code,
 * translates both the fixed "ERROR" title and the message through Validador.internationalization,
 * and shows the result through FMensaje.Mostrar as a modal-style dialog with a single OK button
 * and the Hand icon. No state is kept between calls, so the constants and the method can be used
 * in any order.
 */
using System.Windows.Forms;


namespace SICRET_PDA
{
    /// <summary>
    /// Acts as a holder for error-code constants plus one static display routine; none of its
    /// members depend on an instance.
    /// </summary>
    public class Mensajes
    {
        /// <summary>
        /// These six codes take the values 1 through 6; every code in the class must stay distinct,
        /// because the switch in mostrarError uses them as case labels and duplicate values would
        /// stop the file from compiling.
        /// </summary>
        public const int CodInexistente = 1,
                          CodRepNoValido = 2,
                          CodCorteNoValido = 3,
                          PetDesconocido = 4,
                          CodsNoCoinciden = 5,
                          ErrorEstadRep = 6;

        /// <summary>
        /// Codes from here on continue the same numbering one by one, reaching 23 at the end.
        /// </summary>
        public const int TarjRepNoValida = 7;

        public const int CuerpoCorteNoValido = 8;

        /// <summary>
        /// Shown with the key Err_WrongCode_FirstMustReadCutCode, so it is the code to pass when a
        /// scanned code arrives out of the expected sequence during restoring.
        /// </summary>
        public const int CuerpoCorteNoValidoEnReposicion = 9;

        public const int PeticionarioNoPerteneceAEmpresa = 10;

        /// <summary>
        /// The identifier contains an accented letter; any reference to it must spell it exactly
        /// that way.
        /// </summary>
        public const int TarjCompRepNoVálida = 11;

        public const int FechaSolicCorteAnteriorFechaActual = 12;

        public const int CuerpoCorteNoValidoEnRepTemporal = 13;

        public const int CuerpoRepNoValidoEnReposicionTemp = 14;

        /// <summary>
        /// Codes 15 to 17 are kept separate because each one has its own translation key in
        /// mostrarError.
        /// </summary>
        public const int CANTCUTFORMANEUVERPRIORITY = 15;

        public const int CANTCUTFORMANEUVERPRIORITYINTERNET = 16;

        public const int CANTREPLENISHFORMANEUVERPRIORITY = 17;

        public const int CuerpoTarjetaTierraNoValidoEnCorteTierra = 18;

        public const int CuerpoTarjetaSinTierra = 19;

        /// <summary>
        /// The identifier is used exactly as spelled; its dialog uses the key Err_CutPointNotExist.
        /// </summary>
        public const int ReadedCutPointNoxExist = 20;

        public const int CANTREPLENISHDUEREETBOX = 21;

        public const int GroundCardReaded = 22;
        /// <summary>
        /// Highest code currently defined; a new code needs both a new constant and a matching case
        /// in mostrarError, or it will display nothing.
        /// </summary>
        public const int SubordinatedBoxCardLocked = 23;


        /// <summary>
        /// The empty public constructor allows instances to be created, but no member needs one.
        /// </summary>
        public Mensajes()
        {
        }

        

        /// <summary>
        /// Shows the error dialog for cod. For example, passing 5 (CodsNoCoinciden) translates
        /// "ERROR" as the title and "Err_ScannerReading_CodesDoNotMatch" as the body, then shows
        /// them with an OK button. The method returns no value and reports no failure to the
        /// caller.
        /// </summary>
        public static void mostrarError(int cod)
        {
            // The switch has no default branch, so a value outside 1 to 23, such as 0 or a
            // negative number, produces no dialog and no exception.
            switch (cod)
              {
                  // Every branch has the same shape and differs only in the message key; the title
                  // is always the translated "ERROR" key and the icon is always Hand.
                  case Mensajes.CodInexistente:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CodRepNoValido:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RequestStateNoSuitableForPowerRestoring"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CodCorteNoValido:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RequestStateNoSuitableForPowerCutting"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.PetDesconocido:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_ScannerReading_RequesterDoesNotExist"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CodsNoCoinciden:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_ScannerReading_CodesDoNotMatch"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.ErrorEstadRep:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_SwitchStateNoSuitableForPowerRestoring"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.TarjRepNoValida:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CodeIsNotForPowerRestoring"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CuerpoCorteNoValido:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CodeIsNotForPowerCut"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CuerpoCorteNoValidoEnReposicion:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_WrongCode_FirstMustReadCutCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  // Case order does not affect matching: code 14 is listed before code 13, and
                  // each label still matches only its own value.
                  case Mensajes.CuerpoRepNoValidoEnReposicionTemp:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_WrongCode_FirstMustReadRepCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CuerpoCorteNoValidoEnRepTemporal:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_WrongCode_MustReadCutCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.PeticionarioNoPerteneceAEmpresa:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RequesterDoesNotBelongToApplicantCompany"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  // The accented constant is referenced here; renaming it requires changing both
                  // this label and its declaration.
                  case Mensajes.TarjCompRepNoVálida:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CodeIsNotForProvisionalPowerRestoring"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.FechaSolicCorteAnteriorFechaActual:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CouldNotCutBeforeRequestedDate"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case Mensajes.CANTCUTFORMANEUVERPRIORITY:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CantCutForManeuverPriority"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  // From this case on the labels drop the Mensajes. prefix; inside the class they
                  // resolve to the same constants, so behaviour is unchanged.
                  case CANTCUTFORMANEUVERPRIORITYINTERNET:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CantCutForManeuverPriorityInternet"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case CANTREPLENISHFORMANEUVERPRIORITY:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CantReplenishForManeuverPriority"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case CuerpoTarjetaTierraNoValidoEnCorteTierra:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_WrongGroundCardCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case CuerpoTarjetaSinTierra:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_WithoutGrounds"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case ReadedCutPointNoxExist:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CutPointNotExist"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case CANTREPLENISHDUEREETBOX:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CantRepDueReetBox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  case GroundCardReaded:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_ReadedGroundCard"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
                  // Last branch; it handles code 23 with the key Err_SubordinatedBoxCardLocked.
                  case SubordinatedBoxCardLocked:
                      SICRET_PDA.FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_SubordinatedBoxCardLocked"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                      break;
              }

        }
    }
}
