/*
 * Builds a checkable list from arbitrary objects and returns the originals the user checked. The
 * constructor adds one column per display member and one row per object, putting the object itself
 * in the row's Tag. The Accept click handler copies the Tags of checked rows into listReturn
 * before the button closes the dialog. MemberText fills each cell by reflection and looks up
 * public fields only, through GetField.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SICRET_PDA
{
    /// <summary>
    /// Pick-list dialog. Each given object is a checkable row with one column per display member,
    /// read from its public field or property of that name; an object without that member, such
    /// as a string, shows itself. Accept leaves the checked objects in listReturn.
    /// </summary>
    public class FRecordSelectionListView : Form
    {
        /// <summary>
        /// The checked objects, in list order. Empty until Accept is pressed.
        /// </summary>
        public List<object> listReturn = new List<object>();

        #region Components
        private Label lblTitle;
        private ListView lvItems;
        private Panel pnlFooter;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// displayMembers needs at least one entry whenever items is not empty, because every row
        /// reads displayMembers[0]. No entry of items may be null, because MemberText calls GetType
        /// on it.
        /// </summary>
        public FRecordSelectionListView(string title, object[] items, string[] displayMembers)
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();

            this.Text = this.lblTitle.Text = title;
            this.btnAccept.Text = Validador.internationalization.TranslateString("B2_OK");
            this.btnCancel.Text = Validador.internationalization.TranslateString("B2_Cancel");
            foreach (string member in displayMembers)
            {
                // The 216 pixels are split evenly with integer division. For example, 3 members
                // give 72 each, and 5 members give 43 each, which drops one pixel. Each header is
                // the translation of "Column" plus the member name.
                this.lvItems.Columns.Add(Validador.internationalization.TranslateString("Column" + member), 216 / displayMembers.Length, HorizontalAlignment.Left);
            }
            foreach (object item in items)
            {
                // The first member becomes the item text and the rest are added as subitems, so
                // the cells line up with the columns in the same order.
                ListViewItem row = new ListViewItem(MemberText(item, displayMembers[0]));
                for (int i = 1; i < displayMembers.Length; i++)
                {
                    row.SubItems.Add(MemberText(item, displayMembers[i]));
                }
                // Keeping the object in Tag lets Accept return the original instances rather than
                // their displayed text.
                row.Tag = item;
                this.lvItems.Items.Add(row);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new Label();
            this.lvItems = new ListView();
            this.pnlFooter = new Panel();
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(240, 24);
            // 
            // lvItems
            // 
            this.lvItems.CheckBoxes = true;
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lvItems.FullRowSelect = true;
            this.lvItems.Name = "lvItems";
            this.lvItems.View = View.Details;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(240, 45);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = Color.Gray;
            this.btnAccept.BorderColor = Color.Black;
            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.ForeColor = Color.White;
            this.btnAccept.Location = new Point(160, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = Color.White;
            this.btnAccept.Size = new Size(75, 40);
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(5, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new Size(75, 40);
            // 
            // FRecordSelectionListView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "FRecordSelectionListView";
            this.WindowState = FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static string MemberText(object item, string member)
        {
            FieldInfo field = item.GetType().GetField(member);
            // When no public field of that name exists, the object's own text is shown. A field
            // holding null gives an empty string through Convert.ToString.
            return Convert.ToString(field != null ? field.GetValue(item) : item);
        }

        /// <summary>
        /// Runs before the button sets the dialog result, so the list is ready when the dialog
        /// returns OK.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Clearing first keeps a repeated Accept from adding the same objects twice.
            listReturn.Clear();
            foreach (ListViewItem row in this.lvItems.CheckedItems)
            {
                listReturn.Add(row.Tag);
            }
        }
    }
}
