/*
 * Implements an owner-drawn button that paints an image and optional text into a cached offscreen
 * bitmap and then copies that bitmap to the screen. Mouse down and up toggle a pushed flag and
 * invalidate the control, so the next paint uses the pressed background, the optional one-pixel
 * shift and the optional border. On its first successful paint the button hooks the KeyDown event
 * of its top-level form, so Enter, Escape or a configured key combination can click it. A click
 * copies the button's DialogResult to that form, and Dispose unhooks the handler.
 */
namespace SICRET_PDA
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Xml.Serialization;

    /// <summary>
    /// Appearance properties are plain fields read on each paint, so changing one shows only after
    /// the control is next invalidated.
    /// </summary>
    public class SC_ImageButton : System.Windows.Forms.Control
    {
        private Image image;
        private Image imageDisabled;
        private Color borderColor;
        private Color pressedBackColor;
        private bool makeTransparent;
        private bool highBorder;
        private bool pressedAnimation;
        private bool pressedBorder;
        /// <summary>
        /// True between mouse down and mouse up; it picks the pressed background, offset and border
        /// in OnPaint.
        /// </summary>
        private bool m_pushed;
        /// <summary>
        /// Created at the client size on the first paint and reused by every later paint, because
        /// it is only built while null.
        /// </summary>
        private Bitmap m_bmpOffscreen = null;
        private DialogResult m_dialogResult;
        /// <summary>
        /// Keys.None means the key that clicks the button is chosen from DialogResult: Enter for OK
        /// or Yes, and Escape for Cancel, Abort or No.
        /// </summary>
        private Keys m_triggeringKey;
        /// <summary>
        /// The top-level form, found lazily on paint; it receives the DialogResult and supplies
        /// KeyDown events.
        /// </summary>
        private Form m_parentForm;
        /// <summary>
        /// Set by a KeyDown that has Control held and cleared by one that does not, so a later key
        /// can be matched as a Control combination.
        /// </summary>
        private bool m_ctrlDown;

        /// <summary> 
        /// Required designer variable. 
        /// </summary> 
        private System.ComponentModel.IContainer components = null;
        public SC_ImageButton()
        {
            m_ctrlDown = false;
            m_pushed = false;
            m_triggeringKey = Keys.None;
            this.Size = new Size(21, 21);
            InitializeComponent();
        }
        /// <summary>
        /// Adding the button to the container lets the container dispose it along with its other
        /// components.
        /// </summary>
        public SC_ImageButton(IContainer container)
        {
            container.Add(this);
            m_pushed = false;
            m_triggeringKey = Keys.None;
            this.Size = new Size(21, 21);
            InitializeComponent();
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public Image Disabled_Image
        {
            get { return imageDisabled; }
            set { imageDisabled = value; }
        }

        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
            set { m_dialogResult = value; }
        }


        public Keys TriggeringKey
        {
            get { return m_triggeringKey; }
            set { m_triggeringKey = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color PressedBackColor
        {
            get { return pressedBackColor; }
            set { pressedBackColor = value; }
        }

        public bool MakeTransparent
        {
            get { return makeTransparent; }
            set { makeTransparent = value; }
        }

        public bool PressedAnimation
        {
            get { return pressedAnimation; }
            set { pressedAnimation = value; }
        }

        public bool PressedBorder
        {
            get { return pressedBorder; }
            set { pressedBorder = value; }
        }

        /// <summary>
        /// Returns null when disabled and no disabled image is set; OnPaint then draws text only.
        /// </summary>
        private Image CurrentImage
        {
            get
            {
                if (this.Enabled)
                    return image;
                else
                    return imageDisabled;
            }
        }

        public bool HighBorder
        {
            get { return highBorder; }
            set { highBorder = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = null;
            try
            {
                int deflate = 5;
                Image curImage = CurrentImage;
                int imageWidthSqr = 0;
                int imageTop = 0;
                if (curImage != null)
                {
                    // Image width scaled to the control height at the same aspect ratio, using
                    // integer division; a 32x16 image in a 24-pixel-high control gives 32*24/16 =
                    // 48.
                    imageWidthSqr = (curImage.Width * this.Height / curImage.Height);
                }
                int textEndPosition = 0;


                // Text counts as laid out beside an image only when there is an image; text on its
                // own is centred instead.
                bool hasText = curImage != null && Text.Length > 0;
                if (m_bmpOffscreen == null)
                {
                    m_bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                }
                g = Graphics.FromImage(m_bmpOffscreen);
                g.Clear(BackColor);

                Brush b;
                if (!m_pushed)
                    b = new SolidBrush(BackColor);
                else
                    b = new SolidBrush(pressedBackColor);
                g.FillRectangle(b, this.ClientRectangle);

                int imageLeft;
                int imageTop2;
                int imageWidth;
                if (curImage != null)
                {
                    // Centres the image vertically; this goes negative when the image is taller
                    // than the control.
                    imageTop = (this.Height - curImage.Height) / 2;
                    imageTop2 = 0;

                    // With text the image sits 5 pixels from the left; without text it is centred
                    // horizontally.
                    if (hasText)
                    {
                        imageLeft = deflate;
                        imageWidth = deflate; // Big deflate to the left
                    }
                    else
                    {
                        imageLeft = (this.Width - curImage.Width) / 2;
                        imageWidth = 0; // No deflate at all
                    }


                    Rectangle normalRect;
                    Rectangle bigRect;
                    // normalRect draws the image at its natural size, while bigRect stretches it
                    // to the full control height at the scaled width; pressed animation shifts
                    // both rectangles by one pixel right and down.
                    if (!m_pushed)
                    {
                        normalRect = new Rectangle(imageLeft, imageTop, curImage.Width, curImage.Height);
                        bigRect = new Rectangle(imageWidth, imageTop2, imageWidthSqr, this.Height);
                    }
                    else
                    {
                        if (pressedAnimation)
                        {
                            normalRect = new Rectangle(imageLeft + 1, imageTop + 1, curImage.Width, curImage.Height);
                            bigRect = new Rectangle(imageWidth + 1, imageTop2 + 1, imageWidthSqr, this.Height);
                        }
                        else
                        {
                            normalRect = new Rectangle(imageLeft, imageTop, curImage.Width, curImage.Height);
                            bigRect = new Rectangle(imageWidth, imageTop2, imageWidthSqr, this.Height);
                        }
                    }


                    ImageAttributes atb = new ImageAttributes();
                    // The pixel at (1, 1) becomes a colour key, so every pixel of that exact
                    // colour is left undrawn.
                    if (makeTransparent)
                    {
                        Color c = this.BackgroundImageColor(curImage);
                        atb.SetColorKey(c, c);
                    }


                    // Removing before adding keeps the border handler attached at most once,
                    // however often this runs; base.OnPaint at the end raises Paint, so the frame
                    // is drawn over the copied bitmap.
                    if (highBorder)
                    {
                        Paint -= new PaintEventHandler(SC_ImageButton_Paint);
                        Paint += new PaintEventHandler(SC_ImageButton_Paint);
                    }
                    else
                    {
                        Paint -= new PaintEventHandler(SC_ImageButton_Paint);
                    }


                    if (!hasText)
                    {
                        // An image smaller than the control in either dimension keeps its natural
                        // size; otherwise it is stretched into bigRect.
                        if (curImage.Height < this.Height || curImage.Width < this.Width)
                        {
                            g.DrawImage(curImage, normalRect,
                                        0, 0, curImage.Width, curImage.Height,
                                        GraphicsUnit.Pixel, atb);
                            textEndPosition = normalRect.Width;
                        }
                        else
                        {
                            g.DrawImage(curImage, bigRect,
                                        0, 0, curImage.Width, curImage.Height,
                                        GraphicsUnit.Pixel, atb);
                            textEndPosition = bigRect.Width;
                        }
                    }
                    else
                    {

                        // With text the image position depends on the PDA model: SECOND_MODEL uses
                        // x = imageTop - 10 and y = imageTop, any other model places it at (5, 8).
                        if (Config.pdaModel == PDAModels.SECOND_MODEL)
                        {
                            Rectangle bigRect2 = new Rectangle(imageTop - deflate * 2, imageTop, curImage.Width, curImage.Height);
                            g.DrawImage(curImage, bigRect2,
                                        0, 0, curImage.Width, curImage.Height,
                                        GraphicsUnit.Pixel, atb);
                            textEndPosition = bigRect2.Width;
                        }
                        else
                        {
                            Rectangle bigRect2 = new Rectangle(deflate, deflate + 3, curImage.Width, curImage.Height);
                            g.DrawImage(curImage, bigRect2,
                                        0, 0, curImage.Width + deflate, curImage.Height,
                                        GraphicsUnit.Pixel, atb);
                            textEndPosition = bigRect2.Width;
                        }
                    }
                }

                if (m_pushed && pressedBorder)
                {
                    Rectangle rect2 = this.ClientRectangle;
                    // Shrinking by one pixel keeps the right and bottom edges of the outline
                    // inside the bitmap.
                    rect2.Width -= 1;
                    rect2.Height -= 1;
                    g.DrawRectangle(new Pen(borderColor), rect2);
                }

                if (Text.Length > 0)
                {
                    Brush fBrush = new SolidBrush(ForeColor);
                    SizeF size = g.MeasureString(Text, this.Font);
                    // Text starts centred; a 40x12 string in an 80x24 control is drawn at (20, 6).
                    Point pos = new Point((int)(this.Width - size.Width) / 2, (int)(this.Height - size.Height) / 2);



                    // Beside an image the text X moves to just right of the image; for models
                    // other than SECOND_MODEL a 16-pixel-wide image puts it at 17.
                    if (hasText)
                    {
                        if (Config.pdaModel == PDAModels.SECOND_MODEL)
                        {
                            pos.X = imageTop - deflate * 2 + (curImage.Width + deflate);
                        }
                        else
                        {
                            pos.X = curImage.Width + 1;
                        }
                    }

                    g.DrawString(Text, this.Font, fBrush, pos.X, pos.Y);
                }

                // Subscribing after drawing means the form is looked up again on every paint until
                // a top-level form exists.
                e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
                SubscribeToParentEvents();
            }
            catch (Exception ee)
            {
                Logger.GetInstance().WriteErrorLog(
                    "Error in SC_ImageButton -> OnPaint: " + ee.Message);
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Copies the image into a Bitmap to read one pixel; an image under 2x2 pixels throws,
        /// which OnPaint catches and logs.
        /// </summary>
        private Color BackgroundImageColor(System.Drawing.Image image)
        {
            //get the background color of the image
            using (Bitmap destImage = new Bitmap(image))
                return destImage.GetPixel(1, 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_pushed = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_pushed = false;
            this.Invalidate();
        }

        /// <summary>
        /// base.OnClick raises Click first; the form's DialogResult is set only once a form has
        /// been found on a paint.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_parentForm != null)
            {
                m_parentForm.DialogResult = m_dialogResult;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Subscribe to our parent form events. Events we need: KeyDown
        /// </summary>
        private void SubscribeToParentEvents()
        {
            if (m_parentForm == null)
            {
                // TopLevelControl is null while the button is not yet on a form, which leaves the
                // field null for the next attempt.
                m_parentForm = (Form)this.TopLevelControl;
                if (m_parentForm != null)
                {
                    m_parentForm.KeyDown += new KeyEventHandler(
                       m_parentForm_KeyDown);
                }
            }
        }

        /// <summary>
        /// Runs for every key pressed on the form, so each button on that form decides on its own
        /// whether the key is meant for it.
        /// </summary>
        private void m_parentForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Focus moves here only when the configured combination includes Control.
                if (e.Control)
                {
                    if (HasKeyFlag(m_triggeringKey, Keys.Control))
                    {
                        this.Focus();
                    }
                    m_ctrlDown = true;
                }
                bool triggerClick = false;
                // Hidden or disabled buttons never react to keys, though the Control flag is still
                // tracked.
                if (this.Visible && this.Enabled)
                {
                    if (m_triggeringKey == Keys.None)
                    {
                        switch (m_dialogResult)
                        {
                            case DialogResult.OK:
                            case DialogResult.Yes:
                                // Enter only matches with no modifiers held, because KeyData
                                // includes the modifier bits.
                                if (e.KeyData == Keys.Enter)
                                {

                                    Boolean OkToAccept = false;
                                    // Only the form's direct children are checked; a focused
                                    // ComboBox keeps Enter so it can close its list without
                                    // accepting the form.
                                    foreach (System.Windows.Forms.Control childControl in m_parentForm.Controls)
                                    {
                                        if (childControl.Focused)
                                        {
                                            OkToAccept = childControl is ComboBox;
                                            break;
                                        }
                                    }
                                    if (!OkToAccept)
                                    {
                                        triggerClick = true;
                                    }

                                }
                                break;
                            case DialogResult.Cancel:
                            case DialogResult.Abort:
                            case DialogResult.No:
                                if (e.KeyData == Keys.Escape)
                                {
                                    triggerClick = true;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Adds Control when it was seen earlier, so with TriggeringKey set to
                        // Control|S a press of S after Control yields S|Control and matches.
                        Keys keyComb = e.KeyData;
                        if (m_ctrlDown)
                            keyComb |= Keys.Control;
                        if (keyComb == m_triggeringKey)
                        {
                            triggerClick = true;
                        }
                    }
                }
                if (triggerClick)
                {
                    // Focusing first moves focus off any edited control before the click sets the
                    // form's DialogResult.
                    this.Focus();
                    OnClick(null);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            // Cleared after the comparison, so the key event that releases Control's effect is
            // still matched as a combination.
            if (!e.Control)
            {
                m_ctrlDown = false;
            }
        }

        /// <summary>
        /// True when every bit of needle is set in hayStack; Control|S contains Control, but
        /// Control alone does not contain Control|S.
        /// </summary>
        protected bool HasKeyFlag(Keys hayStack, Keys needle)
        {
            return (hayStack & needle) == needle;

        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Refresh repaints at once, so the disabled or enabled image appears as soon as the
            // state changes.
            Refresh();
            base.OnEnabledChanged(e);
        }

        private void SC_ImageButton_Paint(object sender, PaintEventArgs e)
        {
            Rectangle componentRect = this.ClientRectangle;
            // The 8-pixel pen is centred on the client edge, so only about half of the frame falls
            // inside the control.
            e.Graphics.DrawRectangle(new Pen(Color.Black, 8f), componentRect);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching stops the form from calling into this disposed button; a new delegate for
            // the same method and target removes the earlier one.
            if (m_parentForm != null)
            {
                m_parentForm.KeyDown -= new KeyEventHandler(
                   m_parentForm_KeyDown);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only brackets an empty layout pass for the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // SC_ImageButton
            //
            this.ResumeLayout(false);

        }
    }
}
