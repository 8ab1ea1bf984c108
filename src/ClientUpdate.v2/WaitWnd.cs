using System.Drawing;
using System.Windows.Forms;

namespace WaitWnd
{
    public class WaitWndFun
    {
        Form waitForm;
        public void Show(Form owner)
        {
            waitForm = new Form();
            waitForm.FormBorderStyle = FormBorderStyle.None;
            waitForm.StartPosition = FormStartPosition.CenterScreen;
            waitForm.ShowInTaskbar = false;
            waitForm.ClientSize = new Size(200, 50);
            Label label = new Label();
            label.Text = "Please wait...";
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            waitForm.Controls.Add(label);
            waitForm.Show(owner);
            // Pumps pending messages so the form paints before the caller blocks this thread.
            Application.DoEvents();
        }
        public void Close()
        {
            // Only valid after Show; waitForm is null before.
            waitForm.Close();
        }
    }
}
