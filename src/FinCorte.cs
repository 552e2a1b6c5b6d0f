/*
 * Confirms a finished cut and hands the flow on to the next screen. The constructor translates the
 * captions and makes hiding the form clear the registration flag. The first Activated after each
 * showing fills the four read-only fields from CodesManager and the current staff, starts
 * RegisterCut on a worker thread and beeps twice. SetTimeOut arms a one-shot timer whose Tick
 * chooses the next screen, then hides this form so that the next showing registers again.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
    /// <summary>
    /// End-of-cut screen. It shows the codes of the cut just confirmed, registers the cut in the
    /// database and, once SetTimeOut is given, leaves on its own.
    /// </summary>
    public class FinCorte : Form, ILocalizable
    {
        /// <summary>
        /// Holds the worker started in FinCorte_Activated; nothing here waits on it or reads it
        /// back.
        /// </summary>
        private Thread m_sync;
        // Set by the activation that registers; cleared when the screen is hidden.
        private bool m_registered;

        #region Windows CE controls
        private Label LCodTarj;
        private Label LCodPC;
        private Label LOp;
        private Label LIdPet;
        private TextBox ECodBarTarjeta;
        private TextBox ECodBarPCorte;
        private TextBox EIdOperador;
        private TextBox EIdPeticionario;
        private Label LMensaje;
        private Panel pnlFixOnBot;
        private Panel pnlController;
        private Panel pnlReLocation;
        private System.Windows.Forms.Timer tmrTimeOut;
        #endregion

        public FinCorte()
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();
            ApplyLocation();
            this.VisibleChanged += delegate { if (!this.Visible) m_registered = false; };
        }

        /// <summary>
        /// Rows are 60 pixels apart: labels at y 19, 79, 139 and 199, each field 21 pixels lower,
        /// so the last field ends at 240 inside the 263-high inner panel. pnlController is added
        /// before pnlFixOnBot so the bottom panel docks first and Fill takes the rest, 320 - 48 =
        /// 272 at design size.
        /// </summary>
        private void InitializeComponent()
        {
            this.LCodTarj = new Label();
            this.LCodPC = new Label();
            this.LOp = new Label();
            this.LIdPet = new Label();
            this.ECodBarTarjeta = new TextBox();
            this.ECodBarPCorte = new TextBox();
            this.EIdOperador = new TextBox();
            this.EIdPeticionario = new TextBox();
            this.LMensaje = new Label();
            this.pnlFixOnBot = new Panel();
            this.pnlController = new Panel();
            this.pnlReLocation = new Panel();
            this.tmrTimeOut = new System.Windows.Forms.Timer();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // Caption labels and read-only code fields, in pairs from the top
            // 
            Label[] labels = { this.LCodTarj, this.LCodPC, this.LOp, this.LIdPet };
            TextBox[] fields = { this.ECodBarTarjeta, this.ECodBarPCorte, this.EIdOperador, this.EIdPeticionario };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].BackColor = Color.DimGray;
                labels[i].Font = new Font("Arial", 10F, FontStyle.Bold);
                labels[i].ForeColor = SystemColors.ControlLight;
                labels[i].Location = new Point(9, 19 + i * 60);
                labels[i].Size = new Size(213, 18);
                fields[i].BackColor = Color.White;
                fields[i].BorderStyle = BorderStyle.None;
                fields[i].Font = new Font("Courier New", 9F, FontStyle.Regular);
                fields[i].ForeColor = Color.Black;
                fields[i].Location = new Point(9, 40 + i * 60);
                fields[i].ReadOnly = true;
                fields[i].Size = new Size(213, 20);
                fields[i].TabIndex = i;
                this.pnlReLocation.Controls.Add(labels[i]);
                this.pnlReLocation.Controls.Add(fields[i]);
            }
            // 
            // LMensaje
            // 
            this.LMensaje.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.LMensaje.ForeColor = Color.White;
            this.LMensaje.Location = new Point(7, 6);
            this.LMensaje.Name = "LMensaje";
            this.LMensaje.Size = new Size(226, 36);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.Controls.Add(this.LMensaje);
            this.pnlFixOnBot.Dock = DockStyle.Bottom;
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new Size(240, 48);
            // 
            // pnlController
            // 
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = DockStyle.Fill;
            this.pnlController.Name = "pnlController";
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.Location = new Point(5, 6);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new Size(231, 263);
            // 
            // tmrTimeOut
            // 
            this.tmrTimeOut.Tick += new EventHandler(this.tmrTimeOut_Tick);
            // 
            // FinCorte
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(244, 103, 109);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFixOnBot);
            this.Location = new Point(0, 0);
            this.Name = "FinCorte";
            this.Text = "FinCorte";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.FinCorte_Activated);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Leaves the screen milis milliseconds from now. A timer counts the wait, so the screen
        /// keeps painting and registering meanwhile.
        /// </summary>
        public void SetTimeOut(int milis)
        {
            // A Windows Forms timer rejects an interval of zero or less, so 0 or a negative value
            // becomes 1 and the tick comes as soon as the message loop allows.
            tmrTimeOut.Interval = Math.Max(milis, 1);
            tmrTimeOut.Enabled = true;
        }

        /// <summary>
        /// While cards remain to be cut the flow goes back to reading the next card; otherwise to
        /// the isolations screen.
        /// </summary>
        private void tmrTimeOut_Tick(object sender, EventArgs e)
        {
            // Disabled first so the navigation runs once per SetTimeOut call.
            tmrTimeOut.Enabled = false;
            if (DBManager.GetInstance().AreAnyCardForCut())
                WindowControl.IrAFLecCodTP();
            else
                WindowControl.IrAPantallaAislamientos();
            // Hiding raises VisibleChanged, which clears m_registered so the next showing
            // registers its own cut.
            this.Hide();
        }

        #region ILocalizable Members

        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("CuttingProcess_End");
            this.LCodTarj.Text = Validador.internationalization.TranslateString("Card");
            this.LCodPC.Text = Validador.internationalization.TranslateString("Switch");
            this.LOp.Text = Validador.internationalization.TranslateString("Operator");
            this.LIdPet.Text = Validador.internationalization.TranslateString("Requester");
            this.LMensaje.Text = Validador.internationalization.TranslateString("PowerCutDone");
        }
        #endregion

        /// <summary>
        /// The first activation after the screen is shown shows the codes of the current cut and
        /// registers it on its own thread, as the other end screens do, then beeps twice.
        /// </summary>
        private void FinCorte_Activated(object sender, EventArgs e)
        {
            // Activated fires again whenever focus comes back to the form; the flag keeps it to
            // one registration per showing.
            if (m_registered) return;
            m_registered = true;
            // Centres the inner panel, as GroundSumary does.
            this.pnlReLocation.Location = new Point((this.pnlController.Width - this.pnlReLocation.Width) / 2,
                (this.pnlController.Height - this.pnlReLocation.Height) / 2);

            this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
            this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;
            this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
            this.EIdPeticionario.Text = CodesManager.PetitionerId;
            // Paints the codes now, because the beeps and the one-second sleep below keep the UI
            // thread from handling paint messages.
            this.Update();

            // RegisterCut runs off the UI thread, so the screen does not wait for it.
            this.m_sync = new Thread(delegate()
            {
                DBManager.GetInstance().RegisterCut();
            });
            this.m_sync.Start();

            new Sound().Play(Sound.BEEP);
            // The second beep follows a one-second pause taken on the UI thread.
            Thread.Sleep(1000);
            new Sound().Play(Sound.BEEP);
        }
    }
}
