/*
 * Shows a short message in a borderless 500×150 window centred on the screen, then closes it on
 * its own. ShowFlash opens the form modally, so the caller waits until the timer's first tick
 * closes it, and the using block then disposes the form. Dispose also releases the timer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TouchPanel
{
    /// <summary>
    /// Message affiché quelques instants dans une fenêtre sans bordure
    /// </summary>
    public class MessageForm : Form
    {
        private Label labelMsg;
        private Timer timerClose;

        private MessageForm(string msg, int ms)
        {
            labelMsg = new Label();
            labelMsg.Dock = DockStyle.Fill;
            labelMsg.Font = new Font("Tahoma", 24F, FontStyle.Regular);
            labelMsg.ForeColor = Color.White;
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            labelMsg.Text = msg;

            timerClose = new Timer();
            timerClose.Interval = ms;
            timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // The interval counts from construction, a moment before ShowDialog displays the
            // window, and the tick can only fire once the dialog's message loop runs.
            timerClose.Enabled = true;

            this.BackColor = ColorConfig.backGroundForm;
            this.ClientSize = new Size(500, 150);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(labelMsg);
        }

        /// <summary>
        /// Affiche msg pendant ms millisecondes, puis ferme la fenêtre
        /// </summary>
        public static void ShowFlash(string msg, int ms)
        {
            using (MessageForm f = new MessageForm(msg, ms))
            {
                f.ShowDialog();
            }
        }

        private void timerClose_Tick(object sender, System.EventArgs e)
        {
            // Stopped first so that a later tick cannot call Close again while the form is
            // closing.
            timerClose.Enabled = false;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is released only on explicit disposal, as in the standard dispose pattern;
            // base.Dispose runs in both cases.
            if (disposing)
                timerClose.Dispose();
            base.Dispose(disposing);
        }
    }
}
