using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using pc_trainer;
using Xunit;

namespace SlickBase.Tests
{
    public class ControlTests
    {
        static Bitmap Paint(Control control)
        {
            if (control.Parent == null) new Form { BackColor = Color.Black }.Controls.Add(control);
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        static void Click(Control control)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        static bool IsBlue(Color c) => c.B > c.R + 40;

        [Fact]
        public void ProgressBarPaintsItsShare()
        {
            var bar = new ascProgressBar { Maximum = 300, Value = 50 };
            var bitmap = Paint(bar);
            Assert.Equal(17, bar.Percent);
            Assert.True(IsBlue(bitmap.GetPixel(20, 20)));
            Assert.False(IsBlue(bitmap.GetPixel(150, 20)));
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(150, 5).ToArgb());
        }

        [Fact]
        public void ProgressBarKeepsValueWithinMaximum()
        {
            var bar = new ascProgressBar { Maximum = 0 };
            Assert.Equal(1, bar.Maximum);
            bar.Maximum = 100;
            bar.Value = 80;
            bar.Maximum = 50;
            Assert.Equal(50, bar.Value);
            bar.Value = 500;
            Assert.Equal(50, bar.Value);
        }

        [Fact]
        public void CheckBoxClickTogglesAndDrawsMark()
        {
            var box = new ascCheckBox { Text = "Remember" };
            var senders = new List<object>();
            box.CheckedChanged += senders.Add;
            var off = Paint(box);
            Click(box);
            Assert.True(box.Checked);
            Assert.Equal(new object[] { box }, senders);
            var on = Paint(box);
            Assert.Contains(true, Differences(off, on));
            Click(box);
            Assert.False(box.Checked);
        }

        [Fact]
        public void SwitchClickMovesKnobAndColour()
        {
            var toggle = new ascSwitch();
            var senders = new List<object>();
            toggle.CheckedChanged += senders.Add;
            var offKnob = Paint(toggle).GetPixel(8, 8);
            Assert.True(offKnob.R > 100 && !IsBlue(offKnob));
            Click(toggle);
            Assert.True(toggle.Checked);
            Assert.Equal(new object[] { toggle }, senders);
            var onKnob = Paint(toggle).GetPixel(toggle.Width - 9, 8);
            Assert.True(onKnob.G > 100 && IsBlue(onKnob));
        }

        static IEnumerable<bool> Differences(Bitmap a, Bitmap b)
        {
            for (var x = 0; x < a.Width; x++)
                for (var y = 0; y < a.Height; y++)
                    yield return a.GetPixel(x, y) != b.GetPixel(x, y);
        }
    }
}
