namespace TouchPanel
{
    partial class CheckAccesResultForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckAccesResultForm));
            this.panelIndividu = new System.Windows.Forms.Panel();
            this.labelCredit = new System.Windows.Forms.Label();
            this.labelBadge = new System.Windows.Forms.Label();
            this.labelSolde = new System.Windows.Forms.Label();
            this.labelDivision = new System.Windows.Forms.Label();
            this.labelNomPrenom = new System.Windows.Forms.Label();
            this.panelPhoto = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelMsgAccess = new System.Windows.Forms.Panel();
            this.labelAccessMainMsg = new System.Windows.Forms.Label();
            this.labelAccesMsg = new System.Windows.Forms.Label();
            this.buttonForcerRefus = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timerClose = new System.Windows.Forms.Timer();
            this.pictureBoxOK = new System.Windows.Forms.PictureBox();
            this.pictureBoxNO = new System.Windows.Forms.PictureBox();
            this.panelIndividu.SuspendLayout();
            this.panelPhoto.SuspendLayout();
            this.panelMsgAccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIndividu
            // 
            this.panelIndividu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelIndividu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.panelIndividu.Controls.Add(this.pictureBoxNO);
            this.panelIndividu.Controls.Add(this.pictureBoxOK);
            this.panelIndividu.Controls.Add(this.labelCredit);
            this.panelIndividu.Controls.Add(this.labelBadge);
            this.panelIndividu.Controls.Add(this.labelSolde);
            this.panelIndividu.Controls.Add(this.labelDivision);
            this.panelIndividu.Controls.Add(this.labelNomPrenom);
            this.panelIndividu.Location = new System.Drawing.Point(3, 3);
            this.panelIndividu.Name = "panelIndividu";
            this.panelIndividu.Size = new System.Drawing.Size(546, 231);
            // 
            // labelCredit
            // 
            this.labelCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.labelCredit.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.labelCredit.ForeColor = System.Drawing.Color.White;
            this.labelCredit.Location = new System.Drawing.Point(0, 185);
            this.labelCredit.Name = "labelCredit";
            this.labelCredit.Size = new System.Drawing.Size(543, 39);
            this.labelCredit.Text = "Crédit repas : 8";
            // 
            // labelBadge
            // 
            this.labelBadge.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBadge.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labelBadge.ForeColor = System.Drawing.Color.White;
            this.labelBadge.Location = new System.Drawing.Point(0, 58);
            this.labelBadge.Name = "labelBadge";
            this.labelBadge.Size = new System.Drawing.Size(546, 46);
            this.labelBadge.Text = "Badge";
            // 
            // labelSolde
            // 
            this.labelSolde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.labelSolde.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.labelSolde.ForeColor = System.Drawing.Color.White;
            this.labelSolde.Location = new System.Drawing.Point(0, 146);
            this.labelSolde.Name = "labelSolde";
            this.labelSolde.Size = new System.Drawing.Size(543, 39);
            this.labelSolde.Text = "Solde : 150,00 euros";
            // 
            // labelDivision
            // 
            this.labelDivision.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular);
            this.labelDivision.ForeColor = System.Drawing.Color.White;
            this.labelDivision.Location = new System.Drawing.Point(0, 107);
            this.labelDivision.Name = "labelDivision";
            this.labelDivision.Size = new System.Drawing.Size(543, 34);
            this.labelDivision.Text = "Division";
            // 
            // labelNomPrenom
            // 
            this.labelNomPrenom.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNomPrenom.Font = new System.Drawing.Font("Tahoma", 32F, System.Drawing.FontStyle.Regular);
            this.labelNomPrenom.ForeColor = System.Drawing.Color.White;
            this.labelNomPrenom.Location = new System.Drawing.Point(0, 0);
            this.labelNomPrenom.Name = "labelNomPrenom";
            this.labelNomPrenom.Size = new System.Drawing.Size(546, 58);
            this.labelNomPrenom.Text = "Nom prenom";
            // 
            // panelPhoto
            // 
            this.panelPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPhoto.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPhoto.Controls.Add(this.pictureBox);
            this.panelPhoto.Location = new System.Drawing.Point(552, 0);
            this.panelPhoto.Name = "panelPhoto";
            this.panelPhoto.Size = new System.Drawing.Size(240, 234);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pictureBox.Location = new System.Drawing.Point(3, 3);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(234, 228);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // panelMsgAccess
            // 
            this.panelMsgAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMsgAccess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.panelMsgAccess.Controls.Add(this.labelAccessMainMsg);
            this.panelMsgAccess.Controls.Add(this.labelAccesMsg);
            this.panelMsgAccess.Location = new System.Drawing.Point(3, 253);
            this.panelMsgAccess.Name = "panelMsgAccess";
            this.panelMsgAccess.Size = new System.Drawing.Size(792, 117);
            // 
            // labelAccessMainMsg
            // 
            this.labelAccessMainMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAccessMainMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.labelAccessMainMsg.Font = new System.Drawing.Font("Arial", 48F, System.Drawing.FontStyle.Regular);
            this.labelAccessMainMsg.ForeColor = System.Drawing.Color.LimeGreen;
            this.labelAccessMainMsg.Location = new System.Drawing.Point(0, -10);
            this.labelAccessMainMsg.Name = "labelAccessMainMsg";
            this.labelAccessMainMsg.Size = new System.Drawing.Size(792, 77);
            this.labelAccessMainMsg.Text = "Passage refusé";
            this.labelAccessMainMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelAccesMsg
            // 
            this.labelAccesMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAccesMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.labelAccesMsg.Font = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Regular);
            this.labelAccesMsg.ForeColor = System.Drawing.Color.Red;
            this.labelAccesMsg.Location = new System.Drawing.Point(0, 62);
            this.labelAccesMsg.Name = "labelAccesMsg";
            this.labelAccesMsg.Size = new System.Drawing.Size(792, 51);
            this.labelAccesMsg.Text = "Droit épuisés";
            this.labelAccesMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonForcerRefus
            // 
            this.buttonForcerRefus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonForcerRefus.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonForcerRefus.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.buttonForcerRefus.Location = new System.Drawing.Point(16, 376);
            this.buttonForcerRefus.Name = "buttonForcerRefus";
            this.buttonForcerRefus.Size = new System.Drawing.Size(226, 67);
            this.buttonForcerRefus.TabIndex = 6;
            this.buttonForcerRefus.Text = "Forcer refus";
            this.buttonForcerRefus.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(552, 376);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(226, 67);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Fermer";
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1200;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // pictureBoxOK
            // 
            this.pictureBoxOK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxOK.Image")));
            this.pictureBoxOK.Location = new System.Drawing.Point(349, -3);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new System.Drawing.Size(194, 202);
            this.pictureBoxOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxOK.Visible = false;
            // 
            // pictureBoxNO
            // 
            this.pictureBoxNO.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNO.Image")));
            this.pictureBoxNO.Location = new System.Drawing.Point(334, 3);
            this.pictureBoxNO.Name = "pictureBoxNO";
            this.pictureBoxNO.Size = new System.Drawing.Size(194, 202);
            this.pictureBoxNO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxNO.Visible = false;
            // 
            // CheckAccesResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(57)))), ((int)(((byte)(117)))));
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonForcerRefus);
            this.Controls.Add(this.panelMsgAccess);
            this.Controls.Add(this.panelPhoto);
            this.Controls.Add(this.panelIndividu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CheckAccesResultForm";
            this.Text = "Contrôle accés";
            this.Activated += new System.EventHandler(this.CheckAccesResultForm_Activated);
            this.panelIndividu.ResumeLayout(false);
            this.panelPhoto.ResumeLayout(false);
            this.panelMsgAccess.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelIndividu;
        private System.Windows.Forms.Label labelCredit;
        private System.Windows.Forms.Label labelBadge;
        private System.Windows.Forms.Label labelSolde;
        private System.Windows.Forms.Label labelDivision;
        private System.Windows.Forms.Label labelNomPrenom;
        private System.Windows.Forms.Panel panelPhoto;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panelMsgAccess;
        private System.Windows.Forms.Label labelAccessMainMsg;
        private System.Windows.Forms.Label labelAccesMsg;
        private System.Windows.Forms.Button buttonForcerRefus;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.PictureBox pictureBoxNO;
        private System.Windows.Forms.PictureBox pictureBoxOK;
    }
}
