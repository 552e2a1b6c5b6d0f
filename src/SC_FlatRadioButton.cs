/*
 * A custom-drawn flat button that acts like a radio button among the controls of its parent. Each
 * paint draws background, optional border and centred text into one offscreen bitmap, then copies
 * that bitmap to the screen in one step. Pressing the mouse on the button calls SetChecked, which
 * checks this button and unchecks every other SC_FlatRadioButton under the same parent. Every
 * assignment to Checked repaints the button and raises CheckedChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SICRET_PDA
{
	/// <summary> 
	/// Flat button that behaves as a radio button among its siblings.
	/// </summary>	
	public class SC_FlatRadioButton : System.Windows.Forms.Control
	{
		#region Private members
		private System.Drawing.Color m_borderColor;
		private System.Drawing.Color m_checkedBorderColor;
		private System.Drawing.Color m_checkedBackColor;
		private System.Drawing.Color m_checkedForeColor;
		private bool m_border = false;
		private bool m_checked;
		/// <summary>
		/// Created on the first paint at the client size of that moment, then reused by later
		/// paints.
		/// </summary>
		private System.Drawing.Bitmap m_bmpOffscreen;
		#endregion 
		private System.ComponentModel.IContainer components = null;

		#region Events & DELEGATES

		/// <summary>
		/// Delegate to be used for handling the CheckedChange event
		/// </summary>
		public delegate void CheckedChangedEventHandler( object sender, CheckedChangedEventArgs e);	
		/// <summary>
		/// Occurs when the Checked value of the control changed
		/// </summary>
		public event CheckedChangedEventHandler CheckedChanged;

		/// <summary>
		/// This function is responsible for firing the event.
		/// </summary>
		protected virtual void OnCheckedChanged( CheckedChangedEventArgs e)
		{
			// A delegate with no subscribers is null, so invoking it without this check would
			// throw.
			if( CheckedChanged != null)			
				CheckedChanged( this, e);									
		}
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>		
		public SC_FlatRadioButton() 
		{
			m_checked = false;
			// Set the size
			base.Size = new System.Drawing.Size( 21,21);			
			this.InitializeComponent();
		}
		public SC_FlatRadioButton( IContainer container)
		{
			// Adding the control to the container lets the container dispose it along with its
			// other components.
			container.Add(this);
			
			m_checked = false;
			// Set the size
			base.Size = new System.Drawing.Size( 21,21);			
			this.InitializeComponent();

		}

		public Color BorderColor
		{
			get{ return m_borderColor;}
			set{ m_borderColor = value;}
		}
		public Color CheckedBorderColor
		{
			get{ return m_checkedBorderColor;}
			set{ m_checkedBorderColor = value;}
		}
		public Color CheckedForeColor
		{
			get{ return m_checkedForeColor;}
			set{ m_checkedForeColor = value;}
		}
		public Color CheckedBackColor
		{
			get{ return m_checkedBackColor;}
			set{ m_checkedBackColor = value;}
		}
		public bool Border
		{
			get{ return m_border;}
			set{ m_border = value;}
		}
		public bool Checked
		{
			get{ return m_checked;}
			set
			{				
				m_checked = value;
				// Invalidate schedules OnPaint so the checked or unchecked colours appear. The
				// event below fires even when the value did not change.
				Invalidate();
				
				// Fire the event
				OnCheckedChanged( new CheckedChangedEventArgs(value));
			}
		}

		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e)
		{						
			if( m_bmpOffscreen == null) 
			{
				// Create the offscreen bitmap
				m_bmpOffscreen = new Bitmap( ClientSize.Width, ClientSize.Height);
			}
			
			Graphics offscreen = Graphics.FromImage( m_bmpOffscreen);									
			offscreen.Clear( BackColor);											
			
			// Draw the background									
			Brush brush = new SolidBrush( Checked ? CheckedBackColor : BackColor);
			offscreen.FillRectangle( brush, ClientRectangle);			
			
			brush.Dispose();
			// Draw the border
			if( m_border) 
			{
				Rectangle rect = ClientRectangle;
				// DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the
				// border inside the client area. For a 21x21 client, the 20x20 rectangle spans
				// pixels 0 to 20.
				rect.Width -= 1;
				rect.Height -= 1;
				Pen pen = new Pen( Checked ? CheckedBorderColor : BorderColor);
				offscreen.DrawRectangle( pen, rect);
				pen.Dispose();
			}						
				
			// Draw the button text				
			if( Text.Length > 0) 
			{
				Brush frgBrush = new SolidBrush( Checked ? CheckedForeColor : ForeColor);
	
				SizeF szf = offscreen.MeasureString( Text, Font);
				// The cast truncates the difference before the integer division. With Width 21 and
				// a text width of 9.5, (21-9.5)=11.5 becomes 11, and 11/2 gives x=5.
				Point pt = new Point( (int) (Width - szf.Width) / 2, (int) (Height - szf.Height) / 2);
				
				offscreen.DrawString( Text, Font, frgBrush, pt.X, pt.Y);
				frgBrush.Dispose();
			}			
									
			// Copy the offscreen bitmap on the screen
			e.Graphics.DrawImage( m_bmpOffscreen, 0, 0);
			offscreen.Dispose();
			// Call the OnPaint function of the base class
			base.OnPaint (e);
		}

		/// <summary>
		/// Copies the image into a new bitmap and returns its top-left pixel colour.
		/// </summary>
		private Color BackgroundImageColor( Image image)
		{	
			Bitmap bmp = new Bitmap(image);
			return bmp.GetPixel( 0, 0);
		}
		
		/// <summary>
		/// Any press checks this button; clicking an already checked button does not uncheck it.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			SetChecked();
		}		

		public void SetChecked()
		{
			Checked = true;
			
			// Parent must be set. Each sibling button is set to false, so each one raises its own
			// CheckedChanged event, even if it was already unchecked.
			foreach( System.Windows.Forms.Control control in Parent.Controls)
			{							
				if( control is SC_FlatRadioButton)
				{
					SC_FlatRadioButton button =  (SC_FlatRadioButton ) control;
					
					if( !button.Equals( this))					
						button.Checked = false;
				}
			}

		}
		#region Component Designer generated code
		
		protected override void Dispose( bool disposing )
		{			
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			
			base.Dispose( disposing );
		}
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();			

		}
		#endregion
	}
}
