/*
 * Holds application-wide static state and small UI helpers shared across forms and threads. The
 * connection polling timer reads flags such as PrincipalVisible, so setting it to false pauses
 * those ticks. The culture helpers push one CultureInfo into every resource bundle and then
 * relocalize the open forms. The replenishment helpers choose a background color, online when
 * configured, and open the result window with it. The remaining methods pick icon sizes, semaphore
 * bitmaps and label text from the screen size, the PDA model and database counts.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Local;
using SICRET_PDA.Properties;

namespace SICRET_PDA
{
	public class Control
	{
        /// <summary>
        /// ConnectionThread.DelegateInvoke reads this inside its lock; while it is false, each
        /// polling tick returns without checking anything or raising events.
        /// </summary>
        public static bool PrincipalVisible = false;
        public static Thread DownloadThread = null;
        public static bool DownloadThreadFinished = true;
        public static Thread ReturnThread = null;
        public static bool ReturnThreadFinished = true;
        
		private static Thread m_sync;
        public static bool semaphoreTreadExecuting = false;
		private static int Op;		
		public static bool syncDialogOpened = false;
		public static FLogin login = null;
        public static bool escritura_cod = false;
        
        /// <summary>
        /// Win32 cursor functions from the Windows CE core library; called with instance 0,
        /// LoadCursor returns a handle to a system cursor.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint="LoadCursor")]
        public static extern int LoadCursor(int zeroValue, int cursorID);
        [DllImport("coredll.dll", EntryPoint = "SetCursor")]
        public static extern int SetCursor(int cursorHandle);
        /// <summary>
        /// System cursor id that WaitCursor passes to LoadCursor.
        /// </summary>
        private static int hourGlassCursorID = 32514;

        /// <summary>
        /// Plain static accessor, so the value is shared by every caller in the process.
        /// </summary>
        public static int Operation
        {
            get
            {
                return Control.Op;
            }
            set
            {
                Control.Op = value;
            }
        }

        public static CultureInfo myCultureInfo;
        
        public static CultureInfo MyCultureInfo
        {
            get { return myCultureInfo; }
            set { myCultureInfo = value; }
        }

        /// <summary>
        /// An unrecognized culture name throws from the CultureInfo constructor before any bundle
        /// is touched, so the previous culture stays in force. The same instance goes to all four
        /// resource bundles so their lookups stay in step.
        /// </summary>
        public static void SetCultureInfo(String culture)
        {            
            myCultureInfo = new CultureInfo(culture);
            GeneralBundle.Culture = myCultureInfo;
            CommonBundle.Culture = myCultureInfo;
            Audio.Culture = myCultureInfo;
            Imagen.Culture = myCultureInfo;
        }

        /// <summary>
        /// Reapplies localization on every open form that implements ILocalizable, then navigates
        /// to the main window; forms without that interface keep their current text.
        /// </summary>
        public static void Restart()
        {
            Form[] forms = WindowControl.GetForms();
            foreach(Form form in forms)	{
                if (form is ILocalizable)	((ILocalizable)form).ApplyLocation();
            }
            WindowControl.IrAPrincipal();	
        }

        public static bool IsCutPointManualInputActive
        {
            get { return escritura_cod; }
            set { escritura_cod = value; }
        }

        /// <summary>
        /// Passing true shows the hourglass. Passing false sends 0 to SetCursor, which removes the
        /// cursor rather than restoring an earlier one. Failures are only logged.
        /// </summary>
        public static void WaitCursor(bool value)
        {
            try
            {
                SetCursor(value ? LoadCursor(0, hourGlassCursorID) : 0);
            }
            catch (Exception exc)
            {
                Logger.GetInstance().WriteErrorLog("Error in Control. WaitCursor --> " + exc.Message);
            }
        }

        /// <summary>
        /// Shows the message box only when Config.debug_mode is set; otherwise the call does
        /// nothing.
        /// </summary>
        public static void ShowDebugMessage(string message)
        {
            if (Config.debug_mode)
            {
                MessageBox.Show(message);
            }
        }

        public static void vincularLogin(FLogin p_login)
		{
			Control.login = p_login;
		}

		/// <summary>
		/// Returns true only for Yes; any other dialog result counts as no.
		/// </summary>
		public static bool AskForExitConfirmation()
		{
            DialogResult result = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_Exit"),
                Validador.internationalization.TranslateString("Control_DoYouReallyWantToExit"),
                MessageBoxButtons.YesNo,
                FMensaje.FMensajeIcon.Question);

            if (result == DialogResult.Yes)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Does nothing if vincularLogin was never called or was given null.
		/// </summary>
		public static void CloseLogin()
		{
			if (login != null)
				login.Close();
		}

        /// <summary>
        /// The online check runs only when the plant's PDAReplenishmentWindows setting is exactly
        /// the string True, with case mattering; any other value, including False, shows green.
        /// Green is the only color that gets the auto-close timeout of 1500, so yellow and red
        /// windows open without it.
        /// </summary>
        public static void ShowReplenishmentHighlightsWindow()
        {
            int backgroundColor = FFinSecRep.BACKGROUND_COLOR_GRAY;

            if ("True".Equals(DBManager.GetInstance().GetConfigurationBy("PDAReplenishmentWindows", "desktopConfig", Validador.CurrentPlant.Id).Value))
            {
                backgroundColor = GetBackgroundColorForReplenishmentHighlights(CodesManager.GetCardCodeFromReadCardCode(CodesManager.CardCode_Replenishment));
            }
            else
            {
                backgroundColor = FFinSecRep.BACKGROUND_COLOR_GREEN;
            }

            WindowControl.IrAFinReposicion(backgroundColor);

            if (backgroundColor == FFinSecRep.BACKGROUND_COLOR_GREEN)
                WindowControl.SetTimeOutFinReposicion(1500);
        }

        /// <summary>
        /// Same flow as ShowReplenishmentHighlightsWindow, but it checks the card held in
        /// CodesManager.TempRepActualCardCode instead of one derived from the read replenishment
        /// card.
        /// </summary>
        public static void ShowTemporalReplenishmentHighlightsWindow()
        {
            int backgroundColor = FFinSecRep.BACKGROUND_COLOR_GRAY;

            if ("True".Equals(DBManager.GetInstance().GetConfigurationBy("PDAReplenishmentWindows", "desktopConfig", Validador.CurrentPlant.Id).Value))
            {
                backgroundColor = GetBackgroundColorForReplenishmentHighlights(CodesManager.TempRepActualCardCode);
            }
            else
            {
                backgroundColor = FFinSecRep.BACKGROUND_COLOR_GREEN;
            }

            WindowControl.IrAFinReposicion(backgroundColor);

            if (backgroundColor == FFinSecRep.BACKGROUND_COLOR_GREEN)
                WindowControl.SetTimeOutFinReposicion(1500);
        }

        /// <summary>
        /// The blue and black windows open without a timeout and without any network check.
        /// </summary>
        public static void ShowRevertCutPointHighlightsWindow()
        {
            int backgroundColor = FFinSecRep.BACKGROUND_COLOR_BLUE;
            WindowControl.IrAFinReposicion(backgroundColor);
        }

        public static void ShowAlternativeCutPointHighlightsWindow()
        {
            int backgroundColor = FFinSecRep.BACKGROUND_COLOR_BLACK;
            WindowControl.IrAFinReposicion(backgroundColor);
        }

        /// <summary>
        /// Yellow is returned when the signal or the internet check fails, or when any call throws.
        /// When both checks pass, the result is green if UniqueCardInCutPoint returns true for the
        /// card and red otherwise.
        /// </summary>
        private static int GetBackgroundColorForReplenishmentHighlights(string cardCode)
        {
           // Configurar el color en que se iluminarš la ventana de finReposicion
           int backgroundColor = FFinSecRep.BACKGROUND_COLOR_YELLOW;

            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    if (NetHelper.WebService.UniqueCardInCutPoint(cardCode))
                        backgroundColor = FFinSecRep.BACKGROUND_COLOR_GREEN; //verde
                    else
                        backgroundColor = FFinSecRep.BACKGROUND_COLOR_RED;
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Control-->GetBackgroundColorForReplenishmentHighlights");
                return backgroundColor;
            }
            return backgroundColor;
        }

        /// <summary>
        /// Sizes the toolbar icons from the primary screen width. A width of 240 gives 16 by 16. A
        /// width of 480 gives 32 wide and a height equal to the strip the working area leaves out;
        /// for example, a bounds height of 640 and a working area of 588 give 52. Any other width
        /// leaves both at 0, and that size is still assigned. A null toolbar or image list is
        /// skipped.
        /// </summary>
        public static void CalcResIconos(ToolBar toolbarAux)
        {
            int iconWidth = 0;
            int iconHeight = 0;
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            switch (bounds.Width)
            {
                case 240:
                    iconWidth = 16;
                    iconHeight = 0x10;
                    break;

                case 480:
                    iconWidth = 32;
                    bounds = Screen.PrimaryScreen.Bounds;
                    int height = bounds.Height;
                    bounds = Screen.PrimaryScreen.WorkingArea;
                    iconHeight = height - bounds.Height;
                    break;
            }
            if (toolbarAux != null)
            {
                if (toolbarAux.ImageList != null)
                {
                    toolbarAux.ImageList.ImageSize = new Size(iconWidth, iconHeight);
                }
            }
        }

        /// <summary>
        /// Maps the status to the bitmap set for the current PDA model, with the second model using
        /// the _52 variants. An unlisted model or status leaves the current bitmap in place, and
        /// errors are logged with the message only.
        /// </summary>
        public static void UpdateSemaphoreStatus(SC_Animator semaphore, SemaphoreStatus i)
        {
            try
            {
                switch (Config.pdaModel)
                {
                    case PDAModels.FIRST_MODEL:
                        switch (i)
                        {
                            case SemaphoreStatus.GREEN:
                                semaphore.Bitmap = Resources.semaphore_g;
                                break;

                            case SemaphoreStatus.YELLOW:
                                semaphore.Bitmap = Resources.semaphore_y;
                                break;

                            case SemaphoreStatus.RED:
                                semaphore.Bitmap = Resources.semaphore_r;
                                break;

                            case SemaphoreStatus.ORANGE:
                                semaphore.Bitmap = Resources.semaphore_o;
                                break;
                        }
                        break;

                    case PDAModels.SECOND_MODEL:
                        switch (i)
                        {
                            case SemaphoreStatus.GREEN:
                                semaphore.Bitmap = Resources.semaphore_g_52;
                                break;

                            case SemaphoreStatus.YELLOW:
                                semaphore.Bitmap = Resources.semaphore_y_52;
                                break;

                            case SemaphoreStatus.RED:
                                semaphore.Bitmap = Resources.semaphore_r_52;
                                break;

                            case SemaphoreStatus.ORANGE:
                                semaphore.Bitmap = Resources.semaphore_o_52;
                                break;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.GetInstance().WriteErrorLog("Error in UpdateSemaphoreStatus --> " + exc.Message);
            }
        }

        /// <summary>
        /// The text is the cut count, the total count and the pending count; for example, 3 cut, 10
        /// total and 2 pending give "3C | 10T | 2P". Each call runs two database queries.
        /// </summary>
        public static void UpdateCardsLabel(Label labelCount)
        {
            try
            {
                labelCount.Text = DBManager.GetInstance().NumberOfCutCards().ToString()
                    + "C | " + DBManager.GetInstance().NumberOfCards().ToString()
                    + "T | " + Validador.cardsPendingToReturn.ToString() + "P";
            }
            catch (Exception exc)
            {
                Logger.GetInstance().WriteErrorLog("Error in UpdateCardsLabel --> " + exc.Message);
            }
        }

        /// <summary>
        /// Only the second model counts as having a built-in reader.
        /// </summary>
        public static bool CurrentPDAHasBuiltInCodeReader()
        {
            return Config.pdaModel == PDAModels.SECOND_MODEL;
        }
    }
}
