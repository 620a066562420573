namespace TouchPanel 
{
    public class ConfirmBadgeForm : System.Windows.Forms.Form
    {
        protected string[] _badgesControl;

        System.Threading.Timer timerCheckNewBadge;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                timerCheckNewBadge.Dispose();
            base.Dispose(disposing);
        }

        #region Comportement

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Label labelbadge;
        private System.Windows.Forms.Panel panelButtonsNumBadge;
        private System.Windows.Forms.Button buttonClearBadge;
        #endregion
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.Button button_2;
        private System.Windows.Forms.Button button_4;
        private System.Windows.Forms.Button button_5;
        private System.Windows.Forms.Button button_6;
        private System.Windows.Forms.Button button_8;
        private System.Windows.Forms.Button button_9;
        private System.Windows.Forms.Button button_7;
        private System.Windows.Forms.Button button_3;
        private System.Windows.Forms.Button button_0;
        private System.Windows.Forms.Button buttonValider;
        private System.Windows.Forms.Label labelNum;

        private void InitializeComponent()
		{
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            this.labelbadge = new System.Windows.Forms.Label();
            this.panelButtonsNumBadge = new System.Windows.Forms.Panel();
            this.buttonClearBadge = new System.Windows.Forms.Button();
            this.button_1 = new System.Windows.Forms.Button();
            this.button_2 = new System.Windows.Forms.Button();
            this.button_4 = new System.Windows.Forms.Button();
            this.button_5 = new System.Windows.Forms.Button();
            this.button_6 = new System.Windows.Forms.Button();
            this.button_8 = new System.Windows.Forms.Button();
            this.button_9 = new System.Windows.Forms.Button();
            this.button_7 = new System.Windows.Forms.Button();
            this.button_3 = new System.Windows.Forms.Button();
            this.button_0 = new System.Windows.Forms.Button();
            this.buttonValider = new System.Windows.Forms.Button();
            this.labelNum = new System.Windows.Forms.Label();
            this.panelButtonsNumBadge.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackColor = System.Drawing.Color.Gray;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.buttonCancel.Location = new System.Drawing.Point(235, 367);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(160, 76);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.TabStop = false;
            this.buttonCancel.Text = "Annuler";
            //
            // labelMsg
            //
            this.labelMsg.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.labelMsg.ForeColor = System.Drawing.Color.LightGray;
            this.labelMsg.Location = new System.Drawing.Point(0, 16);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(792, 54);
            this.labelMsg.Text = "Passer le badge de contrôle ou taper le mot de passe";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // labelbadge
            //
            this.labelbadge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelbadge.Location = new System.Drawing.Point(14, 423);
            this.labelbadge.Name = "labelbadge";
            this.labelbadge.Size = new System.Drawing.Size(13, 20);
            this.labelbadge.Text = "..";
            //
            // panelButtonsNumBadge
            //
            this.panelButtonsNumBadge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelButtonsNumBadge.BackColor = System.Drawing.Color.White;
            this.panelButtonsNumBadge.Controls.Add(this.buttonClearBadge);
            this.panelButtonsNumBadge.Controls.Add(this.button_1);
            this.panelButtonsNumBadge.Controls.Add(this.button_2);
            this.panelButtonsNumBadge.Controls.Add(this.button_4);
            this.panelButtonsNumBadge.Controls.Add(this.button_5);
            this.panelButtonsNumBadge.Controls.Add(this.button_6);
            this.panelButtonsNumBadge.Controls.Add(this.button_8);
            this.panelButtonsNumBadge.Controls.Add(this.button_9);
            this.panelButtonsNumBadge.Controls.Add(this.button_7);
            this.panelButtonsNumBadge.Controls.Add(this.button_3);
            this.panelButtonsNumBadge.Controls.Add(this.button_0);
            this.panelButtonsNumBadge.Location = new System.Drawing.Point(226, 119);
            this.panelButtonsNumBadge.Name = "panelButtonsNumBadge";
            this.panelButtonsNumBadge.Size = new System.Drawing.Size(346, 219);
            //
            // buttonClearBadge
            //
            this.buttonClearBadge.BackColor = System.Drawing.Color.Silver;
            this.buttonClearBadge.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.buttonClearBadge.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.buttonClearBadge.Location = new System.Drawing.Point(261, 148);
            this.buttonClearBadge.Name = "buttonClearBadge";
            this.buttonClearBadge.Size = new System.Drawing.Size(80, 65);
            this.buttonClearBadge.TabIndex = 10;
            this.buttonClearBadge.Text = "<";
            this.buttonClearBadge.Click += new System.EventHandler(this.buttonClearNum_Click);
            //
            // button_1
            //
            this.button_1.BackColor = System.Drawing.Color.Silver;
            this.button_1.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_1.ForeColor = System.Drawing.Color.Black;
            this.button_1.Location = new System.Drawing.Point(89, 6);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(80, 65);
            this.button_1.TabIndex = 9;
            this.button_1.Text = "1";
            this.button_1.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_2
            //
            this.button_2.BackColor = System.Drawing.Color.Silver;
            this.button_2.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_2.ForeColor = System.Drawing.Color.Black;
            this.button_2.Location = new System.Drawing.Point(175, 6);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(80, 65);
            this.button_2.TabIndex = 8;
            this.button_2.Text = "2";
            this.button_2.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_4
            //
            this.button_4.BackColor = System.Drawing.Color.Silver;
            this.button_4.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_4.ForeColor = System.Drawing.Color.Black;
            this.button_4.Location = new System.Drawing.Point(3, 77);
            this.button_4.Name = "button_4";
            this.button_4.Size = new System.Drawing.Size(80, 65);
            this.button_4.TabIndex = 7;
            this.button_4.Text = "4";
            this.button_4.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_5
            //
            this.button_5.BackColor = System.Drawing.Color.Silver;
            this.button_5.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_5.ForeColor = System.Drawing.Color.Black;
            this.button_5.Location = new System.Drawing.Point(89, 77);
            this.button_5.Name = "button_5";
            this.button_5.Size = new System.Drawing.Size(80, 65);
            this.button_5.TabIndex = 6;
            this.button_5.Text = "5";
            this.button_5.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_6
            //
            this.button_6.BackColor = System.Drawing.Color.Silver;
            this.button_6.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_6.ForeColor = System.Drawing.Color.Black;
            this.button_6.Location = new System.Drawing.Point(175, 77);
            this.button_6.Name = "button_6";
            this.button_6.Size = new System.Drawing.Size(80, 65);
            this.button_6.TabIndex = 5;
            this.button_6.Text = "6";
            this.button_6.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_8
            //
            this.button_8.BackColor = System.Drawing.Color.Silver;
            this.button_8.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_8.ForeColor = System.Drawing.Color.Black;
            this.button_8.Location = new System.Drawing.Point(3, 148);
            this.button_8.Name = "button_8";
            this.button_8.Size = new System.Drawing.Size(80, 65);
            this.button_8.TabIndex = 4;
            this.button_8.Text = "8";
            this.button_8.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_9
            //
            this.button_9.BackColor = System.Drawing.Color.Silver;
            this.button_9.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_9.ForeColor = System.Drawing.Color.Black;
            this.button_9.Location = new System.Drawing.Point(89, 148);
            this.button_9.Name = "button_9";
            this.button_9.Size = new System.Drawing.Size(80, 65);
            this.button_9.TabIndex = 3;
            this.button_9.Text = "9";
            this.button_9.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_7
            //
            this.button_7.BackColor = System.Drawing.Color.Silver;
            this.button_7.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_7.ForeColor = System.Drawing.Color.Black;
            this.button_7.Location = new System.Drawing.Point(261, 77);
            this.button_7.Name = "button_7";
            this.button_7.Size = new System.Drawing.Size(80, 65);
            this.button_7.TabIndex = 2;
            this.button_7.Text = "7";
            this.button_7.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_3
            //
            this.button_3.BackColor = System.Drawing.Color.Silver;
            this.button_3.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_3.ForeColor = System.Drawing.Color.Black;
            this.button_3.Location = new System.Drawing.Point(261, 6);
            this.button_3.Name = "button_3";
            this.button_3.Size = new System.Drawing.Size(80, 65);
            this.button_3.TabIndex = 1;
            this.button_3.Text = "3";
            this.button_3.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // button_0
            //
            this.button_0.BackColor = System.Drawing.Color.Silver;
            this.button_0.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.button_0.ForeColor = System.Drawing.Color.Black;
            this.button_0.Location = new System.Drawing.Point(3, 6);
            this.button_0.Name = "button_0";
            this.button_0.Size = new System.Drawing.Size(80, 65);
            this.button_0.TabIndex = 0;
            this.button_0.Text = "0";
            this.button_0.Click += new System.EventHandler(this.buttonNumBadgeClick);
            //
            // buttonValider
            //
            this.buttonValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonValider.BackColor = System.Drawing.Color.Gray;
            this.buttonValider.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonValider.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.buttonValider.Location = new System.Drawing.Point(412, 367);
            this.buttonValider.Name = "buttonValider";
            this.buttonValider.Size = new System.Drawing.Size(160, 76);
            this.buttonValider.TabIndex = 4;
            this.buttonValider.TabStop = false;
            this.buttonValider.Text = "Valider";
            this.buttonValider.Click += new System.EventHandler(this.buttonValider_Click);
            //
            // labelNum
            //
            this.labelNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNum.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.labelNum.Location = new System.Drawing.Point(89, 79);
            this.labelNum.Name = "labelNum";
            this.labelNum.Size = new System.Drawing.Size(604, 42);
            this.labelNum.Text = "...";
            this.labelNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // ConfirmBadgeForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(46, 57, 117);
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.Controls.Add(this.labelNum);
            this.Controls.Add(this.buttonValider);
            this.Controls.Add(this.panelButtonsNumBadge);
            this.Controls.Add(this.labelbadge);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.buttonCancel);
            this.ForeColor = System.Drawing.Color.LightGray;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ConfirmBadgeForm";
            this.Text = "Passer le badge";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ConfirmBadgeForm_KeyPress);
            this.panelButtonsNumBadge.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region Singletons

		/// <summary>
		/// Afficher le formulaire et attendre la validation ou le non au badge de contrôle
		/// </summary>
		/// <returns></returns>
        public static System.Windows.Forms.DialogResult confirm()
        {
            try
            {
                using (ConfirmBadgeForm f = new ConfirmBadgeForm())
                {
                    return f.ShowDialog();
                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.No;
            }
        }
		/// <summary>
        /// Afficher le formulaire et attendre la validation ou le non au badge spécifié
		/// </summary>
        /// <param name="v_badgeControl">Badge à saisir.</param>
		/// <returns></returns>
        public static System.Windows.Forms.DialogResult confirm(string v_badgeControl)
        {
            try
            {
                using (ConfirmBadgeForm f = new ConfirmBadgeForm())
                {
                    f._badgesControl = new string[] { v_badgeControl };
                    return f.ShowDialog();
                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.No;
            }
        }

		/// <summary>
        /// Afficher le formulaire et attendre la validation ou le non au badge spécifié
		/// </summary>
        /// <param name="v_badgesControl">Badge à saisir.</param>
		/// <returns></returns>
        public static System.Windows.Forms.DialogResult confirm(string[] v_badgesControl)
        {
            try
            {
                using (ConfirmBadgeForm f = new ConfirmBadgeForm())
                {
                    f._badgesControl = v_badgesControl;
                    return f.ShowDialog();
                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.No;
            }
        }
        private string _badgeLu = "";
        /// <summary>
        /// Constructeur
        /// </summary>
        public ConfirmBadgeForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            labelNum.Text = "";
            labelbadge.Text = "";
            WaitNewBadge.newBadge = "";
            timerCheckNewBadge = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimerCheckNewbadge), null, 200, 200);
        }

        private void ConfirmBadgeForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string newBadge = "";
            if (e.KeyChar == MIVENIX.TouchPanelCongig.config.keyboardReaderStartChar)
            {
                _badgeLu = "";
                return;
            }
            else if (e.KeyChar == MIVENIX.TouchPanelCongig.config.keyboardReaderEndChar || e.KeyChar == '\r')
            {
                newBadge = _badgeLu;
                _badgeLu = "";
                if (ValideNewbadge(newBadge))
                    setDialogResultOK(null, null);
            }
            else if((e.KeyChar >= '0' & e.KeyChar <= '9') || (e.KeyChar >= 'A' & e.KeyChar <= 'Z') || (e.KeyChar >= 'a' & e.KeyChar <= 'z'))
            { 
                _badgeLu += e.KeyChar;
                labelNum.Text = _badgeLu;
            }
        }

        private bool ValideNewbadge(string newBadge)
        {

            WaitNewBadge.newBadge = "";
            timerCheckNewBadge.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            if (isValidePass(newBadge))
            {
                return true;
            }
            MessageForm.ShowFlash("Mauvais badge", 1500);
            timerCheckNewBadge.Change(200, 200);
            return false;
        }
        private bool isValidePass(string value)
        {
            if (value == MIVENIX.TouchPanelCongig.config.jokerBadge)
                return true;

            if (_badgesControl != null)
                foreach (string badge in _badgesControl)
                {
                    if (value == badge)
                        return true;
                }
            return false;
        }
        delegate void SetTextDelegate(System.Windows.Forms.Control sender, string text);
        private void displayText(System.Windows.Forms.Control sender, string text)
        {
            if (sender.InvokeRequired)
                this.BeginInvoke(new SetTextDelegate(displayText), sender, text);
            else
                sender.Text = text;
        }

        private void OnTimerCheckNewbadge(object state)
        {
            try
            {
                if (WaitNewBadge.newBadge != "")
                {
                    timerCheckNewBadge.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    if (ValideNewbadge(WaitNewBadge.newBadge))
                        setDialogResultOK(null, null);
                }
            }
            catch { }
        }

        #endregion

        private void setDialogResultOK(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler(setDialogResultOK));
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonClearNum_Click(object sender, System.EventArgs e)
        {
            _badgeLu = "";
            labelNum.Text = "";
        }

        private void buttonNumBadgeClick(object sender, System.EventArgs e)
        {
            labelNum.Text += ((System.Windows.Forms.Button)sender).Text;
            if (isValidePass(labelNum.Text))
            {
                timerCheckNewBadge.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                setDialogResultOK(null, null);
            }
        }

        private void buttonValider_Click(object sender, System.EventArgs e)
        {
            if (isValidePass(labelNum.Text))
            {
                timerCheckNewBadge.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                setDialogResultOK(null, null);
            }
            else
            {
                _badgeLu = "";
                labelNum.Text = "";
            }

        }

    }
}
