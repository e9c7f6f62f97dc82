using System;
using System.Drawing;
using System.Windows.Forms;

namespace pc_trainer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var form = new Form { Text = "Slick controls", BackColor = Color.FromArgb(25, 25, 25), ClientSize = new Size(240, 120) };
            var bar = new ascProgressBar { Location = new Point(10, 10), Value = 60 };
            var box = new ascCheckBox { Location = new Point(10, 60), Text = "Remember me" };
            var toggle = new ascSwitch { Location = new Point(10, 90) };
            box.CheckedChanged += sender => form.Text = "Check box: " + box.Checked;
            toggle.CheckedChanged += sender => form.Text = "Switch: " + toggle.Checked;
            form.Controls.AddRange(new Control[] { bar, box, toggle });
            Application.Run(form);
        }
    }
}
