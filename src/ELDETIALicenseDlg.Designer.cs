namespace eldetia
{
    partial class ELDETIALicenseDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIntroText = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtboxLicense4 = new System.Windows.Forms.TextBox();
            this.txtboxLicense3 = new System.Windows.Forms.TextBox();
            this.txtboxLicense1 = new System.Windows.Forms.TextBox();
            this.txtboxLicense2 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtboxProdID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtboxProductKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCreateEmail = new System.Windows.Forms.Button();
            this.lnklblContact = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblIntroText
            // 
            this.lblIntroText.Location = new System.Drawing.Point(23, 9);
            this.lblIntroText.Name = "lblIntroText";
            this.lblIntroText.Size = new System.Drawing.Size(454, 46);
            this.lblIntroText.TabIndex = 0;
            this.lblIntroText.Text = "Intro text...";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtboxLicense4);
            this.panel1.Controls.Add(this.txtboxLicense3);
            this.panel1.Controls.Add(this.txtboxLicense1);
            this.panel1.Controls.Add(this.txtboxLicense2);
            this.panel1.Location = new System.Drawing.Point(74, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(354, 60);
            this.panel1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(247, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(170, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "-";
            // 
            // txtboxLicense4
            // 
            this.txtboxLicense4.Location = new System.Drawing.Point(262, 21);
            this.txtboxLicense4.Name = "txtboxLicense4";
            this.txtboxLicense4.Size = new System.Drawing.Size(55, 20);
            this.txtboxLicense4.TabIndex = 3;
            this.txtboxLicense4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtboxLicense4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxLicense4_KeyPress);
            // 
            // txtboxLicense3
            // 
            this.txtboxLicense3.Location = new System.Drawing.Point(186, 21);
            this.txtboxLicense3.Name = "txtboxLicense3";
            this.txtboxLicense3.Size = new System.Drawing.Size(55, 20);
            this.txtboxLicense3.TabIndex = 2;
            this.txtboxLicense3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtboxLicense3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxLicense3_KeyPress);
            // 
            // txtboxLicense1
            // 
            this.txtboxLicense1.Location = new System.Drawing.Point(32, 21);
            this.txtboxLicense1.Name = "txtboxLicense1";
            this.txtboxLicense1.Size = new System.Drawing.Size(55, 20);
            this.txtboxLicense1.TabIndex = 0;
            this.txtboxLicense1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtboxLicense1.TextChanged += new System.EventHandler(this.txtboxLicense1_TextChanged);
            this.txtboxLicense1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxLicense1_KeyPress);
            // 
            // txtboxLicense2
            // 
            this.txtboxLicense2.Location = new System.Drawing.Point(109, 21);
            this.txtboxLicense2.Name = "txtboxLicense2";
            this.txtboxLicense2.Size = new System.Drawing.Size(55, 20);
            this.txtboxLicense2.TabIndex = 1;
            this.txtboxLicense2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtboxLicense2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtboxLicense2_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtboxProdID);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtboxProductKey);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnCreateEmail);
            this.groupBox1.Controls.Add(this.lnklblContact);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(33, 142);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(429, 148);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "License Update";
            // 
            // txtboxProdID
            // 
            this.txtboxProdID.Location = new System.Drawing.Point(120, 22);
            this.txtboxProdID.Name = "txtboxProdID";
            this.txtboxProdID.Size = new System.Drawing.Size(255, 20);
            this.txtboxProdID.TabIndex = 6;
            this.txtboxProdID.Text = "TRIAL";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Product ID";
            // 
            // txtboxProductKey
            // 
            this.txtboxProductKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtboxProductKey.Location = new System.Drawing.Point(269, 122);
            this.txtboxProductKey.Name = "txtboxProductKey";
            this.txtboxProductKey.ReadOnly = true;
            this.txtboxProductKey.Size = new System.Drawing.Size(130, 20);
            this.txtboxProductKey.TabIndex = 4;
            this.txtboxProductKey.Text = "PRODUCT KEY";
            this.txtboxProductKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(244, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "The product key for this model on this computer is:";
            // 
            // btnCreateEmail
            // 
            this.btnCreateEmail.Location = new System.Drawing.Point(293, 77);
            this.btnCreateEmail.Name = "btnCreateEmail";
            this.btnCreateEmail.Size = new System.Drawing.Size(106, 24);
            this.btnCreateEmail.TabIndex = 2;
            this.btnCreateEmail.Text = "&Create Email";
            this.btnCreateEmail.UseVisualStyleBackColor = true;
            this.btnCreateEmail.Click += new System.EventHandler(this.btnCreateEmail_Click);
            // 
            // lnklblContact
            // 
            this.lnklblContact.AutoSize = true;
            this.lnklblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lnklblContact.Location = new System.Drawing.Point(88, 83);
            this.lnklblContact.Name = "lnklblContact";
            this.lnklblContact.Size = new System.Drawing.Size(106, 13);
            this.lnklblContact.TabIndex = 1;
            this.lnklblContact.TabStop = true;
            this.lnklblContact.Text = "LICENSE CONTACT";
            this.lnklblContact.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lnklblContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblContact_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(360, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "To get a new or updated license, please email the following product key to:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(314, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(391, 295);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(71, 21);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ELDETIALicenseDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 335);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblIntroText);
            this.Name = "ELDETIALicenseDlg";
            this.Text = "Enter a valid Software license key";
            this.Load += new System.EventHandler(this.ELDETIALicenseDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblIntroText;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtboxLicense4;
        private System.Windows.Forms.TextBox txtboxLicense3;
        private System.Windows.Forms.TextBox txtboxLicense2;
        private System.Windows.Forms.TextBox txtboxLicense1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCreateEmail;
        private System.Windows.Forms.LinkLabel lnklblContact;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtboxProductKey;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtboxProdID;
    }
}
