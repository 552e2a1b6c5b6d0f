/*
 * Runs a single periodic background sync between the handheld and the server web service, and
 * publishes a traffic-light status of pending work. A System.Threading.Timer calls DelegateInvoke.
 * With no signal and no internet, that method only counts the minutes spent without a sync and may
 * show a warning. Otherwise it pauses the timer, takes a static lock, reports ORANGE, pushes local
 * changes and pulls server updates through DBManager and NetHelper.WebService. It then re-arms the
 * timer and reads the status again from the database. ForzeCardChangesSync and its thread-based
 * variant push only card changes, under the same lock, so they never overlap a periodic pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using SICRET_PDA.Logic;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
    public class SemaphoreThread
    {
        /// <summary>
        /// Shared instance, created on the first call to GetInstance.
        /// </summary>
        private static SemaphoreThread m_semaphoreThread;
        /// <summary>
        /// Multicast delegate behind SemaphoreStatusChangedEvent; it stays null until a handler
        /// subscribes, which is why SendEvent checks it.
        /// </summary>
        private SemaphoreColorChanged cm = null;

        /// <summary>
        /// The timer field holds the reference that keeps the periodic callback alive for the life
        /// of the instance.
        /// </summary>
        private System.Threading.Timer timer;
        private TimerCallback timerDelegate;
        private delegate void ExecuteTimer(Object value);

        /// <summary>
        /// m_semaphoreStatus is the current colour; m_lastSemaphoreStatus is the last colour sent
        /// to subscribers, and RefreshSemaphore compares the two to raise the event only on a
        /// change.
        /// </summary>
        private SemaphoreStatus m_semaphoreStatus;
        private SemaphoreStatus m_lastSemaphoreStatus;
        private SemaphoreStatus m_initialSemaphoreStatus;

        /// <summary>
        /// Evento de cambio de estado del semáforo
        /// </summary>
        public event SemaphoreColorChanged SemaphoreStatusChangedEvent
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler from the combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.cm += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.cm -= value; }
        }

        /// <summary>
        /// The setter writes the field without notifying anyone, and the next RefreshSemaphore
        /// overwrites it with the value stored in the database.
        /// </summary>
        public SemaphoreStatus SemaphoreStatus
        {
            get { return m_semaphoreStatus; }
            set { m_semaphoreStatus = value; }
        }

        /// <summary>
        /// Obtiene la instancia del thread
        /// </summary>
        /// <returns></returns>
        public static SemaphoreThread GetInstance()
        {
            // Lazy creation; because the constructor starts the timer, the first call here also
            // starts the sync cycle.
            if (m_semaphoreThread == null)
            {
                m_semaphoreThread = new SemaphoreThread();
            }

            return m_semaphoreThread;
        }
        /// <summary>
        /// Minutes counted since the last completed sync, compared with
        /// Validador.maxTimeWithoutSync to decide when to warn the user.
        /// </summary>
        private int timeWithoutSync = 0;
        private SemaphoreThread()
        {
            m_semaphoreStatus = SemaphoreStatus.GREEN;
            m_lastSemaphoreStatus = SemaphoreStatus.GREEN;
            timerDelegate = new TimerCallback(this.DelegateInvoke);
            // The first tick comes after 30 seconds, then every Config.timeThread milliseconds;
            // DelegateInvoke later pauses and re-arms this schedule itself.
            timer = new System.Threading.Timer(timerDelegate, null, 30000, Config.timeThread);
        }

        /// <summary>
        /// Handlers run on the calling thread: a timer pool thread or the forced-sync thread. An
        /// exception from one handler is logged and stops the handlers after it in the chain.
        /// </summary>
        public void SendEvent(SemaphoreStatus status)
        {
            try
            {
                if (cm != null)
                {
                    cm.Invoke(status);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in SemaphoreThread. SendEvent --> " + ex.Message);
            }
        }


        public void DelegateInvoke(object obj)
        {
            try
            {
                // comprobación de que el wifi está encendido
                if (!NetHelper.GetAndCheckSignalStrength() && !NetHelper.CheckForInternetConnection())
                {
                    // Offline path. The warning appears only when a limit is configured (0 turns
                    // it off), the counter has reached it, and no dialog is already open. The
                    // dialog blocks this timer thread until it is dismissed, and the counter
                    // resets only on OK. In every other case the counter grows by one period in
                    // whole minutes: 60000 ms adds 1, while 30000 ms adds 0 because the cast
                    // truncates 0.5.
                    if (Validador.maxTimeWithoutSync > 0 
                    && timeWithoutSync >= Validador.maxTimeWithoutSync
                    && !Control.syncDialogOpened)
                    {
                        Control.syncDialogOpened = true;
                        DialogResult res = FMensaje.Mostrar(
                                "ATENCIÓN", "Ha superado el tiempo límite establecido por su instalación sin sincronizar. Acuda lo antes posible a un punto con cobertura para sincronizar cambios con el Servidor",
                                MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                        if (res == DialogResult.OK)
                        {
                            timeWithoutSync = 0;
                            Control.syncDialogOpened = false;;
                        }
                    }
                    else timeWithoutSync += ((int) TimeSpan.FromMilliseconds(Config.timeThread).TotalMinutes);
                }
                else
                {
                    // Pausing the timer stops a slow sync from being re-entered by the next tick;
                    // the finally block always re-arms it.
                    timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    // The lock is shared with ForzeCardChangesSync, so a forced card sync and a
                    // periodic pass never run at the same time.
                    lock (lockerSync)
                    {
                        // The pass is skipped while the return or download threads are still
                        // working.
                        if (Control.ReturnThreadFinished && Control.DownloadThreadFinished)
                        {
                            try
                            {
                                // Shows ORANGE right away and also stores it as the last colour
                                // sent, so the RefreshSemaphore in finally raises the event again
                                // if the database holds a different colour.
                                SetWorkingSemaphoreStatus();
                                // comprobación de que el wifi esté conectado y con conexión
                                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                {
                                    // This flag is set while the server exchange runs and is
                                    // cleared on every exit path below.
                                    Control.semaphoreTreadExecuting = true;
                                    // Indicamos que el último intento de conexión al servidor fue satisfactorio
                                    ConnectionThread.GetInstance().LastConnectionStatus = 1;

                                    // Local box, box-card and recovered-card changes are uploaded
                                    // before any boxes are returned or server data is pulled.
                                    DBManager.GetInstance().SyncBoxChanges();
                                    DBManager.GetInstance().SyncBoxCardChanges();
                                    DBManager.GetInstance().SyncRecoveredCards();
                                    int[] idsOfBoxes = DBManager.GetInstance().GetIdsOfBoxesToReturn();
                                    // Boxes are returned only when a staff member is known, and
                                    // the local return marks are deleted only after the call
                                    // returns without an exception.
                                    if (idsOfBoxes != null && idsOfBoxes.Length > 0 && Validador.CurrentStaff != null)
                                    {
                                        NetHelper.WebService.ReturnBoxes(idsOfBoxes, Validador.CurrentStaff.Id, Logic.DeviceInfo.GetInstance());
                                        DBManager.GetInstance().DeleteBoxCheckedAsToReturn();
                                    }

                                    // A failure while fetching the cards-in-box assignment is
                                    // logged here, so the rest of the pass still runs.
                                    try
                                    {
                                        SicretPDAWS.PDACardsCode_Box[] PDACardsCode_BoxArr = NetHelper.WebService.UpdateBoxInCard(Logic.DeviceInfo.GetInstance());
                                        DBManager.GetInstance().SaveCardsInBox(PDACardsCode_BoxArr);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->DelegateInvoke");
                                    }
                                    // Scan log events are uploaded next, then pending card state
                                    // changes, then the authorized flags are refreshed.
                                    DBManager.GetInstance().SyncLogScanEvents();
                                    // Pasa los cambios de estado a la BBDD del servidor
                                    SyncCardChanges();
                                    UpdateCardsAuthorizedCheck();

                                    // comprobación de que el wifi esté conectado y con conexión
                                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                    {
                                        //viene de atender una CardInBox y se encuentran en estado BringBack
                                        ReturnCards();
                                    }
                                    // The server receives the IDs of all cards whose dependencies
                                    // need checking; the update it returns is stored locally.
                                    PDACardDependenciesUpdate cardsToCheck = NetHelper.WebService.CheckActionsOfPDACards(
                                        DBManager.GetInstance().GetAllCardsIdsToCheckDependencies()
                                        );
                                    DBManager.GetInstance().UpdateCardDependenciesWithActions(cardsToCheck);
                                    PDABoxUpdate[] updateBoxes = NetHelper.WebService.UpdateBoxStatus(Logic.DeviceInfo.GetInstance());
                                    DBManager.GetInstance().UpdateBoxes(updateBoxes);
                                    // Cards the server lists as stolen for this device's UUID are
                                    // deleted from the local database.
                                    long[] cardsToDelete = NetHelper.WebService.GetStolenCardsByPDA(
                                    Logic.DeviceInfo.GetInstance().UUID);
                                    if (cardsToDelete.Length > 0)
                                    {
                                        DBManager.GetInstance().DeleteStolenCards(
                                            cardsToDelete
                                        );
                                    }

                                    Control.semaphoreTreadExecuting = false;
                                    // Sets the web service timeout back to Config.timeOUT after
                                    // the exchange.
                                    NetHelper.WebService.Timeout = Config.timeOUT;
                                    // Reset only after a full pass succeeds; losing the connection
                                    // during the pass adds one period instead.
                                    timeWithoutSync = 0;
                                }
                                else timeWithoutSync += ((int)TimeSpan.FromMilliseconds(Config.timeThread).TotalMinutes);
                                // Inactivity is checked after each attempted pass, whether or not
                                // the server was reachable, and exceeding it closes the
                                // application.
                                if (ActivityMonitor.HasExceedInactivityTime)
                                {
                                    Control.semaphoreTreadExecuting = false;
                                    WindowControl.ExitApp();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure inside the pass is logged, clears the executing
                                // flag, and counts as one more period without a sync.
                                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->DelegateInvoke");
                                Control.semaphoreTreadExecuting = false;
                                timeWithoutSync += ((int)TimeSpan.FromMilliseconds(Config.timeThread).TotalMinutes);
                            }
                        }
                        else
                        {
                            // While the other threads are busy, the counter is set to exactly one
                            // period rather than increased.
                            timeWithoutSync = (int)TimeSpan.FromMilliseconds(Config.timeThread).TotalMinutes;
                        }
                        // A collection is forced after each pass, whether or not it synced.
                        CleanGarbage();
                        Control.semaphoreTreadExecuting = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->DelegateInvoke");
                Control.semaphoreTreadExecuting = false;
            }
            finally
            {
                // Runs on every path, offline included. It resumes the schedule with
                // Config.timeThread as both the delay and the period, then reads the colour from
                // the database.
                timer.Change(Config.timeThread, Config.timeThread);
                RefreshSemaphore();
            }
        }

        /// <summary>
        /// Forces a full collection and waits for finalizers; any error is ignored.
        /// </summary>
        private void CleanGarbage()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
                // NO HACER NADA
            }
        }

        private void ReturnCards()
        {
            // The read sits outside the try, so a database failure here propagates to the caller's
            // handler instead of being logged in this method.
            PDACardChange[] pendentUpdateCardToBringBack = DBManager.GetInstance().GetAllCardsToBringBack();
            try
            {
                if (pendentUpdateCardToBringBack != null && pendentUpdateCardToBringBack.Length > 0)
                {
                    //viene de atender una CardInBox y se encuentran en estado BringBack
                    bool cardsReturned;
                    // Si el staff es nulo, es que se ha tratado de una salida de PDA. En ese caso, no se ha
                    // validado ninguna matricula y el valor es irrelevante
                    if (Validador.CurrentStaff != null)
                    {
                        // The current staff member's plate number goes with the cards; with no
                        // staff an empty string is sent.
                        cardsReturned = NetHelper.WebService.ReturnCards(pendentUpdateCardToBringBack, 
                        Logic.DeviceInfo.GetInstance(), Validador.CurrentStaff.PlateNumber);
                    }
                    else
                    {
                        cardsReturned = NetHelper.WebService.ReturnCards(pendentUpdateCardToBringBack, Logic.DeviceInfo.GetInstance(),"");
                    }

                    // Local records are removed only when the server reports success; otherwise
                    // the same cards are sent again on the next pass.
                    if (cardsReturned)
                    {
                        //se eliminan las tarjetas de la lista o se cambia el estado
                        DBManager.GetInstance().DeleteChangedCardToBringBack(pendentUpdateCardToBringBack);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->ReturnCards");
            }
        }

        private void RefreshSemaphore()
        {
            try
            {
                // The database decides the colour; subscribers hear about it only when it differs
                // from the last colour sent.
                m_semaphoreStatus = DBManager.GetInstance().GetSemaphoreStatus();
                if (m_semaphoreStatus != m_lastSemaphoreStatus)
                {
                    SendEvent(m_semaphoreStatus);
                    m_lastSemaphoreStatus = m_semaphoreStatus;
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in RefreshSemaphore --> " + ex.Message);
            }
        }

        private void SetWorkingSemaphoreStatus()
        {
            try
            {
                m_lastSemaphoreStatus = SemaphoreStatus.ORANGE;
                m_semaphoreStatus = SemaphoreStatus.ORANGE;
                SendEvent(m_semaphoreStatus);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in SetWorkingSemaphoreStatus --> " + ex.Message);
            }
        }

        /// <summary>
        /// Pushes pending card state changes on demand. It does so only when signal and internet
        /// are both present and the return and download threads have finished, but it refreshes the
        /// colour in every case.
        /// </summary>
        public void ForzeCardChangesSync()
        {
            try
            {
                lock (lockerSync)
                {
                    if (Control.ReturnThreadFinished && Control.DownloadThreadFinished)
                    {
                        try
                        {
                            // comprobación de que el wifi esté conectado y con conexión
                            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                            {
                                // Pasa los cambios de estado a la BBDD del servidor
                                SyncCardChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetInstance().WriteErrorLog(ex);
                        }
                    }
                    RefreshSemaphore();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->ForzeCardChangesSync");
            }
        }

        Thread sync = null;
        /// <summary>
        /// Starts at most one forced-sync thread at a time; the thread sets sync back to null when
        /// it finishes, which allows the next request.
        /// </summary>
        public void ForzeCardChangesASync()
        {
            if (sync == null)
            {
                sync = new Thread(new ThreadStart(
                    () => { ForzeCardChangesSync(); sync = null; })
                    );
                sync.Start();
            }
        }

        private void SyncCardChanges()
        {
            PDACardChange[] pendentUpdateStatusCardExtraer = DBManager.GetInstance().GetAllCardsToUpdateStatus();
            try
            {
                if (pendentUpdateStatusCardExtraer != null && pendentUpdateStatusCardExtraer.Length > 0)
                {
                    // The changed cards go with the current staff member's plate number; a failure
                    // is logged and the records are kept for another try.
                    bool resp = NetHelper.WebService.UpdateCards(pendentUpdateStatusCardExtraer,
                        Logic.DeviceInfo.GetInstance(), Validador.CurrentStaff.PlateNumber);
                    // Only a true response deletes the local changes; false keeps them for the
                    // next sync.
                    if (resp)
                    {
                        DBManager.GetInstance().DeleteChangedCard(pendentUpdateStatusCardExtraer);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->SyncCardChanges");
            }
        }

        /// <summary>
        /// Splits the locally pending request IDs into authorized and not authorized, based on the
        /// server's answer.
        /// </summary>
        private void UpdateCardsAuthorizedCheck()
        {
            List<long> requestIdsToUpdateAuthorized = DBManager.GetInstance().GetAllRequestIdsToUpdateAuthorized();
            try
            {
                if (requestIdsToUpdateAuthorized.Count > 0)
                {
                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection()) 
                    {
                        //Recibir en array los códigos de ClientRequestCard->ExternalId
                        //quienes están autorizados
                        long[] idsAuthorized = NetHelper.WebService.GetAuthorizedCardsOf(requestIdsToUpdateAuthorized.ToArray());
                        //recorrer el array para extraer los Ids autorizados
                        foreach (long sAuthorized in idsAuthorized) 
                        {
                            // Whatever remains in the list was not authorized. For example, with
                            // local IDs [1, 2, 3] and a server reply of [2], ID 2 is flagged true
                            // and IDs 1 and 3 are flagged false.
                            requestIdsToUpdateAuthorized.Remove(sAuthorized);
                        }
                        //actualizar el objeto concreto
                        DBManager.GetInstance().UpdateCardsAuthorizedFlag(idsAuthorized,true);
                        //los que se quedan actualizar a falso
                        DBManager.GetInstance().UpdateCardsAuthorizedFlag(requestIdsToUpdateAuthorized.ToArray(),false);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "SemaphoreThread-->UpdateCardsAuthorizedCheck");
            }
        }


        /// <summary>
        /// A static lock object, shared by the periodic pass and the forced sync.
        /// </summary>
        static Object lockerSync = new Object();
    }
}
