using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;

namespace SICRET_PDA
{
    /// <summary>
    /// This class contains an animator Control that use a normal bitmap
    /// to animate.
    /// </summary>
    public class SC_Animator : System.Windows.Forms.Control
    {   
        private int frameWidth;
        private int frameHeight;
        private int loopCount;
        private int frameCount;
        private int loopCounter;
        private int currentFrame;
        private System.Drawing.Graphics graphics;
        
        private System.Windows.Forms.Timer fTimer;

    /// <summary>
    /// Constructor 
    /// </summary>
        public SC_Animator()
        {
            InitializeComponent();
            
            // Graphics are taken here and taken again when StartAnimation resizes the control.
            graphics    = this.CreateGraphics();
            // timer is disabled at inicio ...
            fTimer = new System.Windows.Forms.Timer();
            fTimer.Tick += new System.EventHandler(this.timer1_Tick);                    
        }

        /// <summary>
        /// Constructor with the controls container, needs for control
        /// </summary>
        /// <param name="container"></param>
        public SC_Animator(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        
            graphics    = this.CreateGraphics();
            // timer is disabled at inicio ...
            fTimer = new System.Windows.Forms.Timer();
            fTimer.Tick += new System.EventHandler(this.timer1_Tick);                
        }
    /// <summary>
    /// Publica la propiedad para pasar el bitmap al animator control
    /// </summary>
        private System.Drawing.Bitmap bitmap;
        public System.Drawing.Bitmap Bitmap
        {
            get { return bitmap; }
            set { bitmap = value; }
        }

        //
        // Generate code for Control ...
        //
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Draw a frame to the graphics context
        /// </summary>
        /// <param name="iframe"></param>
        private void Draw(int iframe)
    {
        // Frames sit side by side in one bitmap strip; frame 3 with width 32 starts at x = 96.
        int ipos = iframe * this.frameWidth;
        Rectangle r = new Rectangle(ipos,0,this.frameWidth,this.frameHeight);
        try
        {
            // Any drawing failure stops the animation instead of raising on every timer tick.
            this.graphics.DrawImage(this.bitmap, 0, 0, r, GraphicsUnit.Pixel);
        }
        catch(Exception )
        {
                this.StopAnimation();
        }
    }
        /// <summary>
        /// Starts Animation ...
        /// </summary>
        public void StartAnimation()
    {
        // Defaults: the whole control width is one frame, a one second delay, and -1 loops
        // forever.
        StartAnimation(this.Width,1000,-1);    
    }
        /// <summary>
        /// Starts animation multiframe animation....
        /// </summary>
        /// <param name="frWidth"></param>
        /// <param name="DelayInterval"></param>
        /// <param name="LoopCount"></param>
        public void StartAnimation(int frWidth, int DelayInterval, int LoopCount)
    {
        this.frameWidth = frWidth;
        this.loopCount = LoopCount;
        this.loopCounter = 0;
            // A zero width is only logged; the division then uses 1, so each pixel column counts
            // as a frame.
            if (this.frameWidth == 0)
            {
                SICRET_PDA.Logger.GetInstance().WriteErrorLog("División por cero en SC_Animator");
            }
        // Integer division drops a partial frame at the end; width 100 with frames of 32 gives 3
        // frames.
        this.frameCount = this.bitmap.Width / (this.frameWidth == 0 ? 1 : this.frameWidth);
        this.frameHeight = this.bitmap.Height;
        // The control is resized to one frame.
        this.Size = new Size(frameWidth,frameHeight);
        this.graphics = this.CreateGraphics();
        
        this.fTimer.Interval = DelayInterval;
        this.fTimer.Enabled = true;    
    }
        /// <summary>
        /// stops animation
        /// </summary>
        public void StopAnimation()
    {
            this.fTimer.Enabled = false;
    }
        /// <summary>
        /// timer...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, System.EventArgs e)
    {
        if(this.loopCount == -1)
        {
            this.DrawFrame();
        }
        else
        {
            // loopCounter rises only when the last frame wraps to frame 0, so a finite run stops
            // on the tick after that wrap.
            if (this.loopCount == this.loopCounter)
              fTimer.Enabled = false;  
            else
              DrawFrame();      
        }
    }
        /// <summary>
        /// Draw a frame .....
        /// </summary>
    private void DrawFrame()
    {
        
            // currentFrame is not reset on a new start, so animation resumes from the frame where
            // it left off.
            if (this.currentFrame < this.frameCount - 1)
            {
                this.currentFrame++;
            }
            else
            {
                this.loopCounter++;
                this.currentFrame = 0;
            }
        this.Draw(currentFrame);
    }

        protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
                if (components != null)
                    ((System.IDisposable) components).Dispose();
        }
        base.Dispose(disposing);
    }
        private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
    }
    }
}
