using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Resources;
using MIVENIX;
using TouchPanel;

namespace TouchPanel
{
    public partial class CheckAccesResultForm : Form
    {
        private MIVENIX.CheckAccesInfos _checkAccesInfos ;


        private CheckAccesResultForm(MIVENIX.CheckAccesInfos v_checkAccesInfos )

        {
            InitializeComponent();

            _checkAccesInfos = v_checkAccesInfos ;

            
        }

        /// <summary>
        /// Shows the result modally and returns true only when the refusal was forced.
        /// </summary>
        public static bool DisplayResult(
             MIVENIX.CheckAccesInfos v_checkAccesInfos )
        {
            try
            {
                CheckAccesResultForm frm = new CheckAccesResultForm(v_checkAccesInfos );
                // Only buttonForcerRefus returns Yes. buttonClose and timerClose both give No, so
                // true means staff forced the refusal.
                bool returnvalue= (frm.ShowDialog() == DialogResult.Yes);
                frm.Dispose();
                return returnvalue;
            }
            catch
            {
                MessageBox.Show("Erreur lors de l'affichage du résultat");
                return false;
            }
        }
        /// <summary>
        /// Activated can fire more than once while the dialog is open, but the wide-screen changes
        /// are relative, so the handler unsubscribes itself and the setup runs once per dialog.
        /// </summary>
        private void CheckAccesResultForm_Activated(object sender, EventArgs e)
        {
            this.Activated -= new System.EventHandler(this.CheckAccesResultForm_Activated);
            // The designer layout is 798 px wide; anything over 1000 px gets the larger fonts and
            // photo panel.
            if (this.Width>1000)
            {
                setControlsForWideScreen();
            }
            display();
        }
        private void setControlsForWideScreen()
        {
            labelAccessMainMsg.Font=new Font(labelAccessMainMsg.Font.Name,72,labelAccessMainMsg.Font.Style);
            labelAccesMsg.Font = new Font(labelAccesMsg.Font.Name, 48, labelAccesMsg.Font.Style);
            labelNomPrenom.Font = new Font(labelNomPrenom.Font.Name, 48, labelNomPrenom.Font.Style);
            panelMsgAccess.Height = panelMsgAccess.Height + 100;
            labelAccesMsg.Height = labelAccesMsg.Height + 50;
            labelAccessMainMsg.Height = labelAccessMainMsg.Height + 50;
            labelAccesMsg.Top = labelAccesMsg.Top - 30;
            panelPhoto.Width=500;
            panelPhoto.Height = 480;
        }
        private void display()
        {
            DisplayClass displayInfo = 
                DisplayClass.DisplayCheckAccesResult(_checkAccesInfos);

            displayText(labelNomPrenom, displayInfo.nomprenom);
            displayText(labelDivision, displayInfo.division);
            displayText(labelSolde, displayInfo.solde);
            displayText(labelCredit, displayInfo.credit);
            displayText(labelBadge, displayInfo.badge);
            displayText(labelAccesMsg, displayInfo.secondMsg);
            displayText(labelAccessMainMsg, displayInfo.mainMsg);

            setForeColor(labelAccesMsg, displayInfo.msgColor);
            setForeColor(labelAccessMainMsg, displayInfo.msgColor);

            setPhoto(displayInfo.photo);

            // Without this setting the main message keeps its background and both icons stay
            // hidden, as set in the designer.
            if (MIVENIX.TouchPanelCongig.config.dupliqueurAffichage)
            {
                if (displayInfo.messageType ==
                    DisplayClass.MessageType.checkAccesResultOK)
                {
                    setBackColor(labelAccessMainMsg, Color.Gray);
                    setVisible(pictureBoxOK, true);
                }
                else if ((displayInfo.messageType ==
                    DisplayClass.MessageType.error) ||
                     (displayInfo.messageType ==
                    DisplayClass.MessageType.checkAccesResultError))
                {
                    setBackColor(labelAccessMainMsg, Color.Pink);
                    setVisible(pictureBoxNO, true);
                }
                else
                {
                    setBackColor(labelAccessMainMsg, ColorConfig.backGroundForm );
                    setVisible(pictureBoxOK, false);
                    setVisible(pictureBoxNO, false);
                }
            }

            
            // A refused or failed check stays open until a button is pressed. An authorised check
            // closes itself after timerClose.Interval, which is 1200 ms.
            if (_checkAccesInfos.codeRetour != 
                        MIVENIX.CheckAccesInfos.CodeRetourEnum.AccesAutorise)
            {
                buttonForcerRefus.Visible = true;
            }
            else
            {
                timerClose.Enabled = true;
            }
        }


      
        private delegate void SetTextDelegate(Control sender, string text);
        private delegate void SetVisibleDelegate(Control sender, bool visible);
        private delegate void SetColorDelegate(Control sender,Color v_color);

        private void displayText(Control sender, string text)
        {
            // From Activated this runs on the UI thread and applies at once. BeginInvoke only
            // queues the change when it is called from another thread.
            if (sender.InvokeRequired)
                sender.BeginInvoke(new SetTextDelegate(displayText), sender, text);
            else
                sender.Text = text;
        }
        private void setVisible(Control sender, bool visible)
        {
            if (sender.InvokeRequired)
                sender.BeginInvoke(new SetVisibleDelegate(setVisible), 
                            sender, visible);
            else
                sender.Visible = visible;
        }

        private void setForeColor(Control sender,
                    Color v_color)
        {
            if (sender.InvokeRequired)
                this.BeginInvoke(new SetColorDelegate(setForeColor), 
                        sender, v_color);
            else
                sender.ForeColor =v_color;
        }
         private void setBackColor(Control sender,
                    Color v_color)
        {
            if (sender.InvokeRequired)
                this.BeginInvoke(new SetColorDelegate(setBackColor), 
                        sender, v_color);
            else
                sender.BackColor  = v_color;
        }
        private void setPhoto(Image photo)
        {
            setPhotoSynch(photo);
            // A null photo hides the whole photo panel instead of showing an empty box.
            hidePhoto(photo == null);
        }
        private delegate void setPhotoDelegate(Image photo);
        private void setPhotoSynch(Image photo)
        {
            if (pictureBox.InvokeRequired)
                this.BeginInvoke(new setPhotoDelegate(setPhotoSynch), photo);
            else
            {
                // The form takes ownership of the photo. The previous image is disposed before the
                // new one is shown, so an image must not be passed in again after it has been
                // replaced.
                if (pictureBox.Image != null )
                {
                    pictureBox.Image.Dispose( );
                    pictureBox.Image = null;
                }
                if (photo != null )
                {
                    pictureBox.Image = photo;
                }
            }

        }
        private delegate void hidePhotoDelegate(bool val);
        private void hidePhoto(bool val)
        {
            if (panelPhoto.InvokeRequired)
                this.BeginInvoke(new hidePhotoDelegate(hidePhoto), val);
            else
                panelPhoto.Visible = !val;

        }

        private delegate void setPositionYDelegate(Control sender, int Y);
        private void setPositionY(Control sender, int Y)
        {
            if (sender.InvokeRequired)
                this.BeginInvoke(new setPositionYDelegate(setPositionY),
                     sender, Y);
            else
                sender.Top = Y;
        }


        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and No makes DisplayResult return
            // false.
            this.DialogResult = DialogResult.No;
        }
    }
}
