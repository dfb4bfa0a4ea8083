namespace SendYo
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtAPIkey = new System.Windows.Forms.TextBox();
            this.lblAPIkey = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtLink = new System.Windows.Forms.TextBox();
            this.lblLink = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUsers = new System.Windows.Forms.TextBox();
            this.lblUsers2 = new System.Windows.Forms.Label();
            this.lblLoc2 = new System.Windows.Forms.Label();
            this.lblLink2 = new System.Windows.Forms.Label();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.btnGeocode = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAPIkey
            // 
            this.txtAPIkey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAPIkey.Location = new System.Drawing.Point(99, 17);
            this.txtAPIkey.Name = "txtAPIkey";
            this.txtAPIkey.Size = new System.Drawing.Size(414, 20);
            this.txtAPIkey.TabIndex = 0;
            // 
            // lblAPIkey
            // 
            this.lblAPIkey.AutoSize = true;
            this.lblAPIkey.Location = new System.Drawing.Point(51, 20);
            this.lblAPIkey.Name = "lblAPIkey";
            this.lblAPIkey.Size = new System.Drawing.Size(45, 13);
            this.lblAPIkey.TabIndex = 1;
            this.lblAPIkey.Text = "API Key";
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnSend.Location = new System.Drawing.Point(501, 127);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(44, 34);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtLink
            // 
            this.txtLink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLink.Location = new System.Drawing.Point(99, 66);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new System.Drawing.Size(414, 20);
            this.txtLink.TabIndex = 4;
            this.txtLink.TextChanged += new System.EventHandler(this.txtLink_TextChanged);
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new System.Drawing.Point(23, 69);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(73, 13);
            this.lblLink.TabIndex = 5;
            this.lblLink.Text = "Link (optional)";
            // 
            // txtLocation
            // 
            this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocation.Enabled = false;
            this.txtLocation.Location = new System.Drawing.Point(99, 92);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(414, 20);
            this.txtLocation.TabIndex = 6;
            this.txtLocation.TextChanged += new System.EventHandler(this.txtLocation_TextChanged);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(16, 43);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(80, 13);
            this.lblUser.TabIndex = 9;
            this.lblUser.Text = "Users (optional)";
            // 
            // txtUsers
            // 
            this.txtUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsers.Location = new System.Drawing.Point(99, 40);
            this.txtUsers.Name = "txtUsers";
            this.txtUsers.Size = new System.Drawing.Size(414, 20);
            this.txtUsers.TabIndex = 8;
            this.txtUsers.TextChanged += new System.EventHandler(this.txtUsers_TextChanged);
            // 
            // lblUsers2
            // 
            this.lblUsers2.AutoSize = true;
            this.lblUsers2.ForeColor = System.Drawing.Color.Gray;
            this.lblUsers2.Location = new System.Drawing.Point(519, 43);
            this.lblUsers2.Name = "lblUsers2";
            this.lblUsers2.Size = new System.Drawing.Size(24, 13);
            this.lblUsers2.TabIndex = 12;
            this.lblUsers2.Text = "csv";
            // 
            // lblLoc2
            // 
            this.lblLoc2.AutoSize = true;
            this.lblLoc2.ForeColor = System.Drawing.Color.Gray;
            this.lblLoc2.Location = new System.Drawing.Point(519, 94);
            this.lblLoc2.Name = "lblLoc2";
            this.lblLoc2.Size = new System.Drawing.Size(41, 13);
            this.lblLoc2.TabIndex = 11;
            this.lblLoc2.Text = "lat;long";
            // 
            // lblLink2
            // 
            this.lblLink2.AutoSize = true;
            this.lblLink2.ForeColor = System.Drawing.Color.Gray;
            this.lblLink2.Location = new System.Drawing.Point(519, 68);
            this.lblLink2.Name = "lblLink2";
            this.lblLink2.Size = new System.Drawing.Size(29, 13);
            this.lblLink2.TabIndex = 10;
            this.lblLink2.Text = "URL";
            // 
            // txtResponse
            // 
            this.txtResponse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtResponse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtResponse.Location = new System.Drawing.Point(99, 118);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResponse.Size = new System.Drawing.Size(396, 56);
            this.txtResponse.TabIndex = 13;
            this.txtResponse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnGeocode
            // 
            this.btnGeocode.Enabled = false;
            this.btnGeocode.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGeocode.Location = new System.Drawing.Point(3, 92);
            this.btnGeocode.Name = "btnGeocode";
            this.btnGeocode.Size = new System.Drawing.Size(93, 20);
            this.btnGeocode.TabIndex = 14;
            this.btnGeocode.Text = "Location (optional)";
            this.btnGeocode.UseVisualStyleBackColor = true;
            this.btnGeocode.Click += new System.EventHandler(this.btnGeocode_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(561, 183);
            this.Controls.Add(this.btnGeocode);
            this.Controls.Add(this.lblUsers2);
            this.Controls.Add(this.lblLoc2);
            this.Controls.Add(this.lblLink2);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUsers);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.txtLink);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblAPIkey);
            this.Controls.Add(this.txtAPIkey);
            this.Controls.Add(this.txtResponse);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "SendYo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAPIkey;
        private System.Windows.Forms.Label lblAPIkey;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtLink;
        private System.Windows.Forms.Label lblLink;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUsers;
        private System.Windows.Forms.Label lblUsers2;
        private System.Windows.Forms.Label lblLoc2;
        private System.Windows.Forms.Label lblLink2;
        private System.Windows.Forms.TextBox txtResponse;
        private System.Windows.Forms.Button btnGeocode;
    }
}
