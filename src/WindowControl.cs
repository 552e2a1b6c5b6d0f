/*
 * A static window navigator: most screens are kept in static fields, so a screen is built the
 * first time it is requested and afterwards the same instance is shown and brought to the front.
 * Every navigation method has the same shape: turn on the wait cursor, create or reuse the form,
 * call ActivityMonitor.NotifyAction, turn the cursor off, and log any exception instead of passing
 * it to the caller. Validador.CurrentView picks between the BOXES screens (coordinator, box
 * reading, confirmations) and the CUTS screens (cut readings, end-of-cut, details, grounds). Two
 * close methods, one per view, dispose a view's forms and null their fields so the next request
 * builds new ones. ExitApp waits for the return and download worker threads before it releases the
 * socket and database and exits.
 */
using System;
using System.Windows.Forms;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
    /// <summary>
    /// All members are static, so these form references are shared by the whole application and
    /// last as long as the process. Nothing here locks them, so each call is expected to come from
    /// the UI thread that owns the forms.
    /// </summary>
    public class WindowControl
    {
        /// <summary>
        /// Cached screens: null means "not built yet" or "closed by one of the per-view close
        /// methods". The navigation methods test these fields for null to decide whether to
        /// construct a form or reuse it.
        /// </summary>
        private static FLectCodTP corte=null;
        private static FPrincipalNuevo principal=null;
        private static FLectCodTColg lectTarjetaColgada = null;
        private static FLectCodTPC lectCodigoPuntoCorte = null;
        private static FLectIdPetic lectIdPeticionario = null;
        /// <summary>
        /// These two are public, unlike the rest, so code outside this class can read or replace
        /// the end-of-cut and ground summary forms directly. The SetTimeOut methods below only act
        /// on them when they are not null.
        /// </summary>
        public static FinCorte finCorte = null;
        public static GroundSumary groundSumary = null;
        private static FFinSecRep finReposicion = null;
        private static FDetalles detalles = null;
        private static FLectGroundCards lectTarjetaTierra = null;
        private static FPrincipalTierras mainGrounds = null;
        private static FPrincipalCortes principalCortes = null;
        private static FPrincipalSubordinados principalSubordinados = null;
        private static FPrincipalConsultas principalConsultas = null;

        /// <summary>
        /// Built by the field initializer as soon as the class is first used, unlike every other
        /// field. As a result the null test in IrAPrincipal normally finds an instance. No method
        /// in this class sets it back to null, and UpdateThunder depends on it in the BOXES view.
        /// </summary>
        private static FMainCoord mainCoordinator = new FMainCoord();
        private static FBoxRead boxRead = null;
        private static FGreenCutPRead greenCutPointRead = null;
        private static FConfirmOpenCloseBox confirmOpenCloseBox = null;
        private static FConfLockUnlockBoxcard confirmLockUnlockBoxCard = null;

        /// <summary>
        /// Shows the form held in corte. The first call builds it. Later calls re-show the cached
        /// instance and Activate it so it moves to the front, instead of opening a second copy.
        /// </summary>
        public static void IrAFLecCodTP()
        {
            try
            {
                // The wait cursor is turned off only at the end of the try block. If anything
                // before that throws, the catch below only logs, so the cursor state stays as it
                // was set here.
                Control.WaitCursor(true);
                if (corte == null)
                {
                    corte = new FLectCodTP();
                    corte.Show();
                }
                else
                {
                    corte.Show();
                    corte.Activate();
                }
                // Each successful navigation is reported to ActivityMonitor, so opening a screen
                // counts as user activity.
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace. The exception is not rethrown,
                // so a caller cannot tell that the navigation failed.
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFLecCodTP --> " + ex.Message);
            }
        }


        /// <summary>
        /// Opens the main screen of whichever view Validador.CurrentView names: the coordinator
        /// form for BOXES, or FPrincipalNuevo for CUTS. Each form is reused if it already exists.
        /// </summary>
        public static void IrAPrincipal()
        {
            try
            {
                Control.ShowDebugMessage("Cargando Principal");
                Control.WaitCursor(true);

                // If CurrentView is neither BOXES nor CUTS, no form is shown. Activity is still
                // reported and the cursor is reset below.
                if (Validador.CurrentView == ApplicationViews.BOXES)
                {
                    if (mainCoordinator == null)
                    {
                        mainCoordinator = new FMainCoord();
                        mainCoordinator.Show();
                    }
                    else
                    {
                        mainCoordinator.Show();
                        mainCoordinator.Activate();
                    }
                }
                else if (Validador.CurrentView == ApplicationViews.CUTS)
                {
                    if (principal == null)
                    {
                        Control.ShowDebugMessage("Redirigiendo a PrincipalNuevo");
                        principal = new FPrincipalNuevo();
                        principal.Show();
                    }
                    else
                    {
                        principal.Show();
                        principal.Activate();
                    }
                }

                // Reached for both views and also when no branch matched.
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAPrincipal --> " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the application to the CUTS view, then always constructs a new
        /// FPrincipalTierras and overwrites mainGrounds. There is no reuse check here, unlike most
        /// other navigation methods.
        /// </summary>
        public static void IrAMainGroundForm()
        {
            try
            {
                // CurrentView is set before the form is built. Anything that reads it during
                // construction, including UpdateThunder, already sees CUTS.
                Validador.CurrentView = ApplicationViews.CUTS;
                Control.WaitCursor(true);
                mainGrounds = new FPrincipalTierras();
                mainGrounds.Show();

                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFMainGroundForm --> " + ex.Message); 
            }
        }

        /// <summary>
        /// Opens the FLectCodTColg screen and reuses it after the first call.
        /// </summary>
        public static void IrALectCodTColg()
        {
            try
            {
                Control.WaitCursor(true);
                // CodesManager.Inicializar runs on every call, whether or not the form is being
                // reused, so the codes state is reinitialised each time this screen is entered.
                CodesManager.Inicializar();
                
                if (lectTarjetaColgada == null)
                {
                    lectTarjetaColgada = new FLectCodTColg();
                    lectTarjetaColgada.Show();
                }
                else
                {
                    lectTarjetaColgada.Show();
                    lectTarjetaColgada.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IraLectCodTColg --> " + ex.Message);
            }
        }

        /// <summary>
        /// Same create-once-then-reuse pattern for the FLectCodTPC screen held in
        /// lectCodigoPuntoCorte.
        /// </summary>
        public static void IrALectCodTPC()
        {
            try
            {
                Control.WaitCursor(true);
                if (lectCodigoPuntoCorte == null)
                {
                    lectCodigoPuntoCorte = new FLectCodTPC();
                    lectCodigoPuntoCorte.Show();
                }
                else
                {
                    lectCodigoPuntoCorte.Show();
                    lectCodigoPuntoCorte.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFLectCodTPC --> " + ex.Message);
            }
        }

        /// <summary>
        /// Same create-once-then-reuse pattern for the FLectIdPetic screen held in
        /// lectIdPeticionario.
        /// </summary>
        public static void IrALectIdPetic()
        {
            try
            {
                Control.WaitCursor(true);
                if (lectIdPeticionario == null)
                {
                    lectIdPeticionario = new FLectIdPetic();
                    lectIdPeticionario.Show();
                }
                else
                {
                    lectIdPeticionario.Show();
                    lectIdPeticionario.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrALectIdPetic --> " + ex.Message);
            }
        }

        /// <summary>
        /// Creates or reuses the public finCorte form. A form built here is the one that
        /// SetTimeOutFinCorte later configures.
        /// </summary>
        public static void IrAFinCorte()
        {
            try
            {
                Control.WaitCursor(true);
                if (finCorte == null)
                {
                    finCorte = new FinCorte();
                    finCorte.Show();
                }
                else
                {
                    finCorte.Show();
                    finCorte.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFinCorte --> " + ex.Message);
            }
        }

        /// <summary>
        /// Reuses groundSumary like the others, but on later calls it only calls Show and never
        /// Activate.
        /// </summary>
        public static void IrAResumenTierras()
        {
            try
            {
                Control.WaitCursor(true);
                if (groundSumary == null)
                {
                    groundSumary = new GroundSumary();
                    groundSumary.Show();
                }
                else
                {
                    groundSumary.Show();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAResumentTierras --> " + ex.Message);
            }
        }

        /// <summary>
        /// Passes milis unchanged to the cached end-of-cut form. If that form has not been built,
        /// nothing is configured, but activity is still reported.
        /// </summary>
        public static void SetTimeOutFinCorte(int milis)
        {
            try
            {
                if (finCorte != null)
                {
                    finCorte.SetTimeOut(milis);
                }
                ActivityMonitor.NotifyAction();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. SetTimeOutFinCorte --> " + ex.Message);
            }
        }

        /// <summary>
        /// Same as SetTimeOutFinCorte, but applied to the ground summary form. It does nothing if
        /// groundSumary is null.
        /// </summary>
        public static void SetTimeOutTierras(int milis)
        {
            try
            {
                if (groundSumary != null)
                {
                    groundSumary.SetTimeOut(milis);
                }
                ActivityMonitor.NotifyAction();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. SetTimeOutTierras --> " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the cached screens, this one is rebuilt on every call so it gets the new color.
        /// Any previous instance is disposed first. Calling with 1 and then with 2 leaves only the
        /// form built with 2 in finReposicion.
        /// </summary>
        public static void IrAFinReposicion(int color)
        {
            try
            {
                Control.WaitCursor(true);
                // The old form is disposed here without a separate Close call, and the field is
                // then replaced with the new instance below.
                if (finReposicion != null)
                {
                    finReposicion.Dispose();
                }
                finReposicion = new FFinSecRep(color);
                finReposicion.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFinReposicion --> " + ex.Message);
            }
        }

        /// <summary>
        /// Passes milis on to the current end-of-repositioning form, which is the one built by the
        /// latest IrAFinReposicion call. It does nothing if none exists yet.
        /// </summary>
        public static void SetTimeOutFinReposicion(int milis)
        {
            try
            {
                if (finReposicion != null)
                {
                    finReposicion.SetTimeOut(milis);
                }
                
                ActivityMonitor.NotifyAction();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. SetTimeOutFinReposicion --> " + ex.Message);
            }
        }

        /// <summary>
        /// Builds FDetalles once. Like IrAResumenTierras, later calls only Show it again, without
        /// Activate.
        /// </summary>
        public static void IrADetalles()
        {
            try
            {
                Control.WaitCursor(true);
                if (detalles == null)
                {
                    detalles = new FDetalles();
                    detalles.Show();
                }
                else
                {
                    detalles.Show();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrADetalles --> " + ex.Message);
            }
        }


        /// <summary>
        /// Create-once-then-reuse pattern for the ground card reading screen. Note that
        /// lectTarjetaTierra is not included in GetForms or in any close method below.
        /// </summary>
        public static void IrAFlectGroundCards()
        {
            try
            {
                Control.WaitCursor(true);
                if (lectTarjetaTierra == null)
                {

                    lectTarjetaTierra = new FLectGroundCards();
                    lectTarjetaTierra.Show();
                }
                else
                {
                    lectTarjetaTierra.Show();
                    lectTarjetaTierra.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);

            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAFlectGroundCards --> " + ex.Message);
            }
        }


        /// <summary>
        /// Builds a new FCheckGeneration on every call and keeps only a local reference. No field
        /// holds it, so GetForms and the close methods never see it.
        /// </summary>
        public static void GoToCheckGeneration()
        {
            try
            {
                Control.WaitCursor(true);
                FCheckGeneration freadGenerationCards = new FCheckGeneration();
                freadGenerationCards.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToCheckGeneration --> " + ex.Message);
            }
        }

        /// <summary>
        /// Always builds a new FPrincipalCortes and overwrites principalCortes. That field is never
        /// read anywhere else in this class.
        /// </summary>
        public static void IrAPantallaAislamientos()
        {
            try
            {
                Control.WaitCursor(true);
                principalCortes = new FPrincipalCortes();
                principalCortes.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAPantallaAislamientos --> " + ex.Message);
            }
        }

        /// <summary>
        /// Always builds a new FPrincipalSubordinados into principalSubordinados. As with
        /// principalCortes, none of the close methods touch this field.
        /// </summary>
        public static void IrAPantallaSubordinados()
        {
            try
            {
                Control.WaitCursor(true);
                principalSubordinados = new FPrincipalSubordinados();
                principalSubordinados.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAPantallaSubordinados --> " + ex.Message);
            }
        }

        /// <summary>
        /// Always builds a new FPrincipalConsultas into principalConsultas. It is not part of
        /// GetForms or the close methods.
        /// </summary>
        public static void IrAPantallaConsultas()
        {
            try
            {
                Control.WaitCursor(true);
                principalConsultas = new FPrincipalConsultas();
                principalConsultas.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. IrAPantallaConsultas --> " + ex.Message);
            }
        }




        /// <summary>
        /// Opens a new FTeamBoxReadCards for the given generation code each time. The code is
        /// passed straight to the constructor, and the form is held only locally.
        /// </summary>
        public static void GoToCheckTeamBox(string generationCode)
        {
            try
            {
                Control.WaitCursor(true);
                FTeamBoxReadCards freadTeamboxCards = new FTeamBoxReadCards(generationCode);
                freadTeamboxCards.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToCheckGeneration --> " + ex.Message);
            }
        }

        /// <summary>
        /// BOXES-view box reading screen, built once and then shown and activated again.
        /// CloseBoxesViewWindows resets it so the next call builds a new one.
        /// </summary>
        public static void GoToBoxRead()
        {
            try
            {
                Control.WaitCursor(true);
                if (boxRead == null)
                {
                    boxRead = new FBoxRead();
                    boxRead.Show();
                }
                else
                {
                    boxRead.Show();
                    boxRead.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToBoxRead --> " + ex.Message);
            }
        }

        /// <summary>
        /// Always builds a new FGreenCutPRead and replaces greenCutPointRead. The field is used
        /// only so GetForms and the close methods can reach the latest instance.
        /// </summary>
        public static void GoToGreenCutPointRead()
        {
            try
            {
                Control.WaitCursor(true);
                greenCutPointRead = new FGreenCutPRead();
                greenCutPointRead.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToGreenCutPointRead --> " + ex.Message);
            }
        }

        /// <summary>
        /// Create-once-then-reuse pattern for the open/close box confirmation. It is reset by
        /// CloseBoxesViewWindows.
        /// </summary>
        public static void GoToConfirmOpenCloseBox()
        {
            try
            {
                Control.WaitCursor(true);
                if (confirmOpenCloseBox == null)
                {
                    confirmOpenCloseBox = new FConfirmOpenCloseBox();
                    confirmOpenCloseBox.Show();
                }
                else
                {
                    confirmOpenCloseBox.Show();
                    confirmOpenCloseBox.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToConfirmOpenCloseBox --> " + ex.Message);
            }
        }

        /// <summary>
        /// Create-once-then-reuse pattern for the lock/unlock confirmation.
        /// SetTimeOutLockUnlockBoxCard configures the instance held here.
        /// </summary>
        public static void GoToConfirmLockUnlockBoxCard()
        {
            try
            {
                Control.WaitCursor(true);
                if (confirmLockUnlockBoxCard == null)
                {
                    confirmLockUnlockBoxCard = new FConfLockUnlockBoxcard();
                    confirmLockUnlockBoxCard.Show();
                }
                else
                {
                    confirmLockUnlockBoxCard.Show();
                    confirmLockUnlockBoxCard.Activate();
                }
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToConfirmLockUnlockBoxCard --> " + ex.Message);
            }
        }

        /// <summary>
        /// Opens a new FEditConfiguration on each call, with no cached reference.
        /// </summary>
        public static void GoToEditConfiguration()
        {
            try
            {
                Control.WaitCursor(true);
                FEditConfiguration editConfiguration = new FEditConfiguration();
                editConfiguration.Show();
                ActivityMonitor.NotifyAction();
                Control.WaitCursor(false);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. GoToEditConfiguration --> " + ex.Message);
            }
        }
        
        /// <summary>
        /// Passes milis on to the cached lock/unlock confirmation form, if one exists. Activity is
        /// reported either way.
        /// </summary>
        public static void SetTimeOutLockUnlockBoxCard(int milis)
        {
            try
            {
                if (confirmLockUnlockBoxCard != null)
                {
                    confirmLockUnlockBoxCard.SetTimeOut(milis);
                }
                ActivityMonitor.NotifyAction();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. SetTimeOutLockUnlockBoxCard --> " + ex.Message);
            }
        }

        /// <summary>
        /// Returns a fixed 13-slot array in this order. Slots for screens that were never built, or
        /// were reset by a per-view close method, hold null, so callers must check each entry.
        /// groundSumary, mainGrounds, lectTarjetaTierra and the three principal screens are not
        /// listed.
        /// </summary>
        public static Form[] GetForms()
        {
            return new Form[]{detalles,finReposicion,finCorte,lectIdPeticionario,lectCodigoPuntoCorte,
                              lectTarjetaColgada,principal,corte,mainCoordinator,boxRead,greenCutPointRead,
                              confirmOpenCloseBox,confirmLockUnlockBoxCard};
        }

        /// <summary>
        /// Closes and disposes every cached form that is not null, across both views. Unlike the
        /// per-view close methods, it leaves the fields pointing at the disposed instances. A
        /// single exception stops the sequence, and the forms after it stay open.
        /// </summary>
        public static void CloseForms()
        {
            try
            {
                
                if (detalles != null)
                {
                    detalles.Close();
                    detalles.Dispose();
                }
                if (finReposicion != null)
                {
                    finReposicion.Close();
                    finReposicion.Dispose();
                }
                if (finCorte != null)
                {
                    finCorte.Close();
                    finCorte.Dispose();
                }
                if (lectIdPeticionario != null)
                {
                    lectIdPeticionario.Close();
                    lectIdPeticionario.Dispose();
                }
                if (lectCodigoPuntoCorte != null)
                {
                    lectCodigoPuntoCorte.Close();
                    lectCodigoPuntoCorte.Dispose();
                }
                if (lectTarjetaColgada != null)
                {
                    lectTarjetaColgada.Close();
                    lectTarjetaColgada.Dispose();
                }
                if (corte != null)
                {
                    corte.Close();
                    corte.Dispose();
                }
                if (mainCoordinator != null)
                {
                    mainCoordinator.Close();
                    mainCoordinator.Dispose();
                }

                if (boxRead != null)
                {
                    boxRead.Close();
                    boxRead.Dispose();
                }
                if (greenCutPointRead != null)
                {
                    greenCutPointRead.Close();
                    greenCutPointRead.Dispose();
                }
                if (confirmOpenCloseBox != null)
                {
                    confirmOpenCloseBox.Close();
                    confirmOpenCloseBox.Dispose();
                }
                if (confirmLockUnlockBoxCard != null)
                {
                    confirmLockUnlockBoxCard.Close();
                    confirmLockUnlockBoxCard.Dispose();
                }

                
                // The two main screens are closed after all the secondary screens.
                if (principal != null)
                {
                    principal.Close();
                    principal.Dispose();
                }
                if (mainGrounds != null)
                {
                    mainGrounds.Close();
                    mainGrounds.Dispose();
                }                


            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. CloseForms --> " + ex.Message);
            }
        }

        /// <summary>
        /// Tears down the BOXES-view screens plus mainGrounds, nulling each field after it is
        /// disposed. The next Go* call then builds a fresh form rather than reusing a disposed one.
        /// mainCoordinator is left open.
        /// </summary>
        public static void CloseBoxesViewWindows()
        {
            try
            {
                
                if (boxRead != null)
                {
                    boxRead.Close();
                    boxRead.Dispose();
                }
                // Each field is nulled even when it was already null, so after a full run every
                // listed field is null. If a Close throws, the fields after that point keep their
                // old references.
                boxRead = null;
                if (greenCutPointRead != null)
                {
                    greenCutPointRead.Close();
                    greenCutPointRead.Dispose();
                }
                greenCutPointRead = null;
                if (confirmOpenCloseBox != null)
                {
                    confirmOpenCloseBox.Close();
                    confirmOpenCloseBox.Dispose();
                }
                confirmOpenCloseBox = null;
                if (confirmLockUnlockBoxCard != null)
                {
                    confirmLockUnlockBoxCard.Close();
                    confirmLockUnlockBoxCard.Dispose();
                }
                confirmLockUnlockBoxCard = null;

               
                if (mainGrounds != null)
                {
                    mainGrounds.Close();
                    mainGrounds.Dispose();
                }
                mainGrounds = null;
                
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. CloseBoxesViewWindows --> " + ex.Message);
            }
        }

        /// <summary>
        /// CUTS-view counterpart: disposes and nulls the cut screens and mainGrounds. principal is
        /// not closed here, so the CUTS main screen survives a view switch.
        /// </summary>
        public static void CloseCutsViewWindows()
        {
            try
            {
                if (detalles != null)
                {
                    detalles.Close();
                    detalles.Dispose();
                }
                detalles = null;
                
                if (finReposicion != null)
                {
                    finReposicion.Close();
                    finReposicion.Dispose();
                }
                finReposicion = null;

                if (finCorte != null)
                {
                    finCorte.Close();
                    finCorte.Dispose();
                }
                finCorte = null;

                if (lectIdPeticionario != null)
                {
                    lectIdPeticionario.Close();
                    lectIdPeticionario.Dispose();
                }
                lectIdPeticionario = null;

                if (lectCodigoPuntoCorte != null)
                {
                    lectCodigoPuntoCorte.Close();
                    lectCodigoPuntoCorte.Dispose();
                }
                lectCodigoPuntoCorte = null;
                
                if (lectTarjetaColgada != null)
                {
                    lectTarjetaColgada.Close();
                    lectTarjetaColgada.Dispose();
                }
                lectTarjetaColgada = null;

                if (corte != null)
                {
                    corte.Close();
                    corte.Dispose();
                }
                corte = null;

                if (mainGrounds != null)
                {
                    mainGrounds.Close();
                    mainGrounds.Dispose();
                }
                mainGrounds = null;
                
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowContol CloseCutsViewWindows --> " + ex.Message);
            }
        }

        /// <summary>
        /// Blocks the calling thread until the return worker and then the download worker report
        /// finished, checking each flag every 1500 ms. If both flags are already set, it returns
        /// without waiting.
        /// </summary>
        public static void WaitForDownloadOrReturn()
        {
            try
            {
                // Disables the card-count-changed event before waiting. Nothing in this method
                // turns it back on, so it stays disabled afterwards.
                DBManager.GetInstance().CardsCountChangedEventDisabled = true;
                if (!Control.ReturnThreadFinished)
                {

                    Control.ShowDebugMessage("Esperando por la devolución de cajas");
                    Control.WaitCursor(true);
                    try
                    {
                        // The worker's priority is set to Normal before the wait starts. If that
                        // throws, for example because no thread object is set, the error is only
                        // shown as a debug message and the loop still runs, because the loop reads
                        // only the finished flag.
                        Control.ReturnThread.Priority = System.Threading.ThreadPriority.Normal;
                    }
                    catch (Exception ex)
                    {
                        Control.ShowDebugMessage(ex.Message);
                    }
                    // Polling loop. If the return thread finishes 4 s after the first check, the
                    // flag is seen false at 0, 1.5 and 3 s and true at 4.5 s, so the method sleeps
                    // three times. A thread that never sets the flag keeps this loop running
                    // forever.
                    while (!Control.ReturnThreadFinished)
                    {
                        System.Threading.Thread.Sleep(1500);

                    }
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la devolución de cajas.");

                }
                // The download worker is waited on only after the return worker is done, so the
                // two waits add up rather than overlap.
                if (!Control.DownloadThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la descarga de cajas");
                    Control.WaitCursor(true);
                    try
                    {
                        Control.DownloadThread.Priority = System.Threading.ThreadPriority.Normal;
                    }
                    catch (Exception ex)
                    {
                        Control.ShowDebugMessage(ex.Message);
                    }
                    while (!Control.DownloadThreadFinished)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la descarga de cajas");

                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. WaitForDownloadOrReturn --> " + ex.Message);
            }

        }

        /// <summary>
        /// Shutdown sequence: wait for the background workers, close the socket server, delete the
        /// run marker file, close the database, then end the message loop.
        /// </summary>
        public static void ExitApp()
        {
            try
            {
                // Waiting first means the database is closed only after both worker flags report
                // finished.
                WindowControl.WaitForDownloadOrReturn();
                // Socket errors are swallowed without logging, so a failed close cannot stop the
                // rest of the shutdown.
                try
                {
                    if (Validador.SocketServer != null)
                    {
                        Validador.SocketServer.closeSocket();
                    }
                }
                catch (Exception)
                {
                }
                // Uses a path relative to the current directory. File.Delete does not throw if the
                // file is already gone, but any other error jumps to the catch, and then the
                // database is not closed and Application.Exit is not reached.
                System.IO.File.Delete("run.dyj");
                DBManager.GetInstance().Close();
                Application.Exit();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in WindowControl. ExitApp --> " + ex.Message);
            }
        }

        /// <summary>
        /// Passes the last connection status from ConnectionThread to the main form of the current
        /// view, through its ChangeImage method. If that form's field is null, the resulting
        /// exception is logged by the catch.
        /// </summary>
        public static void UpdateThunder()
        {
            try
            {
                // For BOXES it updates mainCoordinator, which exists from class load. For CUTS it
                // updates principal, which exists only after IrAPrincipal has run in that view.
                if (Validador.CurrentView == ApplicationViews.BOXES)
                {
                    mainCoordinator.ChangeImage(ConnectionThread.GetInstance().LastConnectionStatus);
                }
                else if (Validador.CurrentView == ApplicationViews.CUTS)
                {
                    principal.ChangeImage(ConnectionThread.GetInstance().LastConnectionStatus);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in UpdateThunder --> " + ex.Message);
            }
        }

    }
}
