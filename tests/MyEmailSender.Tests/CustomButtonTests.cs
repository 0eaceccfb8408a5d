/*
 * Tests CustomButton and CustomPanel by painting them into bitmaps and comparing the colours of
 * single pixels. Render draws a control at its own size with DrawToBitmap. Body samples one body
 * point, so the idle, hover, pressed and disabled looks can be compared as single colours. Mouse
 * input goes through Private.Raise, which calls the protected On handlers directly, so no real
 * mouse or visible window is needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Xunit;

namespace MyEmailSender.Tests
{
    public class CustomButtonTests
    {
        /// <summary>
        /// Left button, one click at (5, 5), no wheel delta; the same press and release are used,
        /// so both name one button.
        /// </summary>
        static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        static Bitmap Render(Control control)
        {
            // The bitmap has the control's size, so GetPixel takes client coordinates directly.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>A point of the lower left half, under no caption, gloss or border.</summary>
        static Color Body(CustomButton button)
        {
            // For the 95 by 21 buttons used here the point is (23, 15), since 95 / 4 = 23 and 63 /
            // 4 = 15 by integer division.
            using (Bitmap bitmap = Render(button))
                return bitmap.GetPixel(button.Width / 4, button.Height * 3 / 4);
        }

        [Fact]
        public void HoverAndLeftPressChangeTheLookUntilRelease()
        {
            CustomButton button = new CustomButton { Size = new Size(95, 21) };
            Color idle = Body(button);
            Private.Raise(button, "OnMouseEnter", EventArgs.Empty);
            Color hover = Body(button);
            Assert.NotEqual(idle, hover);
            // A right press must leave the hover look, so only the left button counts as a press.
            Private.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal(hover, Body(button));
            Private.Raise(button, "OnMouseDown", Left);
            Color pressed = Body(button);
            Assert.NotEqual(idle, pressed);
            Assert.NotEqual(hover, pressed);
            // Release returns to hover, not idle, because the pointer has not left.
            Private.Raise(button, "OnMouseUp", Left);
            Assert.Equal(hover, Body(button));
        }

        [Fact]
        public void RememberPressKeepsThePressUntilPerformUnpress()
        {
            // With RememberPress the pressed look outlasts leaving, re-entering and releasing;
            // only PerformUnpress brings back idle.
            CustomButton button = new CustomButton { Size = new Size(95, 21), RememberPress = true };
            Color idle = Body(button);
            Private.Raise(button, "OnMouseDown", Left);
            Color pressed = Body(button);
            Private.Raise(button, "OnMouseLeave", EventArgs.Empty);
            Private.Raise(button, "OnMouseEnter", EventArgs.Empty);
            Private.Raise(button, "OnMouseUp", Left);
            Assert.Equal(pressed, Body(button));
            button.PerformUnpress();
            Assert.Equal(idle, Body(button));
        }

        [Fact]
        public void DisabledIgnoresTheGradientColors()
        {
            // When disabled, the red and green must not show: the disabled body equals that of a
            // disabled button with default colours.
            CustomButton red = new CustomButton { GradientColorA = Color.Red, GradientColorB = Color.Green };
            Color enabled = Body(red);
            red.Enabled = false;
            Assert.NotEqual(enabled, Body(red));
            Assert.Equal(Body(new CustomButton { Enabled = false }), Body(red));
        }

        [Fact]
        public void CaptionIsDrawnAndANewTextRepaints()
        {
            CustomButton button = new CustomButton { Size = new Size(95, 21) };
            // Reading Handle creates the window; without a handle, Invalidate raises no
            // Invalidated event and the flag could not turn true.
            IntPtr handle = button.Handle;
            bool invalidated = false;
            button.Invalidated += delegate { invalidated = true; };
            using (Bitmap blank = Render(button))
            {
                button.Text = "OK";
                Assert.True(invalidated);
                using (Bitmap caption = Render(button))
                    Assert.NotEqual(blank.GetPixel(47, 10), caption.GetPixel(47, 10));
            }
        }

        static Bitmap Caption(int width)
        {
            // White background and gradient leave only the caption's pixels non-white, so the
            // bitmaps differ only in the text.
            return Render(new CustomButton { Size = new Size(width, 21), BackColor = Color.White, GradientColorA = Color.White, GradientColorB = Color.White, Text = "OK" });
        }

        /// <summary>
        /// On a 95-wide button the caption stands half a pixel right of where a 94-wide one puts it,
        /// which the drawing rounds to a whole pixel. Integer halving left it where it was.
        /// </summary>
        [Fact]
        public void CaptionIsCentredOnHalfPixels()
        {
            // Each inner pixel of the 94-wide bitmap must equal the pixel one column to the right
            // in the 95-wide one. This keeps off the outer rows and columns.
            using (Bitmap even = Caption(94), odd = Caption(95))
                for (int x = 1; x < 92; x++)
                    for (int y = 1; y < 20; y++)
                        Assert.Equal(even.GetPixel(x, y), odd.GetPixel(x + 1, y));
        }

        [Fact]
        public void OddWidthPaintsTheLastColumn()
        {
            // With one colour at both ends every column has the same colour, so the green of the
            // last column, 94, must match column 93 at row 15.
            CustomButton button = new CustomButton { Size = new Size(95, 21), GradientColorA = Color.Red, GradientColorB = Color.Red };
            using (Bitmap bitmap = Render(button))
                Assert.Equal(bitmap.GetPixel(93, 15).G, bitmap.GetPixel(94, 15).G);
        }

        [Fact]
        public void PanelPaintsItsGradientTopToBottom()
        {
            // Red at the top and blue at the bottom; rows 2 and 97, near each end, must lean red
            // and blue.
            CustomPanel panel = new CustomPanel { Size = new Size(100, 100), GradientColorA = Color.Red, GradientColorB = Color.Blue };
            using (Bitmap bitmap = Render(panel))
            {
                Color top = bitmap.GetPixel(50, 2), bottom = bitmap.GetPixel(50, 97);
                Assert.True(top.R > top.B);
                Assert.True(bottom.B > bottom.R);
            }
        }
    }
}
