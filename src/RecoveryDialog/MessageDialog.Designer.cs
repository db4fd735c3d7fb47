namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    partial class MessageDialog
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
            this.careSuiteButtonPanel1 = new Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel();
            this.closeButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.errorMessageLabel = new System.Windows.Forms.Label();
            this.errorPictureBox = new System.Windows.Forms.PictureBox();
            this.careSuiteButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // careSuiteButtonPanel1
            // 
            this.careSuiteButtonPanel1.Controls.Add(this.closeButton);
            this.careSuiteButtonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.careSuiteButtonPanel1.Location = new System.Drawing.Point(0, 145);
            this.careSuiteButtonPanel1.Name = "careSuiteButtonPanel1";
            this.careSuiteButtonPanel1.Size = new System.Drawing.Size(390, 63);
            this.careSuiteButtonPanel1.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(274, 16);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(94, 35);
            this.closeButton.TabIndex = 13;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorMessageLabel.Location = new System.Drawing.Point(72, 30);
            this.errorMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.errorMessageLabel.MinimumSize = new System.Drawing.Size(286, 80);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new System.Drawing.Size(296, 100);
            this.errorMessageLabel.TabIndex = 2;
            this.errorMessageLabel.Text = "Error message";
            // 
            // errorPictureBox
            // 
            this.errorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("errorPictureBox.Image")));
            this.errorPictureBox.Location = new System.Drawing.Point(30, 30);
            this.errorPictureBox.Name = "errorPictureBox";
            this.errorPictureBox.Size = new System.Drawing.Size(36, 36);
            this.errorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.errorPictureBox.TabIndex = 4;
            this.errorPictureBox.TabStop = false;
            // 
            // MessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 208);
            this.Controls.Add(this.errorMessageLabel);
            this.Controls.Add(this.careSuiteButtonPanel1);
            this.Controls.Add(this.errorPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 240);
            this.Name = "MessageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.Load += new System.EventHandler(this.MessageDialog_Load);
            this.careSuiteButtonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.CareSuiteButtonPanel careSuiteButtonPanel1;
        private System.Windows.Forms.Label errorMessageLabel;
        private System.Windows.Forms.PictureBox errorPictureBox;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton closeButton;
    }
}
