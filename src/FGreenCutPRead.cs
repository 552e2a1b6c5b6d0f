/*
 * Runs a scan-and-tick screen that lists the cards a box needs before it can be opened or closed,
 * and removes each one as its barcode is scanned. The list has two phases, chosen by
 * readingYellowCards: cut-point cards checked as REPLENISHMENT bodies, then ground cards checked
 * as GROUND2 bodies. When a phase's list empties, the next list is loaded; when nothing is left,
 * DBManager opens or closes CodesManager.BoxCode and WindowControl moves to the confirmation
 * screen. The scanner is hooked up on Activated and terminated on Deactivate, so scans reach
 * ReadCode only while the form is active.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using SICRET_PDA.DB;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA {
    public class FGreenCutPRead : Form {

        #region Atributos

        BarcodeScanner barcodeScanner;
        private Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private Panel pnlSeparator;
        private Label lblCardCount;
        private Label lblGreenCards;
        private PictureBox pictureBox5;
        private ListView lvGreenCards;
        private ColumnHeader chHeader;
        private Panel pnlNorthern;
        private Panel pnlLeft;
        private Panel pnlRight;
        private PictureBox imgYellowCard;
        /// <summary>
        /// Selects the expected card body and list: false means REPLENISHMENT cut-point cards, true
        /// means GROUND2 cards. LoadGroundCards sets it to true only when it loads at least one
        /// card.
        /// </summary>
        bool readingYellowCards = false;

        #endregion

        #region Constructors

        /// <summary>
        /// The flag is still false here, so the first branch depends only on the operation. If the
        /// chosen list comes back empty, the box is opened or closed at once and the user never
        /// scans anything.
        /// </summary>
        public FGreenCutPRead() {
            ActivityMonitor.NotifyAction();
            InitializeComponent();
            // Runs before the lists load, so the YellowCardsRead label set by LoadGroundCards
            // overrides the default label text.
            AplicarLocalización();

            if (Control.Operation == (int)Operation.OPEN_BOX && !readingYellowCards) {
                LoadGroundCards();

                if (lvGreenCards.Items.Count == 0) {
                    DBManager.GetInstance().OpenBox(CodesManager.BoxCode);
                    WindowControl.GoToConfirmOpenCloseBox();
                }
            } else {
                LoadCards();

                if (lvGreenCards.Items.Count == 0) {
                    DBManager.GetInstance().CloseBox(CodesManager.BoxCode);
                    WindowControl.GoToConfirmOpenCloseBox();
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Leaves without touching the box state; DialogResult.Cancel tells the caller nothing was
        /// opened or closed.
        /// </summary>
        private void ibtnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Methods

        public void AplicarLocalización() {
            this.Text = Validador.internationalization.TranslateString("Process_SwitchReading");
            lblGreenCards.Text = Validador.internationalization.TranslateString("GreenCardsRead");
        }

        /// <summary>
        /// Loads the cut-point cards needed to close the box, with the cut-point icon shown. If
        /// there are none, it falls through to the ground-card list, so callers check Items.Count
        /// afterwards.
        /// </summary>
        private void LoadCards() {
            string[] cards = DBManager.GetInstance().GetAllCutPointCardsToReadToCloseBox(CodesManager.BoxCode);

            if (cards.Length > 0) {
                pictureBox5.Visible = true;
                imgYellowCard.Visible = false;
                lvGreenCards.Items.Clear();
                lvGreenCards.CheckBoxes = false;

                foreach (string s in cards) {
                    // Text and Tag both hold the trimmed code; ReadCode matches scans against Text
                    // only.
                    lvGreenCards.Items.Add(ObjectToListViewItem(s.Trim(), s.Trim()));
                }

                lvGreenCards.Refresh();
                lblCardCount.Text = lvGreenCards.Items.Count.ToString();
            } else {
                LoadGroundCards();
            }
        }

        /// <summary>
        /// Open uses the cut-point cards for opening and close uses the ground cards for closing.
        /// On an empty result nothing changes, not even the flag or the label, so the caller
        /// decides what an empty list means.
        /// </summary>
        private void LoadGroundCards() {
            string[] groundCards;

            if (Control.Operation == (int)Operation.OPEN_BOX)
                groundCards = DBManager.GetInstance().GetAllCutPointCardsToReadToOpenBox(CodesManager.BoxCode);
            else
                groundCards = DBManager.GetInstance().GetAllGroundCardsToReadToCloseBox(CodesManager.BoxCode);
            
            if (groundCards.Length > 0) {
                readingYellowCards = true;
                lvGreenCards.Items.Clear();
                lvGreenCards.CheckBoxes = false;

                foreach (string s in groundCards) {
                    lvGreenCards.Items.Add(ObjectToListViewItem(s.Trim(), s.Trim()));
                }

                pictureBox5.Visible = false;
                imgYellowCard.Visible = true;
                lblGreenCards.Text = Validador.internationalization.TranslateString("YellowCardsRead");
                
                lvGreenCards.Refresh();

                lblCardCount.Text = lvGreenCards.Items.Count.ToString();
            }
        }

        private ListViewItem ObjectToListViewItem(string text, object tag) {
            return new ListViewItem(text) { Tag = tag };
        }

        /// <summary>
        /// Reads a code and carries out de corresponding operation depending on readed code type.
        /// </summary>
        private void ReadCode(string readCode) {
            // An empty scan is ignored.
            if (readCode != "") {
                // In an open operation the first scan switches to the GROUND2 branch below, so
                // open-box scans are checked against the loaded list as ground cards.
                if (Control.Operation == (int)Operation.OPEN_BOX && !readingYellowCards) {
                    readingYellowCards = true;

                    if (lvGreenCards.Items.Count == 0) {
                        DBManager.GetInstance().OpenBox(CodesManager.BoxCode);
                        WindowControl.GoToConfirmOpenCloseBox();
                    }
                }

                // Read card cutpoint
                if (!readingYellowCards) {
                    bool found = false;

                    if (CodesManager.CheckCardBody(readCode, CardBody.REPLENISHMENT)) {
                        string code = CodesManager.GetCardCodeFromReadCardCode(readCode);

                        // Stops at the first match, so one scan removes only one entry; scanning a
                        // code again after removal reports the card as not in the box.
                        for (int i = 0; i < lvGreenCards.Items.Count && !found; i++) {
                            if (lvGreenCards.Items[i].Text.Equals(code)) {
                                lvGreenCards.Items.RemoveAt(i);
                                found = true;
                            }
                        }

                        if (!found) {
                            // The message repeats the raw scanned text, not the extracted code,
                            // together with the box code.
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                                Validador.internationalization.TranslateString("ReadCardBody"),
                                Validador.internationalization.TranslateString("Card") + " " + readCode + " " +
                                Validador.internationalization.TranslateString("NotInBox") + " " + CodesManager.BoxCode,
                                MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        } else {
                            lblCardCount.Text = lvGreenCards.Items.Count.ToString();

                            // The first phase is done: load the second list. If that is empty too,
                            // close the box and leave.
                            if (lvGreenCards.Items.Count == 0) {
                                readingYellowCards = true;
                                LoadGroundCards();

                                if (lvGreenCards.Items.Count == 0) {
                                    DBManager.GetInstance().CloseBox(CodesManager.BoxCode);
                                    WindowControl.GoToConfirmOpenCloseBox();
                                }
                            }
                        }
                    } else {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                            Validador.internationalization.TranslateString("BodyIncorrect"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                } else {
                    // Read ground card
                    bool found = false;

                    if (CodesManager.CheckCardBody(readCode, CardBody.GROUND2)) {
                        string code = CodesManager.GetCardCodeFromReadCardCode(readCode);

                        for (int i = 0; i < lvGreenCards.Items.Count && !found; i++) {
                            if (lvGreenCards.Items[i].Text.Equals(code)) {
                                lvGreenCards.Items.RemoveAt(i);
                                found = true;

                                // Both operations store the extracted code in RequestCode_Ground_D
                                // for later screens.
                                if (Control.Operation == (int)Operation.OPEN_BOX) {
                                    CodesManager.RequestCode_Ground_D = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                } else {
                                    CodesManager.RequestCode_Ground_D = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                }
                            }
                        }

                        if (!found) {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                                Validador.internationalization.TranslateString("ReadCardBody"),
                                Validador.internationalization.TranslateString("Card") + " " + readCode + " " +
                                Validador.internationalization.TranslateString("NotInBox") + " " + CodesManager.BoxCode,
                                MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        } else {
                            lblCardCount.Text = lvGreenCards.Items.Count.ToString();

                            // The last ground card was scanned: reset the flag, then open or close
                            // the box to match the operation before moving to the confirmation
                            // screen.
                            if (lvGreenCards.Items.Count == 0) {
                                readingYellowCards = false;

                                if (Control.Operation == (int)Operation.OPEN_BOX)
                                    DBManager.GetInstance().OpenBox(CodesManager.BoxCode);
                                else
                                    DBManager.GetInstance().CloseBox(CodesManager.BoxCode);

                                WindowControl.GoToConfirmOpenCloseBox();
                            }
                        }
                    } else {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                            Validador.internationalization.TranslateString("BodyIncorrect"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }
            }
        }

        #region OnMethods

        /// <summary>
        /// Resets CodesManager and subscribes to scanner events on every activation; this pairs
        /// with Terminate in Deactivate.
        /// </summary>
        private void FGreenCutPRead_Activated(object sender, EventArgs e) {
            CodesManager.Inicializar();
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
        }

        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e) {
            ReadCode(e.Data);
        }

        private void FGreenCutPRead_Deactivate(object sender, EventArgs e) {
            // Stops the scanner obtained in Activated.
            barcodeScanner.Terminate();
        }

        #endregion

        #endregion

        #region Designer Code
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for a 240x320 screen. lvGreenCards starts with CheckBoxes on, but both loaders
        /// turn them off. The cut-point and yellow-card icons share one position and are switched
        /// by Visible.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FGreenCutPRead));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblGreenCards = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lvGreenCards = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.pnlNorthern = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.imgYellowCard = new System.Windows.Forms.PictureBox();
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
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            // lvGreenCards
            // 
            this.lvGreenCards.CheckBoxes = true;
            this.lvGreenCards.Columns.Add(this.chHeader);
            this.lvGreenCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGreenCards.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lvGreenCards.FullRowSelect = true;
            this.lvGreenCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvGreenCards.Location = new System.Drawing.Point(4, 40);
            this.lvGreenCards.Name = "lvGreenCards";
            this.lvGreenCards.Size = new System.Drawing.Size(232, 234);
            this.lvGreenCards.TabIndex = 34;
            this.lvGreenCards.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 203;
            // 
            // pnlNorthern
            // 
            this.pnlNorthern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlNorthern.Controls.Add(this.imgYellowCard);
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
            // imgYellowCard
            // 
            this.imgYellowCard.BackColor = System.Drawing.Color.DimGray;
            this.imgYellowCard.Image = ((System.Drawing.Image)(resources.GetObject("imgYellowCard.Image")));
            this.imgYellowCard.Location = new System.Drawing.Point(9, 12);
            this.imgYellowCard.Name = "imgYellowCard";
            this.imgYellowCard.Size = new System.Drawing.Size(22, 22);
            this.imgYellowCard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // FGreenCutPRead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lvGreenCards);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlNorthern);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FGreenCutPRead";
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
