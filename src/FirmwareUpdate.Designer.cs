namespace ModbusReceiverSetup
{
    partial class FirmwareUpdate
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
            this.button_upgrade = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbModbusAdd = new System.Windows.Forms.TextBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFirmwareFile = new System.Windows.Forms.TextBox();
            this.bOpen = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_upgrade
            // 
            this.button_upgrade.Enabled = false;
            this.button_upgrade.Location = new System.Drawing.Point(33, 296);
            this.button_upgrade.Name = "button_upgrade";
            this.button_upgrade.Size = new System.Drawing.Size(101, 24);
            this.button_upgrade.TabIndex = 2;
            this.button_upgrade.Text = "Update Firmware";
            this.button_upgrade.UseVisualStyleBackColor = true;
            this.button_upgrade.Click += new System.EventHandler(this.button_upgrade_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Modbus Address (dec)";
            // 
            // tbModbusAdd
            // 
            this.tbModbusAdd.Location = new System.Drawing.Point(128, 8);
            this.tbModbusAdd.MaxLength = 3;
            this.tbModbusAdd.Name = "tbModbusAdd";
            this.tbModbusAdd.Size = new System.Drawing.Size(48, 20);
            this.tbModbusAdd.TabIndex = 12;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(150, 296);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 24);
            this.bCancel.TabIndex = 14;
            this.bCancel.Text = "Close";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Firmware File";
            // 
            // tbFirmwareFile
            // 
            this.tbFirmwareFile.Location = new System.Drawing.Point(8, 56);
            this.tbFirmwareFile.Name = "tbFirmwareFile";
            this.tbFirmwareFile.ReadOnly = true;
            this.tbFirmwareFile.Size = new System.Drawing.Size(208, 20);
            this.tbFirmwareFile.TabIndex = 16;
            // 
            // bOpen
            // 
            this.bOpen.Location = new System.Drawing.Point(224, 55);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(24, 23);
            this.bOpen.TabIndex = 17;
            this.bOpen.Text = "...";
            this.bOpen.UseVisualStyleBackColor = true;
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Firmware Update Files (*.upd)|*.upd";
            // 
            // tbOutput
            // 
            this.tbOutput.Location = new System.Drawing.Point(8, 88);
            this.tbOutput.Multiline = true;
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbOutput.Size = new System.Drawing.Size(240, 200);
            this.tbOutput.TabIndex = 18;
            // 
            // FirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 329);
            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.bOpen);
            this.Controls.Add(this.tbFirmwareFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbModbusAdd);
            this.Controls.Add(this.button_upgrade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.Shown += new System.EventHandler(this.FirmwareUpdate_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_upgrade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbModbusAdd;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFirmwareFile;
        private System.Windows.Forms.Button bOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox tbOutput;
    }
}
