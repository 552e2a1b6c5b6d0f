/*
 * Holds the logged-in staff member's session as static state, together with the routines that set
 * up and act on that state. ValidateLogin tries the web service when the signal and connection
 * checks pass. There it refreshes plants and supply types and stores the staff record locally with
 * a hashed password. If that path fails or is skipped, it checks the locally stored record
 * instead. Both successful paths set CurrentStaff and CurrentPlant and then call ApplyPermissions,
 * which picks the user type and starting view and may start a background thread that returns cards
 * and boxes through the shared Control thread fields. The other routines check the installed
 * version and download and launch an installer, or zip files and post them as a multipart form.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using System.Threading;
using System.Collections.Specialized;
using System.Diagnostics;
using Ionic.Zip;

namespace SICRET_PDA
{
    public class Validador
    {
        #region VARIABLES
            /// <summary>
            /// Set by ValidateLogin and read by ApplyPermissions and the return threads, so both
            /// must be assigned before ApplyPermissions runs.
            /// </summary>
            public static SicretPDAWS.PDAStaff CurrentStaff;
            public static SicretPDAWS.PDAPlant CurrentPlant;
            /// <summary>
            /// Starts as null and is dereferenced in UpdateVersionIfPosible, so it must be assigned
            /// before that call.
            /// </summary>
            public static UT_Internationalization internationalization = null;
            /// <summary>
            /// This field and CanSwitchViewsPDA are assigned only when an access entry matches
            /// CurrentPlant; otherwise they keep their previous values.
            /// </summary>
            public static int CurrentUserTypeId;
            public static bool CanSwitchViewsPDA; // Puede cambiar vistas
            public static ApplicationViews CurrentView;
            /// <summary>
            /// This flag and isCoord are reset to false at the start of every ApplyPermissions
            /// call.
            /// </summary>
            public static bool admin = false;
            public static bool isCoord = false;
            public static SocketServer SocketServer; //Variable estatica global del socket para la ipputadd
            public static string socketURL;
            /// <summary>
            /// Updated only by a successful online login that resolves a plant; otherwise it keeps
            /// its previous value.
            /// </summary>
            public static int maxTimeWithoutSync; // Tiempo en segundos para forzar sincronizacion
            public static int cardsPendingToReturn;
        #endregion

        public Validador()
        {
        }
        
        ~Validador()
        {
        }
        
        public virtual void Dispose()
        {
        }


        #region VALIDACCION Y PERMISOS
        /// <summary>
        /// Returns true only when exactly one Petitioner row matches. Zero matches and several
        /// matches both give false.
        /// </summary>
        public static Boolean ExistsPetitioner(String petitionerPlateNumber)
        {
            return (DBManager.GetInstance().ExecuteScalar("SELECT count(*) FROM Petitioner where plateNumber='" + EscapeSqlValue(petitionerPlateNumber) + "'") == 1);
        }

        /// <summary>
        /// Return codes: on the online path, whatever code the service returns, with 0 and 5
        /// treated as success. On the local path, 0 means success, 1 means the password matched but
        /// there are no access entries, 3 means a wrong password, and 4 means there is no local
        /// user or no stored password.
        /// </summary>
        public static int ValidateLogin(String p_login, string p_password)
        {
            // The local record is read first so its LastMode can be copied onto the server copy
            // that replaces u.
            PDAStaff u = DBManager.GetInstance().GetStaffByPlateNumber(p_login);

            int lastViewId = (u != null ? u.LastMode : 0);

            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                try
                {
                    //Login WebService
                    int resultCode2 = NetHelper.WebService.Login(p_login, p_password);
                    // Code 5 is handled like 0, except that it passes false instead of true as the
                    // first flag to SaveStaff.
                    if (resultCode2 == 0 || resultCode2 == 5)
                    {
                        u = NetHelper.WebService.GetStaffByPlateNumber(p_login);
                        // Carries the locally remembered view onto the server copy so that
                        // ApplyPermissions can restore it.
                        u.LastMode = lastViewId;
                        CurrentStaff = u;
                        
                        //Update all available Plants
                        DBManager.GetInstance().SavePlants(NetHelper.WebService.GetAllPlants(DBManager.GetInstance().GetLastSync(MasterTableType.PLANT)));
                        DBManager.GetInstance().SaveSupplyTypes(NetHelper.WebService.GetAllPDASupplyTypes(DBManager.GetInstance().GetLastSync(MasterTableType.SUPPLYTYPE)));

                        // Guardamos usuario en PDA
                        u.Password = PassControl.EncryptMd5(p_password); // Guardamos el password de forma encriptada
                        if (resultCode2 == 5)
                            DBManager.GetInstance().SaveStaff(u, false, true);
                        else
                            DBManager.GetInstance().SaveStaff(u, true, true);
                        // Uses the default plant when one is set; otherwise uses
                        // FindFirstAlphabeticPlant for this staff id.
                        if (u.DefaultPlant != null)
                        {
                            CurrentPlant = DBManager.GetInstance().GetPlantById( u.DefaultPlant.Value );
                        }
                        else
                        {
                            CurrentPlant = DBManager.GetInstance().FindFirstAlphabeticPlant( u.Id );
                        }

                        // Must come after CurrentStaff and CurrentPlant are set, because
                        // ApplyPermissions reads both.
                        ApplyPermissions();

                        //Update Max time without sync
                        if (CurrentPlant != null)
                        {
                            maxTimeWithoutSync = NetHelper.WebService.MaxTimeWithoutSync(CurrentPlant);
                        }
                    }

                    // Any code from the service is returned here, including failures, so the local
                    // check is not tried once the service has answered.
                    return resultCode2;
                }
                catch (Exception e)
                {
                    // After logging, execution falls through to the local check, so a failing
                    // service still allows an offline login. u is then either the local record or,
                    // if the failure happened after the server fetch, the server copy.
                    Logger.GetInstance().WriteErrorLog(e, "Validador-->ValidateLogin");
                }
            }
 
            //Validamos si existe el usuario en la base de datos
            if (u != null && u.Password != null)
            {
                // PassControl.Match compares the stored password value with the typed one.
                if (PassControl.Match(u.Password, p_password))
                {
                    // Si no tiene privilegios no se puede validar
                    if (u.Access.Length == 0)
                    {
                        // Example: the password is correct but the Access array is empty, so the
                        // result is 1 and no session state is set.
                        return 1;
                    }
                    else
                    {
                        CurrentStaff = u;
                        
                        // Same plant selection as the online path, with the branches in the
                        // opposite order.
                        if (u.DefaultPlant == null)
                        {
                            CurrentPlant = DBManager.GetInstance().FindFirstAlphabeticPlant(u.Id);
                        }
                        else
                        {
                            CurrentPlant = DBManager.GetInstance().GetPlantById(u.DefaultPlant.Value);
                        }

                        ApplyPermissions();
                        return 0;
                    }
                }
                else
                    return 3; // Se ha incorporado una nueva respuesta para que se pueda poner a uno si el password esta mal y poder controlar el maximo de intentos (solo el ultimo usuario que esta logueado)
            }
            else
                return 4;
        }

        /// <summary>
        /// Only the first access entry whose PlantId equals CurrentPlant.Id is used; the break
        /// stops the scan. If no entry matches, admin and isCoord stay false and the view is
        /// unchanged, but the card-return check and SetLastAppViewOnPlant still run.
        /// </summary>
        public static void ApplyPermissions()
        {
            isCoord = false;
            admin = false;
            
            //Control para asignar la vista por defecto del plant. Actualizar el get
            foreach (PDAStaffAccess pdaAccess in CurrentStaff.Access)
            {
                // Comprobar si es la obra actual 
                if (pdaAccess.PlantId == CurrentPlant.Id)
                {
                    CurrentUserTypeId = pdaAccess.UserTypeId;
                    CanSwitchViewsPDA = pdaAccess.SectionSwitchViewsPDA;

                    // An admin closes the box views and a coordinator closes the cuts views. The
                    // two checks are separate ifs.
                    if (pdaAccess.UserTypeId == Config.id_admin)
                    {
                        admin = true;
                        WindowControl.CloseBoxesViewWindows();
                    }
                    if (pdaAccess.UserTypeId == Config.id_coord)
                    {
                        isCoord = true;
                        WindowControl.CloseCutsViewWindows();
                    }

                    //INICIO SELECCIÓN DE VISTA INICIAL - Comportamiento actual que mantiene la ultima pantalla que estabas- 
                    //Default Cuts (Boxes for a coordinator) or Last if allowed
                    ApplicationViews DefaultAppView = isCoord ? ApplicationViews.BOXES : ApplicationViews.CUTS;
                    //Si es coordinador por defecto empiezo por la de Cajas
                    if (CurrentStaff.LastMode == 0 && isCoord)
                    {
                        CurrentView = ApplicationViews.BOXES;
                    }
                    else if (CurrentStaff.LastMode != 0 && ( CurrentStaff.LastMode == (int)DefaultAppView || CanSwitchViewsPDA ))
                    {
                        // The cast assumes LastMode holds a defined ApplicationViews value.
                        CurrentView = (ApplicationViews)CurrentStaff.LastMode;
                    }
                    else
                    {
                        CurrentView = DefaultAppView;
                    }
                    //FIN SELECCIÓN DE VISTA INICIAL - Comportamiento actual que mantiene la ultima pantalla que estabas- 

                    DBManager.GetInstance().UpdateStaffLastMode( CurrentStaff.Id, CurrentView );
                    break;
                }
            }

            // Runs before SetLastAppViewOnPlant, so the view read inside it is the one stored
            // before that call.
            ReturnInformationOtherView();
            
            DBManager.GetInstance().SetLastAppViewOnPlant();
        }

        /// <summary>
        /// This method checks that the company of the card is the same as the company of the petitioner
        /// </summary>
        public static bool CheckPetitionerCompany(string card, string petitionerPlateNumber)
        {
            // Reads only the first row. A missing card or a missing petitioner gives false.
            // GetInt64 throws if the column holds a null value. Example: card company 12 and
            // petitioner company 12 give true.
            SqlCeDataReader sdrCard = DBManager.GetInstance().Query("select company from Card where Code='" + EscapeSqlValue(card) + "' ");
            if (sdrCard.Read())
            {
                long cardCompany = sdrCard.GetInt64(0);
                SqlCeDataReader sdrPetitioner = DBManager.GetInstance().Query("select companyId from Petitioner where plateNumber='" + EscapeSqlValue(petitionerPlateNumber) + "'");
                if (sdrPetitioner.Read())
                {
                    long petitionerCompany = sdrPetitioner.GetInt64(0);
                    if (petitionerCompany == cardCompany)
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value stays inside the SQL string literal; for example
            // AB'C becomes AB''C. A null value stays null.
            return (value == null ? null : value.Replace("'", "''"));
        }

        //Metodo que devovera las tarjetas a ciencia si te marchas a otra vista
        public static void ReturnInformationOtherView()
        {
            try
            {
                // A null result means no previous view is stored for the plant, so every card is
                // returned.
                ApplicationViews? lastAppView = DBManager.GetInstance().GetLastAppViewOnCurrentPlant();
                //Si no esta informado se devuelven todas
                if (lastAppView == null)
                    ReturnInformationOtherViewALL();
                else
                {
                    // Cards are returned only when moving into or out of BOXES. Switching between
                    // two non-box views returns nothing. The two conditions exclude each other, so
                    // at most one return starts.
                    if (CurrentView == ApplicationViews.BOXES && lastAppView.Value != ApplicationViews.BOXES) //Si vas a cajas del resto de vistas
                        ReturnInformationOtherViewALL(); //Siempre se devolveran todas las tarjetas
                    if (CurrentView != ApplicationViews.BOXES && lastAppView == ApplicationViews.BOXES) //Si vas de cajas a cualquier otra vista
                        ReturnInformationOtherViewALL(); //Siempre se devolveran todas las tarjetas 
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so the caller carries on without the return.
                Logger.GetInstance().WriteErrorLog("Error in ReturnInformationOtherView --> " + e.Message);
            }
        }

        public static void ReturnInformationOtherViewALL()
        {
            try
            {
                Control.ShowDebugMessage("Devolviendo TODAS las tarjetas por ser vista de cajas");
                
                // Cleared before the thread is created so that anyone polling sees the work as
                // pending until the thread's last step.
                Control.ReturnThreadFinished = false;
                Control.ReturnThread = new Thread(() =>
                {
                    // The cards are registered as changed first; then the boxes are marked for
                    // return and deleted from the current plant.
                    string[] cardsToReturn = DBManager.GetInstance().GetAllCards();
                    if (cardsToReturn.Length > 0)
                    {
                        DBManager.GetInstance().RegisterCardChanges(cardsToReturn, true);
                    }
                    DBManager.GetInstance().SetAllBoxesToReturn();
                    DBManager.GetInstance().DeleteAllBoxInCurrentPlant();

                    // Set before the SemaphoreThread delegate is invoked, so whatever that
                    // delegate triggers already sees the return as finished.
                    Control.ReturnThreadFinished = true;
                    
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                });
                // Runs above normal priority, while SendBackNotUsableCards uses below normal.
                Control.ReturnThread.Priority = ThreadPriority.AboveNormal;
            }
            catch (Exception e)
            {
                Control.ShowDebugMessage(e.Message);
                Control.ReturnThreadFinished = true;
            }
            // Start is called outside the try block, so it runs even after the catch has marked
            // the work as finished.
            Control.ReturnThread.Start();

        }

        /// <summary>
        /// Devuelve las tarjetas de los tipos de suministro para los que el usuario actual no esta capacitado
        /// </summary>
        public static void SendBackNotUsableCards()
        {
            try
            {
                Control.ShowDebugMessage("Devolviendo las tarjetas para las que el usuario actual no esta capacitado");

                Control.ReturnThreadFinished = false;
                Control.ReturnThread = new Thread(() =>
                {
                    // CurrentStaff is read on the worker thread, so the training list reflects the
                    // staff member at the time the thread runs, not when it was created.
                    List<int> suppliesList = new List<int>();
                    foreach (PDATraining training in CurrentStaff.Training)
                    {
                        suppliesList.Add( training.SupplyType );
                    }

                    string[] cardsToReturn = DBManager.GetInstance().GetAllCardsOfSupplyTypes(suppliesList.ToArray(), false);
                    if (cardsToReturn.Length > 0)
                    {
                        DBManager.GetInstance().RegisterCardChanges(cardsToReturn, true);
                    }
                    
                    // Unlike ReturnInformationOtherViewALL, this leaves boxes untouched and does
                    // not signal SemaphoreThread.
                    Control.ReturnThreadFinished = true;
                });
                Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
            }
            catch (Exception e)
            {
                Control.ShowDebugMessage(e.Message);
                Control.ReturnThreadFinished = true;
            }
            Control.ReturnThread.Start();
        }
        #endregion

        public static void SetCultureInfo()
        {
            // The culture is fixed here and is not taken from the staff record or the
            // configuration.
            string languageCode = "es-ES";   
             
            Control.SetCultureInfo( languageCode );
        }

        /// <summary>
        /// This method returns all cards before update PDA
        /// It's highly recommended that you have syc to server to clean server boxes information
        /// </summary>
        public static void ReturnAllBeforeUpdate()
        {
            //Cliente PDA

            Control.ShowDebugMessage("Devolviendo TODAS las tarjetas antes de actualizar");

            // Runs synchronously on the caller's thread with an empty type list. Unlike the
            // threaded routines, it sets no Control flags and does not delete boxes.
            List<int> suppliesList = new List<int>();
            string[] cardsToReturn = DBManager.GetInstance().GetAllCardsOfSupplyTypes(suppliesList.ToArray(), false);
            if (cardsToReturn.Length > 0)
            {
                DBManager.GetInstance().RegisterCardChanges(cardsToReturn, true);
            }
            DBManager.GetInstance().SetAllBoxesToReturn();

            // Signals SemaphoreThread directly, because no worker thread is involved.
            SemaphoreThread.GetInstance().DelegateInvoke(null);
        }

        /// <summary>
        /// Metodo que verificara si se ha marcado como tal, la nueva version de la aplicación.
        /// </summary>
        /// <returns></returns>
        public static bool UpdateVersionIfPosible(bool notify)
        {
            // Becomes true only when the download succeeded and the installer process started; the
            // caller then closes the application.
            bool closeApp = false;
            try
            {
                // Comprobar conectividad
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    // Comprobar versión de Pda
                    if (!NetHelper.WebService.IsLastPDAVersion(internationalization.TranslateString("Main_Version")))
                    {
                        // The dialog offers only an OK button; the result is still checked before
                        // continuing.
                        DialogResult ret = FMensaje.Mostrar(internationalization.TranslateString("DoUpdateTitle"), internationalization.TranslateString("DoUpdate"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Question);
                        if (ret == DialogResult.OK)
                        {
                            Control.WaitCursor(true);
                            // Descargar SICRET-PDA.CAB del servidor 
                            ReturnAllBeforeUpdate();

                            String url = Config.url_Update + "SICRET-PDA.CAB";
                            bool isDownloaded = FileDownloader.DownloadFile(url, "\\Temp\\SICRET-PDA.CAB");
                            int transferCounter = 0;
                            // Example: if the flag clears after 3.5 s, the loop exits after 4
                            // sleeps. If it never clears, the loop continues after 20 sleeps
                            // anyway.
                            while (Control.semaphoreTreadExecuting && transferCounter < 20) // Timeout 20 seconds
                            {
                                Thread.Sleep(1000);//Esperamos 1 segundo a que se libere el semaforo de return cards
                                transferCounter++;
                            }
                            // Ejecutar el Instalador
                            try
                            {
                                if (isDownloaded)
                                {
                                    // Process.Start opens the downloaded cabinet file through the
                                    // shell's file association.
                                    System.Diagnostics.Process.Start("\\Temp\\SICRET-PDA.CAB", null);
                                    closeApp = true;
                                }
                            }
                            catch (Exception)
                            {}
                            // Errors from Process.Start are swallowed, so closeApp stays false and
                            // the wait cursor is cleared normally.
                            Control.WaitCursor(false);
                        }
                    }
                    else if( notify )
                    {
                        // Ya está actualizado
                        FMensaje.Mostrar(internationalization.TranslateString("MSG_Info"), internationalization.TranslateString("PDAIsAlreadyUpdated"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                }
                else
                {
                    // With no connectivity, the message appears only when notify is set; otherwise
                    // the check fails silently.
                    if (notify)
                    {
                        Control.WaitCursor(false);
                        //No existe conectividad
                        FMensaje.Mostrar(internationalization.TranslateString("MSG_Info"), internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged, the cursor is restored and false is returned.
                Logger.GetInstance().WriteErrorLog(e, "Validador-->UpdateVersionIfPosible");
                Control.WaitCursor(false);
            }
            return closeApp;
        }

        /// <summary>
        /// Zips the given files into one local archive and builds the whole multipart body in
        /// memory. It posts the body, deletes the archive, then reads and discards the response. It
        /// returns a fixed text on success or "-1" on any exception.
        /// </summary>
        public static String UploadFilesToRemoteUrl(String url, String[] files, NameValueCollection formFields)
        {
            try
            {
                // The boundary is the current tick count in hexadecimal, which separates the parts
                // of the body.
                string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");//cabecera del post

                HttpWebRequest httpWebRequest2 = (HttpWebRequest)HttpWebRequest.Create(url);//url del servidor
                httpWebRequest2.ContentType = "multipart/form-data; boundary=" + boundary;//dina valores
                httpWebRequest2.Method = "POST";
                httpWebRequest2.KeepAlive = true;
                Stream memStream = new System.IO.MemoryStream();

                // The leading CRLF places each new boundary on its own line after the previous
                // content. The end boundary adds the closing "--".
                var boundarybytes = System.Text.Encoding.ASCII.GetBytes(""+ "\r\n" + "--" + boundary + "\r\n");
                var endBoundaryBytes = System.Text.Encoding.ASCII.GetBytes("\r\n" + "--" + boundary + "--");

                // Each form field becomes its own part and is written before the file part.
                var formdataTemplate = "\r\n" + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";
                if (formFields != null)
                {
                    foreach (string key in formFields.Keys)
                    {
                        string formitem = string.Format(formdataTemplate, key, formFields[key]);
                        byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                        memStream.Write(formitembytes, 0, formitembytes.Length);
                    }
                }

                string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n";

                // Month and day are appended without zero padding, so month 3 and day 5 add "35"
                // after the year.
                string nombreZip = "LOGS_" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + ".zip";
                // The archive is saved under a relative path, so it lands in the process's current
                // directory.
                using (ZipFile zip = new ZipFile())
                {
                    foreach (String s in files)
                    {
                        zip.AddFile(s);
                    }
                    zip.Save(nombreZip);
                }

                memStream.Write(boundarybytes, 0, boundarybytes.Length);
                // The file part is always named uplTheFile and carries the archive's file name.
                var header = string.Format(headerTemplate, "uplTheFile", nombreZip);
                var headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                memStream.Write(headerbytes, 0, headerbytes.Length);

                using (FileStream fileStream = new FileStream(nombreZip, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[1024];
                    var bytesRead = 0;

                    // Copies the archive into the body 1024 bytes at a time until Read returns 0.
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        memStream.Write(buffer, 0, bytesRead);
                    }
                }
                memStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                // The whole body is buffered first so its exact length is known before
                // GetRequestStream is called.
                httpWebRequest2.ContentLength = memStream.Length;

                using (Stream s = httpWebRequest2.GetRequestStream())
                {
                    memStream.Position = 0;
                    // Copies the entire body into one array before writing, so the upload size is
                    // bounded by available memory.
                    byte[] tempBuffer = new byte[memStream.Length];
                    memStream.Read(tempBuffer, 0, tempBuffer.Length);
                    memStream.Close();
                    s.Write(tempBuffer, 0, tempBuffer.Length);
                }
                // Reached only when the body was sent without error; an earlier exception leaves
                // the archive on disk.
                File.Delete(nombreZip);

                using (var response = httpWebRequest2.GetResponse())
                {
                    using (var stream2 = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream2))
                        {
                            // The response body is read and discarded. An HTTP error status makes
                            // GetResponse throw a WebException, which leads to "-1".
                            sr.ReadToEnd();
                        }
                    }
                }
                return "Log Subido Correctamente";
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "Validador-->UploadFilesToRemoteUrl");
                return "-1";
            }
        }
    }
}
