/*
 * Shows the cards of one generation and checks them off as their barcodes are scanned. The
 * constructor fetches the cards from the web service, but only when the signal and internet checks
 * pass, and lists each card by its trimmed code. While the window is active, a barcode scanner
 * feeds each read to ReadCode. ReadCode maps the read to a card code and removes the matching row
 * if the card is in progress or end-of-cut downloaded; any other result is reported in a message.
 * When the list runs empty, a success message is shown and the main screen opens.
 */
using System;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA
{
    public class FTeamBoxReadCards : System.Windows.Forms.Form
    {
        /// <summary>
        /// Obtained anew on every activation and terminated on deactivation; null until the form is
        /// first activated.
        /// </summary>
        private BarcodeScanner barcodeScanner = null;
        /// <summary>
        /// Used by ReadCode to look up each card's status. It stays null if LoadCards never reaches
        /// the web call; the list is then empty and ReadCode never reads it.
        /// </summary>
        private PDACutPointCard[] cards;
        private Panel pnlFooter;
        private Panel pnlSeparator;
        /// <summary>
        /// Shows how many rows remain in the list.
        /// </summary>
        private Label lblCardCount;
        private Label lblGreenCards;
        private PictureBox pictureBox5;
        /// <summary>
        /// One row per card still to be scanned; the row text is the trimmed card code, and rows
        /// are removed as valid scans arrive.
        /// </summary>
        private ListView lvRedCards;
        private ColumnHeader chHeader;
        private SC_ImageButton btnCancel;
        private Panel pnlNorthern;
        private Panel pnlLeft;
        private Panel pnlRight;
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Constructor Form Greencards
        /// </summary>
        /// <param name="generationCode">Código de generación.</param>
        public FTeamBoxReadCards(string generationCode)
        {
            ActivityMonitor.NotifyAction();
            // InitializeComponent must run before localization and loading, because both write to
            // controls it creates.
            InitializeComponent();
            this.AplicarLocalización();
            LoadCards(generationCode);
        }

        /// <summary>
        /// Manejador evento de click en botón de cancel.
        /// </summary>
        /// <param name="sender">Invocador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ibtnCancel_Click(object sender, System.EventArgs e)
        {
            // Marks the form as cancelled before closing it, so a caller that shows it modally
            // gets Cancel back.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Método que realiza la localización de todas las captions de la interfaz gráfica de usuario.
        /// </summary>
        public void AplicarLocalización()
        {
            this.Text = Validador.internationalization.TranslateString("Process_SwitchReading");
            lblGreenCards.Text = Validador.internationalization.TranslateString("GreenCardsRead");
        }
        /// <summary>
        /// Método que realiza la carga de las tarjetas de una generación desde el servicio web.
        /// </summary>
        private void LoadCards(string generationCode)
        {
            try
            {
                // Both checks must pass; otherwise only an information message appears and the
                // list stays empty.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    // A null result would throw on Length below; like any exception in this
                    // method, it is only logged.
                    cards = NetHelper.WebService.CheckCardsByGeneration(generationCode);

                    if (cards.Length > 0)
                    {
                        this.pictureBox5.Visible = true;

                        lvRedCards.Items.Clear();
                        // The designer turns check boxes on; they are switched off here so rows
                        // are removed by scanning rather than ticked.
                        lvRedCards.CheckBoxes = false;

                        // Each row's Tag holds the card's trimmed ToString text, while its visible
                        // text is the code that ReadCode compares against.
                        foreach (PDACutPointCard card in cards)
                            lvRedCards.Items.Add(ObjectToListViewItem(card.CardCode.Trim(), card.ToString().Trim()));

                        lvRedCards.Refresh();
                        lblCardCount.Text = lvRedCards.Items.Count.ToString();
                    }
                    else
                    {
                        DialogResult resultado = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),
                            Validador.internationalization.TranslateString("GenerationsWithoutCards"), 
                            MessageBoxButtons.OK, 
                            FMensaje.FMensajeIcon.Exclamation);
                                                            
                        // With no cards, acknowledging the alert records the check-team-box-status
                        // operation, closes this form and moves to the generation check screen.
                        if (resultado == DialogResult.OK)
                        {
                            Control.Operation = (int)Operation.CHECK_TEAMBOX_STATUS;
                            this.Close();
                            WindowControl.GoToCheckGeneration();
                        }
                    }
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                                     Validador.internationalization.TranslateString("InternetConnectionRequired"),
                                     MessageBoxButtons.OK,
                                     FMensaje.FMensajeIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged but not shown, so the form can stay open with an empty or
                // partly filled list.
                Logger.GetInstance().WriteErrorLog("Error in FRedCutPRead. LoadCards --> " + ex.Message);
            }
        }


        /// <summary>
        /// Builds a row whose visible text is text and whose Tag is tag.
        /// </summary>
        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            ListViewItem lvi = new ListViewItem(text);
            lvi.Tag = tag;
            return lvi;
        }

        /// <summary>
        /// Método que procesa las lecturas de una tarjeta.
        /// </summary>
        /// <param name="readCode">Tarjeta leída.</param>
        private void ReadCode(string readCode)
        {
            bool found = false;
            try
            {
                //Decidir que codigo comparar con el codigo leido.
                string code = CodesManager.GetCardCodeFromReadCardCode(readCode);

                // The scanned code is first converted to a card code and then compared with each
                // row's text by exact string equality. The loop stops after the first row that
                // leads to a match in cards, so i is still that row's index when it is removed.
                for (int i = 0; i < this.lvRedCards.Items.Count && !found; i++)
                {
                    if (this.lvRedCards.Items[i].Text.Equals(code))
                    {
                        // The row only shows the code, so the card's status is taken from the
                        // cards array using the same code.
                        foreach (PDACutPointCard card in cards)
                        {
                            if (card.CardCode.Equals(code))
                            {
                                // Set for any card of the generation whatever its status, so a
                                // card that is not yet cut gets the not-cut message rather than
                                // the not-in-generation one.
                                found = true;

                                // Only these two statuses count as a valid read. A removed row is
                                // not restored, so scanning the same card again reports it as not
                                // in the generation.
                                if (card.Status == (int)PDACutPointCard.CardStatus.CUT_IN_PROGRESS || card.Status == (int)PDACutPointCard.CardStatus.DOWNLOADED_END_CUT)
                                {
                                    lvRedCards.Items.RemoveAt(i);
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                                        Validador.internationalization.TranslateString("ReadCardBody"),
                                        Validador.internationalization.TranslateString("Card") + " " +
                                        readCode + " " +
                                        Validador.internationalization.TranslateString("CardNotCutted") + " " +
                                        CodesManager.CardCode,
                                        MessageBoxButtons.OK,
                                        FMensaje.FMensajeIcon.Hand);
                                }
                            }
                        }
                    }
                }

                // Reached when no remaining row has the scanned code, including codes whose rows
                // were already removed.
                if (!found)
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                        Validador.internationalization.TranslateString("ReadCardBody"),
                        Validador.internationalization.TranslateString("Card") + " " +
                        readCode + " " +
                        Validador.internationalization.TranslateString("NotInGeneration") + " " +
                        CodesManager.CardCode,
                        MessageBoxButtons.OK,
                        FMensaje.FMensajeIcon.Hand);
                }
                else
                {
                    // Actualizar caja
                    lblCardCount.Text = lvRedCards.Items.Count.ToString();
                    // Example: with three rows, three valid scans bring the count to 2, 1 and 0;
                    // the third shows the team box OK message and, on OK, opens the main screen.
                    if (lvRedCards.Items.Count == 0)
                    {
                        DialogResult resultado = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                            Validador.internationalization.TranslateString("TeamBoxOK"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);

                        if (resultado == DialogResult.OK)
                        {
                            WindowControl.IrAPrincipal();
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FRedCutPRead. ReadCode --> " + ex.Message);
            }
        }

        /// <summary>
        /// Manejador evento de activación de ventana.
        /// </summary>
        /// <param name="sender">Invocador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void FGreenCutPRead_Activated(object sender, System.EventArgs e)
        {
            // Each time the window becomes active, CodesManager is reset and the scanner is
            // fetched and subscribed; this pairs with the Terminate call on deactivation.
            CodesManager.Inicializar();
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
        }
        /// <summary>
        /// Manejador evento de barcode.
        /// </summary>
        /// <param name="sender">Invocador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            this.ReadCode(e.Data);
        }

        /// <summary>
        /// Manejador evento de deactivación de ventana.
        /// </summary>
        /// <param name="sender">Invocador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void FGreenCutPRead_Deactivate(object sender, System.EventArgs e)
        {
            // Releases the scanner while the window is inactive; Activated obtains it again.
            barcodeScanner.Terminate();
        }

        /// <summary>
        /// Maps a card status to its translated label, with an empty string for any value not
        /// listed.
        /// </summary>
        private string TranslateStatus(int status)
        {
            switch (status)
            {
                case (int)PDACutPointCard.CardStatus.SAVED:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_SAVED");
                    }
                case (int)PDACutPointCard.CardStatus.DOWNLOADED_FOR_CUT:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_FOR_CUT");
                    }
                case (int)PDACutPointCard.CardStatus.CUT_IN_PROGRESS:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_CUT_IN_PROGRESS");
                    }
                case (int)PDACutPointCard.CardStatus.DOWNLOADED_END_CUT:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_END_CUT");
                    }
                case (int)PDACutPointCard.CardStatus.TEMPORAL_REPLENISHMENT:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT");
                    }
                case (int)PDACutPointCard.CardStatus.REPLACEMENT:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT");
                    }
                case (int)PDACutPointCard.CardStatus.CUT_END:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_CUT_END");
                    }
                case (int)PDACutPointCard.CardStatus.GROUND_PENDING:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_GROUND_PENDING");
                    }
                case (int)PDACutPointCard.CardStatus.CUT_END_WITHGROUNDS:
                    {
                        return Validador.internationalization.TranslateString("RequestStatus_CUT_END_WITHGROUNDS");
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the cancel button, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar el contenido 
        /// del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTeamBoxReadCards));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblGreenCards = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lvRedCards = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.pnlNorthern = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlNorthern.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 275);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 45);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(162, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Click += new System.EventHandler(this.ibtnCancel_Click);
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 274);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(191, 16);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(44, 16);
            this.lblCardCount.Text = "(num)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGreenCards
            // 
            this.lblGreenCards.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGreenCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblGreenCards.Location = new System.Drawing.Point(34, 7);
            this.lblGreenCards.Name = "lblGreenCards";
            this.lblGreenCards.Size = new System.Drawing.Size(160, 32);
            this.lblGreenCards.Text = "Proceda a la lectura de las tarjetas de pto. corte";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(9, 12);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 22);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lvRedCards
            // 
            this.lvRedCards.CheckBoxes = true;
            this.lvRedCards.Columns.Add(this.chHeader);
            this.lvRedCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRedCards.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lvRedCards.FullRowSelect = true;
            this.lvRedCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRedCards.Location = new System.Drawing.Point(4, 40);
            this.lvRedCards.Name = "lvRedCards";
            this.lvRedCards.Size = new System.Drawing.Size(232, 234);
            this.lvRedCards.TabIndex = 34;
            this.lvRedCards.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 203;
            // 
            // pnlNorthern
            //             
            this.pnlNorthern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlNorthern.Controls.Add(this.pictureBox5);
            this.pnlNorthern.Controls.Add(this.lblGreenCards);
            this.pnlNorthern.Controls.Add(this.lblCardCount);
            this.pnlNorthern.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthern.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthern.Name = "pnlNorthern";
            this.pnlNorthern.Size = new System.Drawing.Size(240, 40);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));           
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 40);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(4, 234);
            // 
            // pnlRight
            //             
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));  
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(236, 40);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(4, 234); 
            // 
            // FTeamBoxReadCards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lvRedCards);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlNorthern);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FTeamBoxReadCards";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FGreenCutPRead_Deactivate);
            this.Activated += new System.EventHandler(this.FGreenCutPRead_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlNorthern.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion       
    }
}
