namespace ModbusReceiverSetup
{
    partial class ExpertModeForm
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
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button_freq_prog = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.toolStrip_exfrm = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button_wr_single_reg = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chb_radioMetrix = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_write_mod_addr = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.textBox_wr_reg_add = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button_rd_sing_reg = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button_fw_update = new System.Windows.Forms.Button();
            this.tb_relayVal1 = new System.Windows.Forms.TextBox();
            this.button_prog_ch_num = new System.Windows.Forms.Button();
            this.button_get_ch_num = new System.Windows.Forms.Button();
            this.textBox_num_channels = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tb_relayVal2 = new System.Windows.Forms.TextBox();
            this.tb_relayVal3 = new System.Windows.Forms.TextBox();
            this.tb_relayVal4 = new System.Windows.Forms.TextBox();
            this.tb_relayVal5 = new System.Windows.Forms.TextBox();
            this.tb_relayVal6 = new System.Windows.Forms.TextBox();
            this.tb_relayVal7 = new System.Windows.Forms.TextBox();
            this.tb_relayVal8 = new System.Windows.Forms.TextBox();
            this.tb_minPulseWidth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_maxPulseDiff = new System.Windows.Forms.TextBox();
            this.lb_relay1 = new System.Windows.Forms.Label();
            this.btn_writeMinPulseWidth = new System.Windows.Forms.Button();
            this.btn_writeMaxPulseDiff = new System.Windows.Forms.Button();
            this.btn_readMinPulseWidth = new System.Windows.Forms.Button();
            this.btn_readMaxPulseDiff = new System.Windows.Forms.Button();
            this.btn_readRelayTotals = new System.Windows.Forms.Button();
            this.btn_resetRelayTotals = new System.Windows.Forms.Button();
            this.lb_relay2 = new System.Windows.Forms.Label();
            this.lb_relay3 = new System.Windows.Forms.Label();
            this.lb_relay4 = new System.Windows.Forms.Label();
            this.lb_relay8 = new System.Windows.Forms.Label();
            this.lb_relay7 = new System.Windows.Forms.Label();
            this.lb_relay6 = new System.Windows.Forms.Label();
            this.lb_relay5 = new System.Windows.Forms.Label();
            this.toolStrip_exfrm.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(433, 54);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(101, 43);
            this.button1.TabIndex = 0;
            this.button1.Text = "Exit";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(194, 33);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(121, 20);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Frequency band of unit";
            // 
            // textBox2
            // 
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox2.Location = new System.Drawing.Point(194, 38);
            this.textBox2.MaxLength = 4;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(208, 20);
            this.textBox2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(191, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Unit ID (hex)";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "153 MHz",
            "169 MHz",
            "433 MHz",
            "869 MHz"});
            this.comboBox1.Location = new System.Drawing.Point(15, 32);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(149, 21);
            this.comboBox1.TabIndex = 5;
            // 
            // button_freq_prog
            // 
            this.button_freq_prog.Enabled = false;
            this.button_freq_prog.Location = new System.Drawing.Point(15, 59);
            this.button_freq_prog.Name = "button_freq_prog";
            this.button_freq_prog.Size = new System.Drawing.Size(149, 31);
            this.button_freq_prog.TabIndex = 6;
            this.button_freq_prog.Text = "Write frequency to unit";
            this.button_freq_prog.UseVisualStyleBackColor = true;
            this.button_freq_prog.Click += new System.EventHandler(this.button_freq_prog_Click);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(194, 59);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(147, 31);
            this.button2.TabIndex = 7;
            this.button2.Text = "Read frequency from unit";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // toolStrip_exfrm
            // 
            this.toolStrip_exfrm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip_exfrm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_exfrm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip_exfrm.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.toolStrip_exfrm.Location = new System.Drawing.Point(0, 591);
            this.toolStrip_exfrm.Name = "toolStrip_exfrm";
            this.toolStrip_exfrm.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_exfrm.Size = new System.Drawing.Size(546, 3);
            this.toolStrip_exfrm.TabIndex = 8;
            this.toolStrip_exfrm.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 0);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(194, 63);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(101, 31);
            this.button3.TabIndex = 9;
            this.button3.Text = "Write unit ID (hex)";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(15, 38);
            this.textBox3.MaxLength = 3;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(147, 20);
            this.textBox3.TabIndex = 10;
            this.textBox3.Text = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "MODBUS address (dec)";
            // 
            // button_wr_single_reg
            // 
            this.button_wr_single_reg.Enabled = false;
            this.button_wr_single_reg.Location = new System.Drawing.Point(13, 99);
            this.button_wr_single_reg.Name = "button_wr_single_reg";
            this.button_wr_single_reg.Size = new System.Drawing.Size(149, 31);
            this.button_wr_single_reg.TabIndex = 12;
            this.button_wr_single_reg.Text = "Write single register";
            this.button_wr_single_reg.UseVisualStyleBackColor = true;
            this.button_wr_single_reg.Click += new System.EventHandler(this.button_wr_single_reg_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chb_radioMetrix);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button_freq_prog);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 127);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 107);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frequency band access";
            // 
            // chb_radioMetrix
            // 
            this.chb_radioMetrix.AutoSize = true;
            this.chb_radioMetrix.Location = new System.Drawing.Point(321, 33);
            this.chb_radioMetrix.Name = "chb_radioMetrix";
            this.chb_radioMetrix.Size = new System.Drawing.Size(81, 17);
            this.chb_radioMetrix.TabIndex = 8;
            this.chb_radioMetrix.Text = "Radiometrix";
            this.chb_radioMetrix.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_write_mod_addr);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Location = new System.Drawing.Point(12, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 108);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Unit ID && address access";
            // 
            // button_write_mod_addr
            // 
            this.button_write_mod_addr.Enabled = false;
            this.button_write_mod_addr.Location = new System.Drawing.Point(15, 64);
            this.button_write_mod_addr.Name = "button_write_mod_addr";
            this.button_write_mod_addr.Size = new System.Drawing.Size(149, 30);
            this.button_write_mod_addr.TabIndex = 13;
            this.button_write_mod_addr.Text = "Program MODBUS address";
            this.button_write_mod_addr.UseVisualStyleBackColor = true;
            this.button_write_mod_addr.Click += new System.EventHandler(this.button_write_mod_addr_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(301, 63);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(101, 31);
            this.button4.TabIndex = 12;
            this.button4.Text = "Read unit ID";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // textBox_wr_reg_add
            // 
            this.textBox_wr_reg_add.Location = new System.Drawing.Point(13, 69);
            this.textBox_wr_reg_add.MaxLength = 4;
            this.textBox_wr_reg_add.Name = "textBox_wr_reg_add";
            this.textBox_wr_reg_add.Size = new System.Drawing.Size(149, 20);
            this.textBox_wr_reg_add.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Register address (hex 16 bit)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(13, 30);
            this.textBox4.MaxLength = 4;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(149, 20);
            this.textBox4.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Register data (hex 16 bit)";
            // 
            // button_rd_sing_reg
            // 
            this.button_rd_sing_reg.Enabled = false;
            this.button_rd_sing_reg.Location = new System.Drawing.Point(13, 140);
            this.button_rd_sing_reg.Name = "button_rd_sing_reg";
            this.button_rd_sing_reg.Size = new System.Drawing.Size(147, 31);
            this.button_rd_sing_reg.TabIndex = 19;
            this.button_rd_sing_reg.Text = "Read single register";
            this.button_rd_sing_reg.UseVisualStyleBackColor = true;
            this.button_rd_sing_reg.Click += new System.EventHandler(this.button_rd_sing_reg_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button_rd_sing_reg);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox4);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBox_wr_reg_add);
            this.groupBox3.Controls.Add(this.button_wr_single_reg);
            this.groupBox3.Location = new System.Drawing.Point(12, 240);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(176, 182);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Single register access";
            // 
            // button_fw_update
            // 
            this.button_fw_update.Location = new System.Drawing.Point(434, 22);
            this.button_fw_update.Name = "button_fw_update";
            this.button_fw_update.Size = new System.Drawing.Size(100, 26);
            this.button_fw_update.TabIndex = 22;
            this.button_fw_update.Text = "Update Firmware";
            this.button_fw_update.UseVisualStyleBackColor = true;
            this.button_fw_update.Click += new System.EventHandler(this.button_fw_update_Click);
            // 
            // tb_relayVal1
            // 
            this.tb_relayVal1.Location = new System.Drawing.Point(274, 36);
            this.tb_relayVal1.Name = "tb_relayVal1";
            this.tb_relayVal1.ReadOnly = true;
            this.tb_relayVal1.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal1.TabIndex = 9;
            // 
            // button_prog_ch_num
            // 
            this.button_prog_ch_num.Enabled = false;
            this.button_prog_ch_num.Location = new System.Drawing.Point(12, 137);
            this.button_prog_ch_num.Name = "button_prog_ch_num";
            this.button_prog_ch_num.Size = new System.Drawing.Size(138, 34);
            this.button_prog_ch_num.TabIndex = 0;
            this.button_prog_ch_num.Text = "Write number of channels";
            this.button_prog_ch_num.UseVisualStyleBackColor = true;
            this.button_prog_ch_num.Click += new System.EventHandler(this.button_prog_ch_num_Click);
            // 
            // button_get_ch_num
            // 
            this.button_get_ch_num.Enabled = false;
            this.button_get_ch_num.Location = new System.Drawing.Point(12, 96);
            this.button_get_ch_num.Name = "button_get_ch_num";
            this.button_get_ch_num.Size = new System.Drawing.Size(138, 34);
            this.button_get_ch_num.TabIndex = 1;
            this.button_get_ch_num.Text = "Read number of channels";
            this.button_get_ch_num.UseVisualStyleBackColor = true;
            this.button_get_ch_num.Click += new System.EventHandler(this.button_get_ch_num_Click);
            // 
            // textBox_num_channels
            // 
            this.textBox_num_channels.Location = new System.Drawing.Point(12, 68);
            this.textBox_num_channels.MaxLength = 3;
            this.textBox_num_channels.Name = "textBox_num_channels";
            this.textBox_num_channels.Size = new System.Drawing.Size(138, 20);
            this.textBox_num_channels.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(147, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Number of channels (decimal)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.textBox_num_channels);
            this.groupBox4.Controls.Add(this.button_get_ch_num);
            this.groupBox4.Controls.Add(this.button_prog_ch_num);
            this.groupBox4.Location = new System.Drawing.Point(194, 240);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(229, 182);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Number of channels available";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lb_relay8);
            this.groupBox5.Controls.Add(this.lb_relay7);
            this.groupBox5.Controls.Add(this.lb_relay6);
            this.groupBox5.Controls.Add(this.lb_relay5);
            this.groupBox5.Controls.Add(this.lb_relay4);
            this.groupBox5.Controls.Add(this.lb_relay3);
            this.groupBox5.Controls.Add(this.lb_relay2);
            this.groupBox5.Controls.Add(this.btn_resetRelayTotals);
            this.groupBox5.Controls.Add(this.btn_readRelayTotals);
            this.groupBox5.Controls.Add(this.btn_readMaxPulseDiff);
            this.groupBox5.Controls.Add(this.btn_readMinPulseWidth);
            this.groupBox5.Controls.Add(this.btn_writeMaxPulseDiff);
            this.groupBox5.Controls.Add(this.btn_writeMinPulseWidth);
            this.groupBox5.Controls.Add(this.lb_relay1);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.tb_maxPulseDiff);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.tb_minPulseWidth);
            this.groupBox5.Controls.Add(this.tb_relayVal8);
            this.groupBox5.Controls.Add(this.tb_relayVal7);
            this.groupBox5.Controls.Add(this.tb_relayVal6);
            this.groupBox5.Controls.Add(this.tb_relayVal5);
            this.groupBox5.Controls.Add(this.tb_relayVal4);
            this.groupBox5.Controls.Add(this.tb_relayVal3);
            this.groupBox5.Controls.Add(this.tb_relayVal2);
            this.groupBox5.Controls.Add(this.tb_relayVal1);
            this.groupBox5.Location = new System.Drawing.Point(12, 428);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(522, 141);
            this.groupBox5.TabIndex = 23;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Relay card settings";
            // 
            // tb_relayVal2
            // 
            this.tb_relayVal2.Location = new System.Drawing.Point(335, 36);
            this.tb_relayVal2.Name = "tb_relayVal2";
            this.tb_relayVal2.ReadOnly = true;
            this.tb_relayVal2.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal2.TabIndex = 10;
            // 
            // tb_relayVal3
            // 
            this.tb_relayVal3.Location = new System.Drawing.Point(396, 36);
            this.tb_relayVal3.Name = "tb_relayVal3";
            this.tb_relayVal3.ReadOnly = true;
            this.tb_relayVal3.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal3.TabIndex = 11;
            // 
            // tb_relayVal4
            // 
            this.tb_relayVal4.Location = new System.Drawing.Point(457, 36);
            this.tb_relayVal4.Name = "tb_relayVal4";
            this.tb_relayVal4.ReadOnly = true;
            this.tb_relayVal4.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal4.TabIndex = 12;
            // 
            // tb_relayVal5
            // 
            this.tb_relayVal5.Location = new System.Drawing.Point(274, 81);
            this.tb_relayVal5.Name = "tb_relayVal5";
            this.tb_relayVal5.ReadOnly = true;
            this.tb_relayVal5.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal5.TabIndex = 13;
            // 
            // tb_relayVal6
            // 
            this.tb_relayVal6.Location = new System.Drawing.Point(335, 81);
            this.tb_relayVal6.Name = "tb_relayVal6";
            this.tb_relayVal6.ReadOnly = true;
            this.tb_relayVal6.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal6.TabIndex = 14;
            // 
            // tb_relayVal7
            // 
            this.tb_relayVal7.Location = new System.Drawing.Point(396, 81);
            this.tb_relayVal7.Name = "tb_relayVal7";
            this.tb_relayVal7.ReadOnly = true;
            this.tb_relayVal7.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal7.TabIndex = 15;
            // 
            // tb_relayVal8
            // 
            this.tb_relayVal8.Location = new System.Drawing.Point(457, 81);
            this.tb_relayVal8.Name = "tb_relayVal8";
            this.tb_relayVal8.ReadOnly = true;
            this.tb_relayVal8.Size = new System.Drawing.Size(55, 20);
            this.tb_relayVal8.TabIndex = 16;
            // 
            // tb_minPulseWidth
            // 
            this.tb_minPulseWidth.Location = new System.Drawing.Point(15, 36);
            this.tb_minPulseWidth.MaxLength = 4;
            this.tb_minPulseWidth.Name = "tb_minPulseWidth";
            this.tb_minPulseWidth.Size = new System.Drawing.Size(127, 20);
            this.tb_minPulseWidth.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(126, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Minimum pulse width (ms)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(129, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Maximum pulse difference";
            // 
            // tb_maxPulseDiff
            // 
            this.tb_maxPulseDiff.Location = new System.Drawing.Point(15, 81);
            this.tb_maxPulseDiff.MaxLength = 8;
            this.tb_maxPulseDiff.Name = "tb_maxPulseDiff";
            this.tb_maxPulseDiff.Size = new System.Drawing.Size(127, 20);
            this.tb_maxPulseDiff.TabIndex = 22;
            // 
            // lb_relay1
            // 
            this.lb_relay1.AutoSize = true;
            this.lb_relay1.Location = new System.Drawing.Point(280, 20);
            this.lb_relay1.Name = "lb_relay1";
            this.lb_relay1.Size = new System.Drawing.Size(43, 13);
            this.lb_relay1.TabIndex = 23;
            this.lb_relay1.Tag = "1";
            this.lb_relay1.Text = "Relay 1";
            this.lb_relay1.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // btn_writeMinPulseWidth
            // 
            this.btn_writeMinPulseWidth.Location = new System.Drawing.Point(148, 34);
            this.btn_writeMinPulseWidth.Name = "btn_writeMinPulseWidth";
            this.btn_writeMinPulseWidth.Size = new System.Drawing.Size(43, 23);
            this.btn_writeMinPulseWidth.TabIndex = 25;
            this.btn_writeMinPulseWidth.Text = "Write";
            this.btn_writeMinPulseWidth.UseVisualStyleBackColor = true;
            this.btn_writeMinPulseWidth.Click += new System.EventHandler(this.btn_writeMinPulseWidth_Click);
            // 
            // btn_writeMaxPulseDiff
            // 
            this.btn_writeMaxPulseDiff.Location = new System.Drawing.Point(148, 79);
            this.btn_writeMaxPulseDiff.Name = "btn_writeMaxPulseDiff";
            this.btn_writeMaxPulseDiff.Size = new System.Drawing.Size(43, 23);
            this.btn_writeMaxPulseDiff.TabIndex = 26;
            this.btn_writeMaxPulseDiff.Text = "Write";
            this.btn_writeMaxPulseDiff.UseVisualStyleBackColor = true;
            this.btn_writeMaxPulseDiff.Click += new System.EventHandler(this.btn_writeMaxPulseDiff_Click);
            // 
            // btn_readMinPulseWidth
            // 
            this.btn_readMinPulseWidth.Location = new System.Drawing.Point(196, 34);
            this.btn_readMinPulseWidth.Name = "btn_readMinPulseWidth";
            this.btn_readMinPulseWidth.Size = new System.Drawing.Size(43, 23);
            this.btn_readMinPulseWidth.TabIndex = 27;
            this.btn_readMinPulseWidth.Text = "Read";
            this.btn_readMinPulseWidth.UseVisualStyleBackColor = true;
            this.btn_readMinPulseWidth.Click += new System.EventHandler(this.btn_readMinPulseWidth_Click);
            // 
            // btn_readMaxPulseDiff
            // 
            this.btn_readMaxPulseDiff.Location = new System.Drawing.Point(196, 79);
            this.btn_readMaxPulseDiff.Name = "btn_readMaxPulseDiff";
            this.btn_readMaxPulseDiff.Size = new System.Drawing.Size(43, 23);
            this.btn_readMaxPulseDiff.TabIndex = 28;
            this.btn_readMaxPulseDiff.Text = "Read";
            this.btn_readMaxPulseDiff.UseVisualStyleBackColor = true;
            this.btn_readMaxPulseDiff.Click += new System.EventHandler(this.btn_readMaxPulseDiff_Click);
            // 
            // btn_readRelayTotals
            // 
            this.btn_readRelayTotals.Location = new System.Drawing.Point(274, 107);
            this.btn_readRelayTotals.Name = "btn_readRelayTotals";
            this.btn_readRelayTotals.Size = new System.Drawing.Size(146, 23);
            this.btn_readRelayTotals.TabIndex = 29;
            this.btn_readRelayTotals.Text = "Read relay totals";
            this.btn_readRelayTotals.UseVisualStyleBackColor = true;
            this.btn_readRelayTotals.Click += new System.EventHandler(this.btn_readRelayTotals_Click);
            // 
            // btn_resetRelayTotals
            // 
            this.btn_resetRelayTotals.Enabled = false;
            this.btn_resetRelayTotals.Location = new System.Drawing.Point(426, 107);
            this.btn_resetRelayTotals.Name = "btn_resetRelayTotals";
            this.btn_resetRelayTotals.Size = new System.Drawing.Size(86, 23);
            this.btn_resetRelayTotals.TabIndex = 30;
            this.btn_resetRelayTotals.Text = "RESET totals";
            this.btn_resetRelayTotals.UseVisualStyleBackColor = true;
            this.btn_resetRelayTotals.Click += new System.EventHandler(this.btn_resetRelayTotals_Click);
            // 
            // lb_relay2
            // 
            this.lb_relay2.AutoSize = true;
            this.lb_relay2.Location = new System.Drawing.Point(341, 20);
            this.lb_relay2.Name = "lb_relay2";
            this.lb_relay2.Size = new System.Drawing.Size(43, 13);
            this.lb_relay2.TabIndex = 31;
            this.lb_relay2.Tag = "2";
            this.lb_relay2.Text = "Relay 2";
            this.lb_relay2.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay3
            // 
            this.lb_relay3.AutoSize = true;
            this.lb_relay3.Location = new System.Drawing.Point(402, 20);
            this.lb_relay3.Name = "lb_relay3";
            this.lb_relay3.Size = new System.Drawing.Size(43, 13);
            this.lb_relay3.TabIndex = 32;
            this.lb_relay3.Tag = "3";
            this.lb_relay3.Text = "Relay 3";
            this.lb_relay3.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay4
            // 
            this.lb_relay4.AutoSize = true;
            this.lb_relay4.Location = new System.Drawing.Point(463, 20);
            this.lb_relay4.Name = "lb_relay4";
            this.lb_relay4.Size = new System.Drawing.Size(43, 13);
            this.lb_relay4.TabIndex = 33;
            this.lb_relay4.Tag = "4";
            this.lb_relay4.Text = "Relay 4";
            this.lb_relay4.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay8
            // 
            this.lb_relay8.AutoSize = true;
            this.lb_relay8.Location = new System.Drawing.Point(463, 65);
            this.lb_relay8.Name = "lb_relay8";
            this.lb_relay8.Size = new System.Drawing.Size(43, 13);
            this.lb_relay8.TabIndex = 37;
            this.lb_relay8.Tag = "8";
            this.lb_relay8.Text = "Relay 8";
            this.lb_relay8.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay7
            // 
            this.lb_relay7.AutoSize = true;
            this.lb_relay7.Location = new System.Drawing.Point(402, 65);
            this.lb_relay7.Name = "lb_relay7";
            this.lb_relay7.Size = new System.Drawing.Size(43, 13);
            this.lb_relay7.TabIndex = 36;
            this.lb_relay7.Tag = "7";
            this.lb_relay7.Text = "Relay 7";
            this.lb_relay7.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay6
            // 
            this.lb_relay6.AutoSize = true;
            this.lb_relay6.Location = new System.Drawing.Point(341, 65);
            this.lb_relay6.Name = "lb_relay6";
            this.lb_relay6.Size = new System.Drawing.Size(43, 13);
            this.lb_relay6.TabIndex = 35;
            this.lb_relay6.Tag = "6";
            this.lb_relay6.Text = "Relay 6";
            this.lb_relay6.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // lb_relay5
            // 
            this.lb_relay5.AutoSize = true;
            this.lb_relay5.Location = new System.Drawing.Point(280, 65);
            this.lb_relay5.Name = "lb_relay5";
            this.lb_relay5.Size = new System.Drawing.Size(43, 13);
            this.lb_relay5.TabIndex = 34;
            this.lb_relay5.Tag = "5";
            this.lb_relay5.Text = "Relay 5";
            this.lb_relay5.Click += new System.EventHandler(this.lb_relay_Click);
            // 
            // ExpertModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 594);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.button_fw_update);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip_exfrm);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpertModeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expert Mode";
            this.toolStrip_exfrm.ResumeLayout(false);
            this.toolStrip_exfrm.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button_freq_prog;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ToolStrip toolStrip_exfrm;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_wr_single_reg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox_wr_reg_add;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button_rd_sing_reg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button_write_mod_addr;
        private System.Windows.Forms.CheckBox chb_radioMetrix;
        private System.Windows.Forms.Button button_fw_update;
        public System.Windows.Forms.TextBox tb_relayVal1;
        private System.Windows.Forms.Button button_prog_ch_num;
        private System.Windows.Forms.Button button_get_ch_num;
        private System.Windows.Forms.TextBox textBox_num_channels;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btn_readRelayTotals;
        private System.Windows.Forms.Button btn_readMaxPulseDiff;
        private System.Windows.Forms.Button btn_readMinPulseWidth;
        private System.Windows.Forms.Button btn_writeMaxPulseDiff;
        private System.Windows.Forms.Button btn_writeMinPulseWidth;
        private System.Windows.Forms.Label lb_relay1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_maxPulseDiff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb_minPulseWidth;
        public System.Windows.Forms.TextBox tb_relayVal8;
        public System.Windows.Forms.TextBox tb_relayVal7;
        public System.Windows.Forms.TextBox tb_relayVal6;
        public System.Windows.Forms.TextBox tb_relayVal5;
        public System.Windows.Forms.TextBox tb_relayVal4;
        public System.Windows.Forms.TextBox tb_relayVal3;
        public System.Windows.Forms.TextBox tb_relayVal2;
        private System.Windows.Forms.Button btn_resetRelayTotals;
        private System.Windows.Forms.Label lb_relay8;
        private System.Windows.Forms.Label lb_relay7;
        private System.Windows.Forms.Label lb_relay6;
        private System.Windows.Forms.Label lb_relay5;
        private System.Windows.Forms.Label lb_relay4;
        private System.Windows.Forms.Label lb_relay3;
        private System.Windows.Forms.Label lb_relay2;
    }
}
