/*
 * Draws a button whose face is painted entirely by its own OnPaint: a two-half diagonal gradient
 * with a glossy top band and a thin border, then an overlay for the current mouse state, then a
 * shadowed, centered caption. The mouse handlers update MouseStateCurrent and call Invalidate, and
 * OnPaint reads that state to choose the overlay and the text offset. When RememberPress is set, a
 * left press stays pressed through later enter, leave and release events until PerformUnpress
 * clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Controls
{
	[Serializable()]
    public class CustomButton : Button
	{
        private System.ComponentModel.Container components = null;

		public CustomButton()
		{
			InitializeMe();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default look; a new button is 168 by 40 before any caller resizes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = SystemColors.Control;
            this.Name = "CustomButton";
            this.Size = new Size(168, 40);
        }

		/// <summary>
		/// Order matters: defaults are applied first, then SetStyle with UserPaint and
		/// AllPaintingInWmPaint hands all painting to OnPaint, with double buffering so the layered
		/// fills do not flicker.
		/// </summary>
		private void InitializeMe()
		{
			InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			SetCursor();
            AddHandlers();
		}

        private void AddHandlers()
        {
            this.MouseLeave += new EventHandler(CustomButton_MouseLeave);
            this.MouseEnter += new EventHandler(CustomButton_MouseEnter);
            this.MouseDown += new MouseEventHandler(CustomButton_MouseDown);
            this.MouseUp += new MouseEventHandler(CustomButton_MouseUp);
        }

        private void CustomButton_MouseLeave(object sender, EventArgs e)
        {
            // With RememberPress on, a pressed button keeps its pressed state when the pointer
            // leaves; otherwise leaving always drops back to the plain state.
            if (!RememberPress || MouseStateCurrent != MouseState.MousePressed)
            {
                MouseStateCurrent = MouseState.MouseElsewhere;
                Invalidate();
            }
        }

        private void CustomButton_MouseEnter(object sender, EventArgs e)
        {
            if (!RememberPress || MouseStateCurrent != MouseState.MousePressed)
            {
                MouseStateCurrent = MouseState.MouseOver;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the left button sets the pressed state; right or middle clicks leave the current
        /// state and overlay unchanged.
        /// </summary>
        private void CustomButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MouseStateCurrent = MouseState.MousePressed;
                Invalidate();
            }
        }

        private void CustomButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Under RememberPress a pressed state survives the release, so in this class only
            // PerformUnpress can clear it.
            if (!RememberPress || MouseStateCurrent != MouseState.MousePressed)
            {
                // The release point decides the new state, so releasing outside the bounds shows
                // the plain face instead of the hover overlay.
                MouseStateCurrent = ClientRectangle.Contains(e.Location) ? MouseState.MouseOver : MouseState.MouseElsewhere;
                Invalidate();
            }
        }
		
		#region Drawing
		
		/// <summary>
		/// The left half is drawn at alpha 235 and the right at 255 with mirrored diagonal
		/// directions, so the two halves meet as a crease. On odd widths the right half takes the
		/// extra column. For example, width 95 gives a left half of 47 and a right half of 48
		/// starting at 47, which reaches column 94.
		/// </summary>
		public void Draw(Graphics buff)
		{
			// The right half is filled first; each brush is built on the same rectangle it fills,
			// so every gradient runs corner to corner within its own half.
			using (Brush brush = new LinearGradientBrush(new Rectangle(ClientSize.Width/2,0,ClientSize.Width-ClientSize.Width/2,ClientSize.Height),Color.FromArgb(255,GradientColorA),Color.FromArgb(255,GradientColorB),LinearGradientMode.BackwardDiagonal)) buff.FillRectangle(brush,ClientSize.Width/2,0,ClientSize.Width-ClientSize.Width/2,ClientSize.Height);
			using (Brush brush = new LinearGradientBrush(new Rectangle(0,0,ClientSize.Width/2,ClientSize.Height),Color.FromArgb(235,GradientColorA),Color.FromArgb(235,GradientColorB),LinearGradientMode.ForwardDiagonal)) buff.FillRectangle(brush,0,0,ClientSize.Width/2,ClientSize.Height);

			// A white band over the top half fades from nearly opaque to faint, and it lies over
			// both halves to give the gloss.
			using (Brush brush = new LinearGradientBrush(new Rectangle(0,0,ClientSize.Width,ClientSize.Height/2),Color.FromArgb(250,Color.White),Color.FromArgb(70,Color.White),LinearGradientMode.Vertical)) buff.FillRectangle(brush,0,0,ClientSize.Width,ClientSize.Height/2);

			// The border is drawn one pixel short in each direction because DrawRectangle covers
			// width plus one pixels, so the right and bottom edges stay inside the client area.
			using (Pen pen = new Pen(Color.FromArgb(100,Color.DarkBlue))) buff.DrawRectangle(pen,0,0,ClientSize.Width-1,ClientSize.Height-1);
		}

		
		/// <summary>
		/// Same layout as Draw but with fixed gray colors, so GradientColorA and GradientColorB
		/// have no effect while the button is disabled.
		/// </summary>
		public void DrawDisabled(Graphics buff)
		{
            using (Brush brush = new LinearGradientBrush(new Rectangle(ClientSize.Width / 2, 0, ClientSize.Width - ClientSize.Width / 2, ClientSize.Height), Color.FromArgb(255, Color.LightGray), Color.FromArgb(255, Color.Gray), LinearGradientMode.BackwardDiagonal)) buff.FillRectangle(brush, ClientSize.Width / 2, 0, ClientSize.Width - ClientSize.Width / 2, ClientSize.Height);
            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, ClientSize.Width / 2, ClientSize.Height), Color.FromArgb(235, Color.LightGray), Color.FromArgb(235, Color.Gray), LinearGradientMode.ForwardDiagonal)) buff.FillRectangle(brush, 0, 0, ClientSize.Width / 2, ClientSize.Height);

            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, ClientSize.Width, ClientSize.Height / 2), Color.FromArgb(250, Color.White), Color.FromArgb(70, Color.White), LinearGradientMode.Vertical)) buff.FillRectangle(brush, 0, 0, ClientSize.Width, ClientSize.Height / 2);

            using (Pen pen = new Pen(Color.FromArgb(100, Color.DarkBlue))) buff.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

        }
		
		public void DrawHighlighted(Graphics buff)
		{
            // A faint white wash over the whole face, painted after the base fill so hovering only
            // lightens it.
            using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.White))) buff.FillRectangle(brush, 0, 0, ClientSize.Width, ClientSize.Height);
		}
		
		public void DrawClicked(Graphics buff)
		{
            // The start color has alpha 0, so each half fades from clear at one corner to a
            // semi-opaque Linen tint at the other, using the same mirrored diagonals as Draw.
            using (Brush brush = new LinearGradientBrush(new Rectangle(ClientSize.Width / 2, 0, ClientSize.Width - ClientSize.Width / 2, ClientSize.Height), Color.FromArgb(0, 180, 255, 255), Color.FromArgb(150, Color.Linen), LinearGradientMode.BackwardDiagonal)) buff.FillRectangle(brush, ClientSize.Width / 2, 0, ClientSize.Width - ClientSize.Width / 2, ClientSize.Height);
            using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, ClientSize.Width / 2, ClientSize.Height), Color.FromArgb(0, 180, 255, 255), Color.FromArgb(150, Color.Linen), LinearGradientMode.ForwardDiagonal)) buff.FillRectangle(brush, 0, 0, ClientSize.Width / 2, ClientSize.Height);

		}
		
		#region Draw properites
		
		private string _text = "";
		/// <summary>
		/// The caption is kept in _text and painted by OnPaint; setting it always repaints, even
		/// when the value is unchanged.
		/// </summary>
		[Category("Misc"), Browsable(true),Description("Text"),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
		{
			get {return _text;}
			set 
			{
				_text = value;
				Invalidate();
			}
		}
		
		private Color _gradien_color_a =Color.DarkGray;
		[Category("Misc"), Browsable(true),Description("Gradient Color A")]
		public Color GradientColorA
		{
			get {return _gradien_color_a;}
			set
			{
				// Repaints only on a real change, so setting the same color again costs nothing.
				if (value != _gradien_color_a)
				{
					_gradien_color_a = value;
					Invalidate();
				}
			}
		}
		
		private Color _gradien_color_b = Color.LightSkyBlue;
		[Category("Misc"), Browsable(true),Description("Gradient Color B")]
		public Color GradientColorB
		{
			get {return _gradien_color_b;}
			set
			{
				if (value != _gradien_color_b)
				{
					_gradien_color_b = value;
					Invalidate();
				}
			}
		}
		
  
		#endregion
		
		private void SetCursor()
		{
			Cursor = Cursors.Hand;
		}
			
		#endregion
		
        /// <summary>
        /// Remember mouse press
        /// </summary>
        bool _remember_press = false;
        [Category("Misc"),Browsable (true),Description("Remember Mouse Press")]
        public bool RememberPress
        {
            get
            {
                return _remember_press;

            }
            set
            {
                _remember_press = value;
            }
        }

        /// <summary>
        /// Current mouse state
        /// </summary>
        MouseState MouseStateCurrent;

        /// <summary>
        /// Force unpress
        /// </summary>
        public void PerformUnpress()
        {
            MouseStateCurrent = MouseState.MouseElsewhere;
            Invalidate();
        }

		#region Events
		bool Invalidating = false;
		/// <summary>
		/// Paints in layers: base face by Enabled, then the mouse-state overlay, then the caption;
		/// overlays use translucent colors, so this order matters.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(!Invalidating)
			{
				Invalidating = true;
				
				
				if (this.Enabled)
					Draw(e.Graphics);
                else
                    DrawDisabled(e.Graphics);

                 switch (MouseStateCurrent)
                 {
                    case MouseState.MouseOver: DrawHighlighted(e.Graphics); break;
                    case MouseState.MousePressed: DrawClicked(e.Graphics); break;
                    case MouseState.MouseElsewhere:  break;


                 }

				
				Point offset = new Point(0, 0);
                // Pressed text moves one pixel up and left, which with the darker overlay gives a
                // pushed-in look.
                if (MouseStateCurrent == MouseState.MousePressed)
					offset.Offset(-1,-1);
				
				float y = Height/2f;
				float x = Width/2f;
				
				StringFormat sf = new StringFormat();
				sf.Trimming = StringTrimming.EllipsisWord;
				
				// Measures within the whole control size using the same ellipsis trimming as the
				// draw calls, so the centering matches what is drawn.
				SizeF ctrlsize = e.Graphics.MeasureString(_text,Font,Size,sf);
				
				RectangleF recf = new RectangleF();
				// Centers the measured text; for a 168 by 40 button and text measuring 60 by 15,
				// the origin is 84 minus 30 = 54 and 20 minus 7.5 = 12.5.
				recf.Location = new PointF(offset.X + x - ctrlsize.Width/2 , offset.Y + y-ctrlsize.Height/2);
				// The layout box runs from that origin to the right edge, 168 minus 54 = 114 wide
				// in the example, so longer text is trimmed with an ellipsis.
				recf.Width = Width  - recf.Left; recf.Height = Height;
				
				// A faint white copy one pixel down and right is drawn first, so the real caption
				// lands on top of it as a soft shadow.
				using (Brush brush = new SolidBrush(Color.FromArgb(50,Color.White))) e.Graphics.DrawString(_text,Font,brush,new RectangleF(new PointF(recf.Location.X + 1,recf.Location.Y + 1),recf.Size),sf);
				using (Brush brush = new SolidBrush(ForeColor)) e.Graphics.DrawString(_text,Font,brush,recf,sf);
				sf.Dispose();
			}

			Invalidating = false;
		}
		#endregion

	}
}
