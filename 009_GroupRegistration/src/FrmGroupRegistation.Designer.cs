namespace GroupRegistration
{
    partial class FrmGroupRegistation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGroupRegistation));
            this.lblinfo = new System.Windows.Forms.Label();
            this.lblcredentials = new System.Windows.Forms.Label();
            this.txtusername = new System.Windows.Forms.TextBox();
            this.txtpwd = new System.Windows.Forms.TextBox();
            this.lblip = new System.Windows.Forms.Label();
            this.lblusername = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.btnregister = new System.Windows.Forms.Button();
            this.btnunregister = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.lblaskcredentials = new System.Windows.Forms.Label();
            this.cmbgroupip = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // lblinfo
            // 
            this.lblinfo.AutoSize = true;
            this.lblinfo.Location = new System.Drawing.Point(6, 14);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(446, 91);
            this.lblinfo.TabIndex = 9;
            this.lblinfo.Text = resources.GetString("lblinfo.Text");
            // 
            // lblcredentials
            // 
            this.lblcredentials.AutoSize = true;
            this.lblcredentials.Location = new System.Drawing.Point(7, 94);
            this.lblcredentials.Name = "lblcredentials";
            this.lblcredentials.Size = new System.Drawing.Size(0, 13);
            this.lblcredentials.TabIndex = 13;
            // 
            // txtusername
            // 
            this.txtusername.Location = new System.Drawing.Point(242, 185);
            this.txtusername.Name = "txtusername";
            this.txtusername.Size = new System.Drawing.Size(127, 20);
            this.txtusername.TabIndex = 2;
            // 
            // txtpwd
            // 
            this.txtpwd.Location = new System.Drawing.Point(243, 224);
            this.txtpwd.Name = "txtpwd";
            this.txtpwd.Size = new System.Drawing.Size(127, 20);
            this.txtpwd.TabIndex = 3;
            this.txtpwd.UseSystemPasswordChar = true;
            // 
            // lblip
            // 
            this.lblip.AutoSize = true;
            this.lblip.Location = new System.Drawing.Point(50, 157);
            this.lblip.Name = "lblip";
            this.lblip.Size = new System.Drawing.Size(49, 13);
            this.lblip.TabIndex = 5;
            this.lblip.Text = "Group IP";
            // 
            // lblusername
            // 
            this.lblusername.AutoSize = true;
            this.lblusername.Location = new System.Drawing.Point(50, 192);
            this.lblusername.Name = "lblusername";
            this.lblusername.Size = new System.Drawing.Size(60, 13);
            this.lblusername.TabIndex = 6;
            this.lblusername.Text = "User Name";
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.Location = new System.Drawing.Point(51, 230);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(53, 13);
            this.lblpassword.TabIndex = 7;
            this.lblpassword.Text = "Password";
            // 
            // btnregister
            // 
            this.btnregister.Location = new System.Drawing.Point(224, 279);
            this.btnregister.Name = "btnregister";
            this.btnregister.Size = new System.Drawing.Size(77, 23);
            this.btnregister.TabIndex = 4;
            this.btnregister.Text = "Register";
            this.btnregister.UseVisualStyleBackColor = true;
            this.btnregister.Click += new System.EventHandler(this.btnregister_Click);
            // 
            // btnunregister
            // 
            this.btnunregister.Location = new System.Drawing.Point(224, 279);
            this.btnunregister.Name = "btnunregister";
            this.btnunregister.Size = new System.Drawing.Size(77, 23);
            this.btnunregister.TabIndex = 11;
            this.btnunregister.Text = "Unregister";
            this.btnunregister.UseVisualStyleBackColor = true;
            this.btnunregister.Click += new System.EventHandler(this.btnunregister_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(315, 279);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(77, 23);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "Skip";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // lblaskcredentials
            // 
            this.lblaskcredentials.AutoSize = true;
            this.lblaskcredentials.Location = new System.Drawing.Point(48, 122);
            this.lblaskcredentials.Name = "lblaskcredentials";
            this.lblaskcredentials.Size = new System.Drawing.Size(0, 13);
            this.lblaskcredentials.TabIndex = 14;
            // 
            // cmbgroupip
            // 
            this.cmbgroupip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbgroupip.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbgroupip.FormattingEnabled = true;
            this.cmbgroupip.Location = new System.Drawing.Point(242, 149);
            this.cmbgroupip.Name = "cmbgroupip";
            this.cmbgroupip.Size = new System.Drawing.Size(127, 21);
            this.cmbgroupip.TabIndex = 1;
            this.cmbgroupip.SelectedIndexChanged += new System.EventHandler(this.cmbgroupip_SelectedIndexChanged);
            this.cmbgroupip.LostFocus += new System.EventHandler(this.cmbgroupip_LostFocus);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(10, 116);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 198);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Enter the group credentials: ";
            // 
            // FrmGroupRegistation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 326);
            this.Controls.Add(this.lblcredentials);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.cmbgroupip);
            this.Controls.Add(this.lblaskcredentials);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnunregister);
            this.Controls.Add(this.btnregister);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.lblusername);
            this.Controls.Add(this.lblip);
            this.Controls.Add(this.txtpwd);
            this.Controls.Add(this.txtusername);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGroupRegistation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRARORO Storage Host Diagnostics Registration Tool ";
            this.Load += new System.EventHandler(this.FrmGroupRegistation_Load);
            this.LocationChanged += new System.EventHandler(this.FrmGroupRegistation_LocationChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblinfo;
        private System.Windows.Forms.Label lblcredentials;
        private System.Windows.Forms.TextBox txtusername;
        private System.Windows.Forms.TextBox txtpwd;
        private System.Windows.Forms.Label lblip;
        private System.Windows.Forms.Label lblusername;
        private System.Windows.Forms.Label lblpassword;
        private System.Windows.Forms.Button btnregister;
        private System.Windows.Forms.Button btnunregister;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label lblaskcredentials;
        private System.Windows.Forms.ComboBox cmbgroupip;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
