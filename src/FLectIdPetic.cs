/*
 * Shows a full-screen form that waits for a petitioner's barcode, validates it and moves on to the
 * next step of a cut, replenishment or provisional restoration. Activation subscribes to the
 * shared semaphore thread and to a scanner obtained from its facade. Deactivation unsubscribes
 * from the semaphore and terminates the scanner, so the two handlers work as a pair. Each scan
 * reaches ReadCode, which stores the trimmed id in CodesManager, checks it with Validador and,
 * depending on Control.Operation, navigates through WindowControl, writes to the database or shows
 * a message. The footer animator mirrors the semaphore status passed to ReceiveEvent.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.Net;
using OpenNETCF.Net.NetworkInformation;
using System.ComponentModel;
using System.Drawing;

namespace SICRET_PDA
{
    public class FLectIdPetic : Form, ILocalizable
    {
        #region Atributos privados y protegidos
        public TextBox EIdPet;
        public CodBarras lectorCB;
        private PictureBox pbPetic;
        private Label LLectura2;
        private Label LLectura;
        private Panel pnlFooter;
        private SC_Animator anmSemaphore;
        private IContainer components;
        private SC_ImageButton btnCancel;
        private Panel pnlFixOnBot;
        private Panel pnlFixOnTop;
        private Panel pnlMovileCenter;
        /// <summary>
        /// Assigned anew from the facade on every activation and terminated on every deactivation.
        /// </summary>
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;
        #endregion

        #region Constructores y destructores
        /// <summary>
        /// Constructor de la clase FLectIdPetic.
        /// </summary>
        public FLectIdPetic()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the translated texts replace the designer
            // defaults.
            ApplyLocation();
        }

        /// <summary>
        /// Libera los recursos utilizados por el objeto.
        /// </summary>
        /// <param name="disposing">true si se deshabilitan los recursos; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Método para actualizar el color de los semáforos en la pantalla.
        /// </summary>
        /// <param name="i"> Tipo enumerado que representa el estado del semáforo. </param>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            // Subscribed to the semaphore thread in inicializar and also called there directly, so
            // the footer shows the current status before any change event arrives.
            Control.UpdateSemaphoreStatus(anmSemaphore, i);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLectIdPetic));
            this.EIdPet = new System.Windows.Forms.TextBox();
            this.pbPetic = new System.Windows.Forms.PictureBox();
            this.LLectura2 = new System.Windows.Forms.Label();
            this.LLectura = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.anmSemaphore = new SICRET_PDA.SC_Animator(this.components);
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlFixOnTop = new System.Windows.Forms.Panel();
            this.pnlMovileCenter = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlFixOnTop.SuspendLayout();
            this.pnlMovileCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // EIdPet
            // 
            this.EIdPet.BackColor = System.Drawing.Color.White;
            this.EIdPet.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.EIdPet.ForeColor = System.Drawing.Color.Black;
            this.EIdPet.Location = new System.Drawing.Point(15, 59);
            this.EIdPet.Multiline = true;
            this.EIdPet.Name = "EIdPet";
            this.EIdPet.ReadOnly = true;
            this.EIdPet.Size = new System.Drawing.Size(210, 26);
            this.EIdPet.TabIndex = 0;
            this.EIdPet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pbPetic
            // 
            this.pbPetic.Image = ((System.Drawing.Image)(resources.GetObject("pbPetic.Image")));
            this.pbPetic.Location = new System.Drawing.Point(95, 15);
            this.pbPetic.Name = "pbPetic";
            this.pbPetic.Size = new System.Drawing.Size(51, 51);
            this.pbPetic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // LLectura2
            // 
            this.LLectura2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.LLectura2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.LLectura2.Location = new System.Drawing.Point(22, 12);
            this.LLectura2.Name = "LLectura2";
            this.LLectura2.Size = new System.Drawing.Size(198, 20);
            this.LLectura2.Text = "Id del Solicitante";
            this.LLectura2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LLectura
            // 
            this.LLectura.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LLectura.ForeColor = System.Drawing.Color.White;
            this.LLectura.Location = new System.Drawing.Point(20, 70);
            this.LLectura.Name = "LLectura";
            this.LLectura.Size = new System.Drawing.Size(200, 55);
            this.LLectura.Text = "Proceda a la lectura del código de barras";
            this.LLectura.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.anmSemaphore);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 290);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 30);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 2);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(177, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 223);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 67);
            // 
            // pnlFixOnTop
            // 
            this.pnlFixOnTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnTop.Controls.Add(this.pbPetic);
            this.pnlFixOnTop.Controls.Add(this.LLectura);
            this.pnlFixOnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFixOnTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFixOnTop.Name = "pnlFixOnTop";
            this.pnlFixOnTop.Size = new System.Drawing.Size(240, 125);
            // 
            // pnlMovileCenter
            // 
            this.pnlMovileCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlMovileCenter.Controls.Add(this.EIdPet);
            this.pnlMovileCenter.Controls.Add(this.LLectura2);
            this.pnlMovileCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMovileCenter.Location = new System.Drawing.Point(0, 125);
            this.pnlMovileCenter.Name = "pnlMovileCenter";
            this.pnlMovileCenter.Size = new System.Drawing.Size(240, 98);
            // 
            // FLectIdPetic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMovileCenter);
            this.Controls.Add(this.pnlFixOnTop);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FLectIdPetic";
            this.Text = "Lect. Id peticionario";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FLectIdPetic_Deactivate);
            this.Load += new System.EventHandler(this.FLectIdPetic_Load);
            this.Activated += new System.EventHandler(this.FLectIdPetic_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlFixOnTop.ResumeLayout(false);
            this.pnlMovileCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Métodos privados y protegidos

        /// <summary>
        /// Clears the last id and subscribes to semaphore changes. The immediate ReceiveEvent call
        /// syncs the animator with the status the thread already holds.
        /// </summary>
        public void inicializar()
        {
            EIdPet.Text = "";

            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(ReceiveEvent);
            ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
        }

        public void Finalizar()
        {
            // Removing a new delegate works because delegates compare equal when they share the
            // same target and method, so this undoes the subscription made in inicializar.
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(ReceiveEvent);
        }

        /// <summary>
        /// Método que se ejecuta tras leerse el código del peticionario.
        /// </summary>
        private void ReadCode(string readCode)
        {
            // An empty scan leaves the form as it is, with no message and no navigation.
            EIdPet.Text = readCode;
            if (EIdPet.Text != "" && EIdPet.Text != null)
            {
                CodesManager.PetitionerId = EIdPet.Text.Trim();
                // An unknown petitioner goes to the final else branch, which clears the box, shows
                // error 4 and returns to this screen.
                if (Validador.ExistsPetitioner(CodesManager.PetitionerId))
                {
                    //solicitud de corte
                    if (Control.Operation == (int)Operation.CUT)
                    {
                        if (Validador.CheckPetitionerCompany(CodesManager.RequestCode_Cut, CodesManager.PetitionerId))
                        {
                            // If the cut card cannot be cut, the form only returns to this screen
                            // and shows no message.
                            if (CodesManager.TemporalReplenishedCardCanBeCut(CodesManager.RequestCode_Cut))
                            {
                                // With ground present the flow goes to the ground summary, and the
                                // cut petitioner and operator are not updated here. Without ground
                                // they are saved before the end-of-cut screen opens.
                                if (CodesManager.HasGround)
                                {
                                    WindowControl.IrAResumenTierras();
                                    // Both branches set a 3000 timeout on the screen they have
                                    // just opened.
                                    WindowControl.SetTimeOutTierras(3000);
                                }
                                else
                                {
                                    SICRET_PDA.DB.DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Cut);
                                    WindowControl.IrAFinCorte();
                                    WindowControl.SetTimeOutFinCorte(3000);
                                }
                            }
                            else
                            {
                                WindowControl.IrALectIdPetic();
                                EIdPet.Text = ""; //Reset idPetic           
                            }
                        }
                        else
                        {
                            // Error 10 is shown when the petitioner's company check against the
                            // request code fails. The same check fails the same way in all three
                            // operations.
                            Mensajes.mostrarError(10);
                            WindowControl.IrALectIdPetic();
                            EIdPet.Text = ""; //Reset idPetic   
                        }
                    }
                    //solicitud de reposición
                    else if (Control.Operation == (int)Operation.REPLENISHMENT) //reponer
                    {
                        if (Validador.CheckPetitionerCompany(CodesManager.RequestCode_Replenishment, CodesManager.PetitionerId))
                        {
                            // Any operation value other than CUT or REPLENISHMENT falls to the
                            // provisional restoration branch below.
                            Control.ShowReplenishmentHighlightsWindow();
                        }
                        else
                        {
                            Mensajes.mostrarError(10);
                            EIdPet.Text = ""; //Reset idPetic
                            WindowControl.IrALectIdPetic();
                        }
                    }
                    //solicitud de restitución provisional
                    else
                    {
                        // This branch also checks the company against the replenishment request
                        // code.
                        if (Validador.CheckPetitionerCompany(CodesManager.RequestCode_Replenishment, CodesManager.PetitionerId))
                        {
                            string cutPointCode = CodesManager.CutPointCode_Replenishment;
                            if (cutPointCode != null)
                            {
                                // Doubles single quotes so the code can sit inside the quoted SQL
                                // literal below.
                                cutPointCode = cutPointCode.Replace("'", "''");
                            }
                            // Counts cards with status 3 whose cut point has this code. A null
                            // code still runs the query, with an empty quoted value.
                            int remainingCardsOfCutPoint = SICRET_PDA.DB.DBManager.GetInstance().ExecuteScalar("SELECT COUNT(c.cutPointCode) " +
                                                                          "FROM Card r " +
                                                                          "inner join cutpoint c ON r.cutPointId = c.cutPointId " +
                                                                          "WHERE R.STATUS = " + 3 + " and c.cutPointCode = '" + cutPointCode + "'");


                            // Either result only shows a message and returns to this screen. A
                            // count above zero means cards are still pending, so restoration is
                            // aborted. Zero tells the user to proceed.
                            if (remainingCardsOfCutPoint > 0)
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Process_PendingCards"),
                                                 Validador.internationalization.TranslateString("Process_ThereAreNCardsLeftForTheSwitch") + "\n\n"
                                                 + Validador.internationalization.TranslateString("Process_ThereArePendingCardsYet_AbortingProvisionalRestoring"),
                                                 MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                                EIdPet.Text = ""; //Reset idPetic
                                WindowControl.IrALectIdPetic();
                            }
                            else
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("ProvisionalPowerRestoring"),
                                                 Validador.internationalization.TranslateString("Process_ThereAreNoCardsLeft_ProceedToRestore"),
                                                 MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                                EIdPet.Text = ""; //Reset idPetic
                                WindowControl.IrALectIdPetic();
                            }
                        }
                        else
                        {
                            Mensajes.mostrarError(10);
                            EIdPet.Text = ""; //Reset idPetic
                            WindowControl.IrALectIdPetic();
                        }
                    }
                    // Clears the box at the end of every branch for a known petitioner, including
                    // those that have already cleared it.
                    EIdPet.Text = ""; //Reset idPetic
                }
                else
                {
                    EIdPet.Text = ""; //Reset idPetic  
                    Mensajes.mostrarError(4);
                    WindowControl.IrALectIdPetic();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves for the isolations screen. It does not clear the box or stop the
            // scanner itself, and the Deactivate handler stops the scanner.
            WindowControl.IrAPantallaAislamientos();
         
        }

        #region "Cambios idioma"

        /// <summary>
        /// Hides the prompt labels and the read-only id box, and anularEscCod shows them again.
        /// </summary>
        private void escribirCodigo()
        {
            LLectura.Visible = false;
            LLectura2.Visible = false;
            EIdPet.Visible = false;
        }

        private void anularEscCod()
        {
            LLectura.Visible = true;
            LLectura2.Visible = true;
            EIdPet.Visible = true;
        }

        /// <summary>
        /// Aplica la localización de la aplicación en el momento de la ejecución.
        /// </summary> 
        public void ApplyLocation()
        {
            //Título del formulario
            this.Text = Validador.internationalization.TranslateString("Process_RequesterIdReading");

            //Etiquetas
            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading") + ":";
            LLectura2.Text = Validador.internationalization.TranslateString("Process_RequesterId");
        }

        #endregion

        #endregion


        private void FLectIdPetic_Load(object sender, EventArgs e)
        {
            // Starts the footer animation in green at load. The first activation then replaces
            // that colour with the thread's real status.
            Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
            anmSemaphore.StartAnimation();
        }

        private void FLectIdPetic_Activated(object sender, EventArgs e)
        {
            inicializar();

            // add event listener and start scanning
            barcodeScanner = SICRET_PDA.Modules.Barcoding.BarcodeScannerFacade.GetBarcodeScanner();
            // Subscribes ReadCode, through barcodeScanner_BarcodeScan, to the scanner fetched on
            // this activation.
            barcodeScanner.BarcodeScan += new SICRET_PDA.Modules.Barcoding.BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);

            // Recentres the label and box every time the form is activated, using the centre
            // panel's current height.
            Redimension_FLectIdPetic(pnlMovileCenter, LLectura2, EIdPet);
        }

        /// <summary>
        /// Centres the text box vertically in the panel and puts the label top 33 px above it. For
        /// a 98 px panel and a 26 px box, the box top is 49 − 13 = 36 and the label top is 49 − (33
        /// + 13) = 3.
        /// </summary>
        private void Redimension_FLectIdPetic(Panel pnl, Label lbl, TextBox txt)
        {

            int y_pnlMovileCenter = pnl.Height;
            lbl.Top = pnl.Height / 2 - (33 + txt.Height / 2);
            txt.Top = y_pnlMovileCenter / 2 - txt.Height / 2;

        }

        /// <summary>
        /// Undoes the semaphore subscription and stops scanning, so no scan reaches this form while
        /// another one is in front.
        /// </summary>
        private void FLectIdPetic_Deactivate(object sender, EventArgs e)
        {
            //Desactivamos los eventos
            Finalizar();

            // stop scanning
            barcodeScanner.Terminate();
        }

        private void barcodeScanner_BarcodeScan(object sender, SICRET_PDA.Modules.Barcoding.BarcodeScannerEventArgs e)
        {
            // Passes the raw scanned text to ReadCode, which trims it before storing it as the
            // petitioner id.
            ReadCode(e.Data);
        }
    }
}
