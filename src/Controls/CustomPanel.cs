using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Controls
{
	/// <summary>
	/// Panel that paints its whole client area as a vertical gradient from GradientColorA at the
	/// top to GradientColorB at the bottom, so transparent labels and check boxes stand on it.
	/// </summary>
	public class CustomPanel : Panel
	{
		public CustomPanel()
		{
			// The same styles as CustomButton: all painting in OnPaint, double buffered.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (Brush brush = new LinearGradientBrush(ClientRectangle,GradientColorA,GradientColorB,LinearGradientMode.Vertical)) e.Graphics.FillRectangle(brush,ClientRectangle);
			base.OnPaint(e);
		}

		private Color _gradien_color_a = Color.LightBlue;
		[Category("Misc"), Browsable(true),Description("Gradient Color A")]
		public Color GradientColorA
		{
			get {return _gradien_color_a;}
			set
			{
				_gradien_color_a = value;
				Invalidate();
			}
		}

		private Color _gradien_color_b = Color.Azure;
		[Category("Misc"), Browsable(true),Description("Gradient Color B")]
		public Color GradientColorB
		{
			get {return _gradien_color_b;}
			set
			{
				_gradien_color_b = value;
				Invalidate();
			}
		}
	}
}
