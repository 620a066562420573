namespace TouchPanel
{
    public class GetValueForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Button buttonValider;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxOption;

        public static System.Windows.Forms.DialogResult getValue(ref string value, string msg)
        {
            try
            {
                using (GetValueForm f = new GetValueForm())
                {
                    if (msg != System.String.Empty)
                        f.labelMsg.Text = msg;

                    if (value != System.String.Empty)
                        f.textBoxValue.Text = value;

                    System.Windows.Forms.DialogResult r = f.ShowDialog();

                    if(r == System.Windows.Forms.DialogResult.OK)
                        value = f.textBoxValue.Text;

                    return r;

                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.None;
            }
        }

        public static System.Windows.Forms.DialogResult getValue(ref string value, string msg,ref bool option, string optionLabel)
        {
            try
            {
                using (GetValueForm f = new GetValueForm())
                {
                    if (msg != System.String.Empty)
                        f.labelMsg.Text = msg;

                    if (value != System.String.Empty)
                        f.textBoxValue.Text = value;

                    f.checkBoxOption.Visible = true;
                    f.checkBoxOption.Checked = option;
                    f.checkBoxOption.Text = optionLabel;
                    

                    System.Windows.Forms.DialogResult r = f.ShowDialog();

                    if (r == System.Windows.Forms.DialogResult.OK)
                    {
                        value = f.textBoxValue.Text;
                        option = f.checkBoxOption.Checked;
                    }

                    return r;

                }
            }
            catch
            {
                return System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public GetValueForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.labelMsg = new System.Windows.Forms.Label();
            this.buttonValider = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxOption = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // textBoxValue
            //
            this.textBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxValue.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textBoxValue.Location = new System.Drawing.Point(123, 56);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(250, 29);
            this.textBoxValue.TabIndex = 0;
            //
            // labelMsg
            //
            this.labelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMsg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.labelMsg.Location = new System.Drawing.Point(3, 20);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(503, 33);
            this.labelMsg.Text = "Renseigner la valeur";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // buttonValider
            //
            this.buttonValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonValider.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonValider.Location = new System.Drawing.Point(99, 160);
            this.buttonValider.Name = "buttonValider";
            this.buttonValider.Size = new System.Drawing.Size(135, 43);
            this.buttonValider.TabIndex = 2;
            this.buttonValider.Text = "Valider";
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonCancel.Location = new System.Drawing.Point(269, 160);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(135, 43);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Annuler";
            //
            // checkBoxOption
            //
            this.checkBoxOption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.checkBoxOption.Location = new System.Drawing.Point(99, 102);
            this.checkBoxOption.Name = "checkBoxOption";
            this.checkBoxOption.Size = new System.Drawing.Size(396, 39);
            this.checkBoxOption.TabIndex = 4;
            this.checkBoxOption.Text = "Options";
            this.checkBoxOption.Visible = false;
            //
            // GetValueForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(509, 224);
            this.Controls.Add(this.checkBoxOption);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonValider);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.textBoxValue);
            this.Name = "GetValueForm";
            this.Text = "Renseigner la valeur";
            this.ResumeLayout(false);

        }
	}
}
