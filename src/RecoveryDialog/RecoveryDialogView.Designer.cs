namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    partial class RecoveryDialogView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryDialogView));
            this.plugInStatus = new Nokia.CareSuite.UI.Controls.PlugInStatus();
            this.SuspendLayout();
            // 
            // plugInStatus
            // 
            this.plugInStatus.AutoSize = true;
            this.plugInStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plugInStatus.Location = new System.Drawing.Point(0, 30);
            this.plugInStatus.Name = "plugInStatus";
            this.plugInStatus.Padding = new System.Windows.Forms.Padding(10);
            this.plugInStatus.Size = new System.Drawing.Size(344, 92);
            this.plugInStatus.TabIndex = 2;
            // 
            // RecoveryDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(344, 122);
            this.Controls.Add(this.plugInStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecoveryDialogView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "USB Recovery";
            this.Load += new System.EventHandler(this.HandleRecoveryDialogViewLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Nokia.CareSuite.UI.Controls.PlugInStatus plugInStatus;
    }
}
