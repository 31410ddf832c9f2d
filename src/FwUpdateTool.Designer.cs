namespace IxsaNor
{
    partial class FwUpdateTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.progressBar_Update = new System.Windows.Forms.ProgressBar();
            this.button_Search = new System.Windows.Forms.Button();
            this.button_Update = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.listBox_Dev = new System.Windows.Forms.ListBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.button_CANET410Get = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.button_CANET410Recover = new System.Windows.Forms.Button();
            this.button_CANET410Search = new System.Windows.Forms.Button();
            this.button_CANET410Reset = new System.Windows.Forms.Button();
            this.button_CANET410Cfg = new System.Windows.Forms.Button();
            this.openFileDialog_NewBin = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_NetCard = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_Dev = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.progressBar_Update);
            this.groupBox5.Controls.Add(this.button_Search);
            this.groupBox5.Controls.Add(this.button_Update);
            this.groupBox5.Controls.Add(this.label60);
            this.groupBox5.Controls.Add(this.label56);
            this.groupBox5.Controls.Add(this.listBox_Dev);
            this.groupBox5.Controls.Add(this.label57);
            this.groupBox5.Controls.Add(this.label58);
            this.groupBox5.Controls.Add(this.button_CANET410Get);
            this.groupBox5.Controls.Add(this.label59);
            this.groupBox5.Controls.Add(this.button_CANET410Recover);
            this.groupBox5.Controls.Add(this.button_CANET410Search);
            this.groupBox5.Controls.Add(this.button_CANET410Reset);
            this.groupBox5.Controls.Add(this.button_CANET410Cfg);
            this.groupBox5.Location = new System.Drawing.Point(16, 63);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(687, 293);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "设备列表";
            // 
            // progressBar_Update
            // 
            this.progressBar_Update.Location = new System.Drawing.Point(36, 128);
            this.progressBar_Update.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar_Update.Name = "progressBar_Update";
            this.progressBar_Update.Size = new System.Drawing.Size(617, 31);
            this.progressBar_Update.TabIndex = 18;
            // 
            // button_Search
            // 
            this.button_Search.AutoSize = true;
            this.button_Search.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Search.Location = new System.Drawing.Point(449, 247);
            this.button_Search.Margin = new System.Windows.Forms.Padding(4);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(109, 35);
            this.button_Search.TabIndex = 13;
            this.button_Search.Text = "搜索设备";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.Button_SearchClick);
            // 
            // button_Update
            // 
            this.button_Update.AutoSize = true;
            this.button_Update.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Update.Location = new System.Drawing.Point(567, 247);
            this.button_Update.Margin = new System.Windows.Forms.Padding(4);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(109, 35);
            this.button_Update.TabIndex = 15;
            this.button_Update.Text = "固件升级";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.Button_UpdateClick);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label60.Location = new System.Drawing.Point(496, 23);
            this.label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(72, 16);
            this.label60.TabIndex = 12;
            this.label60.Text = "固件版本";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label56.Location = new System.Drawing.Point(384, 23);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(72, 16);
            this.label56.TabIndex = 10;
            this.label56.Text = "设备系列";
            // 
            // listBox_Dev
            // 
            this.listBox_Dev.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_Dev.FormattingEnabled = true;
            this.listBox_Dev.ItemHeight = 16;
            this.listBox_Dev.Location = new System.Drawing.Point(12, 47);
            this.listBox_Dev.Margin = new System.Windows.Forms.Padding(4);
            this.listBox_Dev.Name = "listBox_Dev";
            this.listBox_Dev.ScrollAlwaysVisible = true;
            this.listBox_Dev.Size = new System.Drawing.Size(663, 180);
            this.listBox_Dev.TabIndex = 9;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.Location = new System.Drawing.Point(572, 23);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(72, 16);
            this.label57.TabIndex = 8;
            this.label57.Text = "设备型号";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label58.Location = new System.Drawing.Point(252, 23);
            this.label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(56, 16);
            this.label58.TabIndex = 7;
            this.label58.Text = "IP地址";
            // 
            // button_CANET410Get
            // 
            this.button_CANET410Get.AutoSize = true;
            this.button_CANET410Get.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CANET410Get.Location = new System.Drawing.Point(129, 652);
            this.button_CANET410Get.Margin = new System.Windows.Forms.Padding(4);
            this.button_CANET410Get.Name = "button_CANET410Get";
            this.button_CANET410Get.Size = new System.Drawing.Size(152, 35);
            this.button_CANET410Get.TabIndex = 11;
            this.button_CANET410Get.Text = "获取设备参数";
            this.button_CANET410Get.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.Location = new System.Drawing.Point(76, 23);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(64, 16);
            this.label59.TabIndex = 6;
            this.label59.Text = "MAC地址";
            // 
            // button_CANET410Recover
            // 
            this.button_CANET410Recover.AutoSize = true;
            this.button_CANET410Recover.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CANET410Recover.Location = new System.Drawing.Point(524, 652);
            this.button_CANET410Recover.Margin = new System.Windows.Forms.Padding(4);
            this.button_CANET410Recover.Name = "button_CANET410Recover";
            this.button_CANET410Recover.Size = new System.Drawing.Size(152, 35);
            this.button_CANET410Recover.TabIndex = 10;
            this.button_CANET410Recover.Text = "恢复出厂设置";
            this.button_CANET410Recover.UseVisualStyleBackColor = true;
            // 
            // button_CANET410Search
            // 
            this.button_CANET410Search.AutoSize = true;
            this.button_CANET410Search.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CANET410Search.Location = new System.Drawing.Point(12, 651);
            this.button_CANET410Search.Margin = new System.Windows.Forms.Padding(4);
            this.button_CANET410Search.Name = "button_CANET410Search";
            this.button_CANET410Search.Size = new System.Drawing.Size(109, 35);
            this.button_CANET410Search.TabIndex = 7;
            this.button_CANET410Search.Text = "搜索设备";
            this.button_CANET410Search.UseVisualStyleBackColor = true;
            // 
            // button_CANET410Reset
            // 
            this.button_CANET410Reset.AutoSize = true;
            this.button_CANET410Reset.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CANET410Reset.Location = new System.Drawing.Point(407, 652);
            this.button_CANET410Reset.Margin = new System.Windows.Forms.Padding(4);
            this.button_CANET410Reset.Name = "button_CANET410Reset";
            this.button_CANET410Reset.Size = new System.Drawing.Size(109, 35);
            this.button_CANET410Reset.TabIndex = 9;
            this.button_CANET410Reset.Text = "重启设备";
            this.button_CANET410Reset.UseVisualStyleBackColor = true;
            // 
            // button_CANET410Cfg
            // 
            this.button_CANET410Cfg.AutoSize = true;
            this.button_CANET410Cfg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CANET410Cfg.Location = new System.Drawing.Point(289, 652);
            this.button_CANET410Cfg.Margin = new System.Windows.Forms.Padding(4);
            this.button_CANET410Cfg.Name = "button_CANET410Cfg";
            this.button_CANET410Cfg.Size = new System.Drawing.Size(109, 35);
            this.button_CANET410Cfg.TabIndex = 8;
            this.button_CANET410Cfg.Text = "配置设备";
            this.button_CANET410Cfg.UseVisualStyleBackColor = true;
            // 
            // openFileDialog_NewBin
            // 
            this.openFileDialog_NewBin.FileName = "openFileDialog_NewBin";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(16, 360);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(687, 23);
            this.label2.TabIndex = 18;
            this.label2.Text = "1、PN_H750系列和电脑网口直连，不要再接其它设备！！！其它系列无所谓";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 406);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(687, 23);
            this.label3.TabIndex = 19;
            this.label3.Text = "3、等弹出固件升级成功等3-10s左右SYS灯亮起再重上电就行了";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(16, 383);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(687, 23);
            this.label4.TabIndex = 20;
            this.label4.Text = "2、打开软件，搜索设备，选中设备，点击固件升级，选择固件\n";
            this.label4.Click += new System.EventHandler(this.Label4Click);
            // 
            // comboBox_NetCard
            // 
            this.comboBox_NetCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_NetCard.FormattingEnabled = true;
            this.comboBox_NetCard.Items.AddRange(new object[] {"选择电脑和网关通讯的网卡"});
            this.comboBox_NetCard.Location = new System.Drawing.Point(410, 32);
            this.comboBox_NetCard.Name = "comboBox_NetCard";
            this.comboBox_NetCard.Size = new System.Drawing.Size(293, 24);
            this.comboBox_NetCard.TabIndex = 63;
            this.comboBox_NetCard.SelectedIndexChanged += new System.EventHandler(this.ComboBox_NetCardSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(410, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 62;
            this.label1.Text = "选择电脑和网关通讯的网卡";
            // 
            // comboBox_Dev
            // 
            this.comboBox_Dev.AutoCompleteCustomSource.AddRange(new string[] {
            "TCP232-110",
            "CANET-210",
            "ADIO-I_TCP",
            "CAN(FD)NET-210",
            "PN_H750",
            "ADIO-I_EIP"});
            this.comboBox_Dev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dev.FormattingEnabled = true;
            this.comboBox_Dev.Items.AddRange(new object[] {
            "选择产品系列",
            "ADIO-I_TCP",
            "PN_H750",
            "EtherNet/IP"});
            this.comboBox_Dev.Location = new System.Drawing.Point(16, 32);
            this.comboBox_Dev.Name = "comboBox_Dev";
            this.comboBox_Dev.Size = new System.Drawing.Size(293, 24);
            this.comboBox_Dev.TabIndex = 65;
            this.comboBox_Dev.SelectedIndexChanged += new System.EventHandler(this.ComboBox_DevSelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 64;
            this.label5.Text = "选择产品系列";
            // 
            // FwUpdateTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 438);
            this.Controls.Add(this.comboBox_Dev);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBox_NetCard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox5);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FwUpdateTool";
            this.Text = "FwUpdate Tool v1.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FwUpdateToolFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FwUpdateToolFormClosed);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ListBox listBox_Dev;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Button button_CANET410Get;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Button button_CANET410Recover;
        private System.Windows.Forms.Button button_CANET410Search;
        private System.Windows.Forms.Button button_CANET410Reset;
        private System.Windows.Forms.Button button_CANET410Cfg;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.Button button_Update;
        private System.Windows.Forms.OpenFileDialog openFileDialog_NewBin;
        private System.Windows.Forms.ProgressBar progressBar_Update;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public int dataGridViewChangeFlag = 0;
        private System.Windows.Forms.ComboBox comboBox_NetCard;
        private System.Windows.Forms.Label label1;

        private System.Threading.Thread sendThread = null;
        private System.Threading.Thread receiveThread = null;

        private bool netCardSelectFirst = true;

        //发送数据
        public int sendFlag = 0;
        public byte[] sendBuffer = new byte[65536];
        public int sendCount = 0;
        //接收数据
        public int receiveFlag = 0;
        public byte[] receiveBuffer = new byte[65536];
        public int receiveCount = 0;

        const System.UInt16 SEND_PORT = 10006;
        const System.UInt16 RECEIVE_PORT = 10008;

        const byte COMMAND_SEARCH = 1;
        const byte COMMAND_UPDATE = 7;

        public System.Net.Sockets.Socket udpSocket;


        private System.Windows.Forms.ComboBox comboBox_Dev;
        private System.Windows.Forms.Label label5;
    }
}
