/*
 * Serves as a serial-port setup tool for two CAN converter models: it reads and writes their CAN
 * baud rates and sends them new firmware in 256-byte blocks. Each request is built in sendBuffer
 * and written from a UI click handler. The handler then polls receiveCount while the DataReceived
 * handler, on a serial worker thread, appends the reply into receiveBuffer. The reply counts as
 * good only if its length matches what the request expects. The device combo box decides which
 * frame layout is used, and the open-port button's caption doubles as the port's open or closed
 * state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace IxsaNor
{
	public class CANFD_Circle : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Device;
		private System.Windows.Forms.ProgressBar progressBar_Update;
		private System.Windows.Forms.Label label_CanCircleNomBaud;
		private System.Windows.Forms.TextBox textBox_Baud;
		private System.Windows.Forms.Button button_Update;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button_OpenCom;
		private System.Windows.Forms.ComboBox comboBox_ComPort;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_Set;
        private System.Windows.Forms.Button button_Get;
        private System.Windows.Forms.OpenFileDialog openFileDialog_NewBin;
        private System.IO.Ports.SerialPort serialPort_Cfg;
        private Button button_SearchCom;
        private Label label_CanFdCircleDataBaud;
        private Label label_CanFdCircle5000_5000000;
        private TextBox textBox_DataBaud;
        /// <summary>
        /// 串口发送标志
        /// </summary>
        public int sendFlag = 0;
        /// <summary>
        /// 串口发送字节缓冲
        /// </summary>
        public byte[] sendBuffer = new byte[0x10000]; // 串口发送数据缓冲
        public int sendCount = 0;//发送字节数
        /// <summary>
        /// 串口接收成功接收标志
        /// </summary>
        public int receiveFlag = 0;
        /// <summary>
        /// 串口接收字节缓冲
        /// </summary>
        public byte[] receiveBuffer = new byte[0x10000]; // 串口接收数据缓冲
        /// <summary>
        /// receiveCount is written by both the click handlers (reset to 0) and the DataReceived
        /// handler (advanced), and the handlers judge success by its final value.
        /// </summary>
        public int receiveCount = 0;//接收字节数
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		public CANFD_Circle()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Setting the index raises ComboBox_DeviceSelectedIndexChanged, so the labels start in
			// the SG-CanCircle layout with the FD data-rate controls hidden.
			comboBox_Device.SelectedIndex = 0;
			progressBar_Update.Visible = false;
			comboBox_ComPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
			if (comboBox_ComPort.Items.Count > 0)
				comboBox_ComPort.SelectedIndex = 0;
		}

        /// <summary>
        /// This runs on a serial worker thread. It appends at receiveCount, so each request must
        /// reset receiveCount to 0 before it is written, or a quick reply is counted and lost.
        /// </summary>
        private void SerialPort_CfgDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Reads whatever is waiting and loops until the driver buffer is empty, so one event
            // can collect several chunks of a reply; receiveBuffer has 0x10000 bytes of room from
            // receiveCount onward.
            do
            {
                int n = serialPort_Cfg.BytesToRead;
                serialPort_Cfg.Read(receiveBuffer, receiveCount, n); // ReadBuf
                receiveCount += n;
            }
            while (serialPort_Cfg.BytesToRead > 0);
        }

        private void ComboBox_DeviceSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the label and the data-rate controls change here; the choice is read again from
            // comboBox_Device.Text on every Get and Set click.
            if (comboBox_Device.Text.Trim() == "SG-CanCircle")
            {
                label_CanCircleNomBaud.Text = "CAN波特率：";
                label_CanFdCircleDataBaud.Visible = false;
                textBox_DataBaud.Visible = false;
                label_CanFdCircle5000_5000000.Visible = false;
            }
            else if (comboBox_Device.Text.Trim() == "SG-CanFdCircle")
            {
                label_CanCircleNomBaud.Text = "FD名义波特率：";
                label_CanFdCircleDataBaud.Visible = true;
                textBox_DataBaud.Visible = true;
                label_CanFdCircle5000_5000000.Visible = true;
            }
        }

        private void Button_CanCircleOpenComClick(object sender, EventArgs e)
        {
            // The button caption is the only record of whether this form opened the port, so every
            // path that closes the port also restores the caption.
            if (button_OpenCom.Text.Trim() == "打开串口")
            {
                // An empty box or the text "COMO" is refused before any port settings are touched.
                if (comboBox_ComPort.Text == "COMO" || comboBox_ComPort.Text == "")
                    MessageBox.Show("串口不存在，请选择正确串口！", "Error");
                else
                {
                    serialPort_Cfg.PortName = comboBox_ComPort.Text;
                    // The configuration link always runs at 9600 baud, 8 data bits, 1 stop bit, no
                    // parity, whatever CAN rate is being configured.
                    serialPort_Cfg.BaudRate = 9600;
                    serialPort_Cfg.DataBits = 8;
                    serialPort_Cfg.StopBits = System.IO.Ports.StopBits.One;
                    serialPort_Cfg.Parity = System.IO.Ports.Parity.None;
                    try {
                        serialPort_Cfg.Open();
                    } catch {
                        // The caption stays unchanged on failure, so the next click tries to open
                        // the port again.
                        MessageBox.Show("打开串口失败，请关闭其他占用此串口的程序！", "Error");
                        return ;
                    }
                    button_OpenCom.Text = "关闭串口";
                }
            }
            else if (button_OpenCom.Text == "关闭串口")
            {
                serialPort_Cfg.Close();
                button_OpenCom.Text = "打开串口";
            }
        }

        private void Button_CanCircleSearchComClick(object sender, EventArgs e)
        {
            // Clearing the text first drops any hand-typed port name, so only names found now can
            // be chosen.
            comboBox_ComPort.Text = "";
            comboBox_ComPort.Items.Clear();
            comboBox_ComPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            if (comboBox_ComPort.Items.Count > 0)
                comboBox_ComPort.SelectedIndex = 0;

            // Setting SelectedIndex above already closes an open port through
            // ComboBox_CanCircleComPortSelectedIndexChanged; this check also covers the case where
            // no ports are found and no index is set.
            if (serialPort_Cfg.IsOpen == true)
            {
                serialPort_Cfg.Close();
                button_OpenCom.Text = "打开串口";
            }
        }

        private void Button_CanCircleGetClick(object sender, EventArgs e)
        {
            if (serialPort_Cfg.IsOpen == false)
            { MessageBox.Show("请打开串口！", "Error"); return; }
            if (comboBox_Device.Text.Trim() == "SG-CanCircle")
            {
                // The request is eight bytes: 1, 3, a zero start field, a count of 2 in bytes 4–5,
                // then the two bytes from MyTool.modbusCrc over the first six, high byte first.
                sendBuffer[0] = 1;
                sendBuffer[1] = 3;
                sendBuffer[2] = 0;
                sendBuffer[3] = 0;
                sendBuffer[4] = 0;
                sendBuffer[5] = 2;
                ushort crc = MyTool.modbusCrc(6, sendBuffer);
                sendBuffer[6] = Convert.ToByte((crc >> 8) & 0xFF);
                sendBuffer[7] = Convert.ToByte((crc >> 0) & 0xFF);
                sendCount = 8;
                // receiveCount is reset before Write, as the DataReceived summary requires.
                receiveCount = 0;
                receiveFlag = 1;
                sendFlag = 1;
                serialPort_Cfg.Write(sendBuffer, 0, sendCount);
                // Each pass sleeps about 1 ms, so the wait gives up after at least 600 passes; the
                // UI thread is blocked meanwhile, while the serial thread keeps filling the
                // buffer.
                UInt32 waitCount = 0;
                while (receiveCount < 9)
                {
                    System.Threading.Thread.Sleep(1);
                    if (++waitCount >= 600)
                        break;
                }
                sendFlag = 0;
                receiveFlag = 0;
                // A 9-byte reply holds 3 header bytes, a 4-byte rate in bytes 3–6 and 2 trailing
                // bytes; any other length, including a short one left by the timeout, is reported
                // with the count received.
                if (receiveCount != 9)
                    MessageBox.Show("波特率获取失败(" + receiveCount.ToString() + ")，请重试", "ERROR");
                else
                {
                    // Assembles bytes 3–6 big-endian: for example 00 07 A1 20 gives 0x0007A120 =
                    // 500000.
                    UInt32 baud = Convert.ToUInt32(receiveBuffer[3]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[4]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[5]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[6]); baud <<= 0;
                    textBox_Baud.Text = Convert.ToString(baud);
                    MessageBox.Show("波特率获取成功！", "SUCCESS");
                }
            }
            else if (comboBox_Device.Text.Trim() == "SG-CanFdCircle")
            {
                sendBuffer[0] = 1;
                sendBuffer[1] = 3;
                sendBuffer[2] = 0;
                sendBuffer[3] = 0;
                sendBuffer[4] = 0;
                // For the FD model the count field is 4, and the reply grows to 13 bytes so it can
                // carry two 4-byte rates.
                sendBuffer[5] = 4;
                ushort crc = MyTool.modbusCrc(6, sendBuffer);
                sendBuffer[6] = Convert.ToByte((crc >> 8) & 0xFF);
                sendBuffer[7] = Convert.ToByte((crc >> 0) & 0xFF);
                sendCount = 8;
                receiveCount = 0;
                receiveFlag = 1;
                sendFlag = 1;
                serialPort_Cfg.Write(sendBuffer, 0, sendCount);
                UInt32 waitCount = 0;
                while (receiveCount < 13)
                {
                    System.Threading.Thread.Sleep(1);
                    if (++waitCount >= 600)
                        break;
                }
                sendFlag = 0;
                receiveFlag = 0;
                if (receiveCount != 13)
                    MessageBox.Show("波特率获取失败(" + receiveCount.ToString() + ")，请重试", "ERROR");
                else
                {
                    // Bytes 3–6 hold the nominal rate and bytes 7–10 the data rate, both
                    // big-endian, and bytes 11–12 close the reply.
                    UInt32 baud = Convert.ToUInt32(receiveBuffer[3]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[4]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[5]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[6]); baud <<= 0;
                    textBox_Baud.Text = Convert.ToString(baud);
                    baud = Convert.ToUInt32(receiveBuffer[7]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[8]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[9]); baud <<= 8;
                    baud |= Convert.ToUInt32(receiveBuffer[10]); baud <<= 0;
                    textBox_DataBaud.Text = Convert.ToString(baud);
                    MessageBox.Show("波特率获取成功！", "SUCCESS");
                }
            }
        }

        private void Button_CanCircleSetClick(object sender, EventArgs e)
        {
            if (serialPort_Cfg.IsOpen == false)
            { MessageBox.Show("请打开串口！", "Error"); return; }
            if (comboBox_Device.Text.Trim() == "SG-CanCircle")
            {
                // If parsing fails, TryParse leaves baud at 0, which the range check below then
                // rejects.
                UInt32.TryParse(textBox_Baud.Text.Trim(), out UInt32 baud);
                // The nominal rate must be 5000..1000000. An out-of-range value, or text that is no
                // number and so reads as 0, resets the box to 20000 and sends nothing.
                if (baud < 5000 || baud > 1000000)
                {
                    MessageBox.Show("波特率范围5000-1000000bps", "Error");
                    textBox_Baud.Text = "20000";
                    return;
                }

                // The write frame is 1, 16, a zero start field, a count of 2, a byte count of 4,
                // the rate big-endian in bytes 7–10, and the two check bytes over the first 11.
                // For example, 250000 = 0x0003D090 goes out as 00 03 D0 90.
                sendBuffer[0] = 1;
                sendBuffer[1] = 16;
                sendBuffer[2] = 0;
                sendBuffer[3] = 0;
                sendBuffer[4] = 0;
                sendBuffer[5] = 2;
                sendBuffer[6] = 4;
                sendBuffer[7] = Convert.ToByte((baud >> (8 * 3)) & 0xFF);
                sendBuffer[8] = Convert.ToByte((baud >> (8 * 2)) & 0xFF);
                sendBuffer[9] = Convert.ToByte((baud >> (8 * 1)) & 0xFF);
                sendBuffer[10] = Convert.ToByte((baud >> (8 * 0)) & 0xFF);
                ushort crc = MyTool.modbusCrc(11, sendBuffer);
                sendBuffer[11] = Convert.ToByte((crc >> 8) & 0xFF);
                sendBuffer[12] = Convert.ToByte((crc >> 0) & 0xFF);

                sendCount = 13;
                receiveCount = 0;
                receiveFlag = 1;
                sendFlag = 1;
                serialPort_Cfg.Write(sendBuffer, 0, sendCount); //发送数据
                UInt32 waitCount = 0;
                // The wait ends as soon as 7 bytes are in, so it accepts a 7-byte reply, and an
                // 8-byte one only if the last byte arrived by the time of the check below.
                while (receiveCount < 7)
                {
                    System.Threading.Thread.Sleep(1);
                    if (++waitCount >= 600)
                        break;
                }
                sendFlag = 0;
                receiveFlag = 0;
                if (receiveCount != 8 && receiveCount != 7)
                    MessageBox.Show("波特率配置失败(" + receiveCount.ToString() + ")，请重试", "ERROR");
                else
                    MessageBox.Show("波特率配置成功！", "SUCCESS");
            }
            else if (comboBox_Device.Text.Trim() == "SG-CanFdCircle")
            {
                // The nominal rate keeps the 5000–1000000 range used by the other model; the data
                // rate, checked next, allows up to 5000000. Either failure resets only its own box
                // to 20000 and sends nothing.
                UInt32.TryParse(textBox_Baud.Text.Trim(), out UInt32 baud);
                if (baud < 5000 || baud > 1000000)
                {
                    MessageBox.Show("波特率范围5000-1000000bps", "Error");
                    textBox_Baud.Text = "20000";
                    return;
                }
                UInt32.TryParse(textBox_DataBaud.Text.Trim(), out UInt32 dataBaud);
                if (dataBaud < 5000 || dataBaud > 5000000)
                {
                    MessageBox.Show("波特率范围5000-5000000bps", "Error");
                    textBox_DataBaud.Text = "20000";
                    return;
                }

                // The FD frame has a count of 4 and a byte count of 8, with the nominal rate in
                // bytes 7–10 and the data rate in bytes 11–14, so the check bytes move to 15–16
                // and the frame is 17 bytes.
                sendBuffer[0] = 1;
                sendBuffer[1] = 16;
                sendBuffer[2] = 0;
                sendBuffer[3] = 0;
                sendBuffer[4] = 0;
                sendBuffer[5] = 4;
                sendBuffer[6] = 8;
                sendBuffer[7] = Convert.ToByte((baud >> (8 * 3)) & 0xFF);
                sendBuffer[8] = Convert.ToByte((baud >> (8 * 2)) & 0xFF);
                sendBuffer[9] = Convert.ToByte((baud >> (8 * 1)) & 0xFF);
                sendBuffer[10] = Convert.ToByte((baud >> (8 * 0)) & 0xFF);
                sendBuffer[11] = Convert.ToByte((dataBaud >> (8 * 3)) & 0xFF);
                sendBuffer[12] = Convert.ToByte((dataBaud >> (8 * 2)) & 0xFF);
                sendBuffer[13] = Convert.ToByte((dataBaud >> (8 * 1)) & 0xFF);
                sendBuffer[14] = Convert.ToByte((dataBaud >> (8 * 0)) & 0xFF);
                ushort crc = MyTool.modbusCrc(15, sendBuffer);
                sendBuffer[15] = Convert.ToByte((crc >> 8) & 0xFF);
                sendBuffer[16] = Convert.ToByte((crc >> 0) & 0xFF);

                sendCount = 17;
                receiveCount = 0;
                receiveFlag = 1;
                sendFlag = 1;
                serialPort_Cfg.Write(sendBuffer, 0, sendCount); //发送数据
                UInt32 waitCount = 0;
                // Here only an exact 8-byte reply counts as success.
                while (receiveCount < 8)
                {
                    System.Threading.Thread.Sleep(1);
                    if (++waitCount >= 600)
                        break;
                }
                sendFlag = 0;
                receiveFlag = 0;
                if (receiveCount != 8)
                    MessageBox.Show("波特率配置失败(" + receiveCount.ToString() + ")，请重试", "ERROR");
                else
                    MessageBox.Show("波特率配置成功！", "SUCCESS");
            }
        }

        private void Button_CanCircleUpdateClick(object sender, EventArgs e)
        {
            if (serialPort_Cfg.IsOpen == false)
            { MessageBox.Show("请打开串口！", "Error"); return; }

            openFileDialog_NewBin.InitialDirectory = Application.StartupPath;
            // Only files with the .SgEle extension are offered.
            openFileDialog_NewBin.Filter = "*SG固件|*.SgEle";
            openFileDialog_NewBin.RestoreDirectory = true;
            if (openFileDialog_NewBin.ShowDialog() != DialogResult.OK)
                return;
            string strPath = openFileDialog_NewBin.FileName;
            BinaryReader reader = new BinaryReader(new FileStream(strPath, FileMode.Open, FileAccess.Read));
            Int64 fileLen = reader.BaseStream.Length;
            // Rounds the image up to whole 256-byte blocks: a 1000-byte file becomes 1024 bytes,
            // that is 4 blocks, and the 24 padding bytes are filled with 0xFF below.
            if ((fileLen % 256) != 0)
                fileLen = (fileLen / 256 + 1) * 256;
            Byte[] BinBuf = new Byte[fileLen];
            for (Int64 i = 0; i < reader.BaseStream.Length; ++i)
                BinBuf[i] = reader.ReadByte();
            for (Int64 i = reader.BaseStream.Length; i < fileLen; ++i)
                BinBuf[i] = 0xFF;
            reader.Close();
            progressBar_Update.Visible = true;
            progressBar_Update.Minimum = 0;
            // The maximum is the last block index, 3 in the 4-block example, and PerformStep runs
            // once before each block is sent.
            progressBar_Update.Maximum = (Int32)(fileLen / 256 - 1);
            progressBar_Update.Value = 0;
            progressBar_Update.Step = 1;

            UInt32 addr = 0;
            for (addr = 0; addr < (fileLen / 256); ++addr)
            {
                progressBar_Update.PerformStep();
                for (Int32 i = 0; i < 256; ++i)
                    sendBuffer[6 + i] = BinBuf[(256 * addr) + i];
                // The last block is sent with index 0xFFFFFFFF in place of its real index; this
                // both marks the end for the device and ends the loop, because each branch below
                // returns once addr holds that value.
                if (addr == (fileLen / 256 - 1))
                    addr = 0xFFFFFFFF;
                Int32 j = 0;
                // The header is 1, 0x41 and the 4-byte block index big-endian; for block 2 the
                // header is 01 41 00 00 00 02.
                sendBuffer[j++] = 1;
                sendBuffer[j++] = 0x41;
                sendBuffer[j++] = Convert.ToByte((addr >> (8 * 3)) & 0xFF);
                sendBuffer[j++] = Convert.ToByte((addr >> (8 * 2)) & 0xFF);
                sendBuffer[j++] = Convert.ToByte((addr >> (8 * 1)) & 0xFF);
                sendBuffer[j++] = Convert.ToByte((addr >> (8 * 0)) & 0xFF);
                // This block uses a one-byte additive sum in place of the CRC used by the baud
                // frames: the low 8 bits of the sum of all 262 header and data bytes, stored in
                // byte 262 for a 263-byte frame.
                UInt32 crc = 0;
                for (Int32 i = 0; i < (6 + 256); ++i)
                    crc += sendBuffer[i];
                sendBuffer[262] = Convert.ToByte(crc & 0xFF);

                Int32 k;
                // Each block is sent at most four times (k = 0..3). A try fails on a timeout, on a
                // reply of the wrong length, or on an acknowledgement that does not name the
                // expected block.
                for (k = 0; k <= 3; ++k)
                {
                    sendCount = 263;
                    // The reset has to come before each retry's Write, or bytes left over from the
                    // previous try would count toward the 6-byte reply.
                    receiveCount = 0;
                    receiveFlag = 1;
                    sendFlag = 1;
                    serialPort_Cfg.Write(sendBuffer, 0, sendCount); //发送数据
                    UInt32 waitCount = 0;
                    while (receiveCount < 6)
                    {
                        System.Threading.Thread.Sleep(1);
                        if (++waitCount >= 600)
                            break;
                    }
                    sendFlag = 0;
                    receiveFlag = 0;
                    if (receiveCount == 6)//应答的再校验
                    {
                        // Bytes 2–5 of the 6-byte reply hold a big-endian block number that must
                        // equal the count of blocks accepted so far. In the 4-block example,
                        // blocks 0, 1 and 2 expect 1, 2 and 3, and the final 0xFFFFFFFF block
                        // expects 4.
                        UInt32 ackBlock = Convert.ToUInt32(receiveBuffer[2]); ackBlock <<= 8;
                        ackBlock |= Convert.ToUInt32(receiveBuffer[3]); ackBlock <<= 8;
                        ackBlock |= Convert.ToUInt32(receiveBuffer[4]); ackBlock <<= 8;
                        ackBlock |= Convert.ToUInt32(receiveBuffer[5]); ackBlock <<= 0;
                        if (addr < 0xFFFFFFFF && ackBlock == (addr + 1))
                            break;
                        if (addr >= 0xFFFFFFFF && ackBlock == (fileLen / 256))
                            break;
                    }
                }
                // k reaches 4 only when all four tries failed; the message shows the byte count
                // from the last try.
                if (k > 3)
                {
                    progressBar_Update.Visible = false;
                    MessageBox.Show("固件升级失败(" + receiveCount.ToString() + ")，FAILED");
                    return;
                }
                // Reaching here with the end marker means the final block was acknowledged.
                if (addr == 0xFFFFFFFF)
                {
                    progressBar_Update.Visible = false;
                    MessageBox.Show("固件升级成功", "SUCCERR");
                    return;
                }
            }
        }

        private void ComboBox_CanCircleComPortSelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a different port closes the open one, so the next open uses the new name.
            if (serialPort_Cfg.IsOpen == true)
            {
                serialPort_Cfg.Close();
                button_OpenCom.Text = "打开串口";
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// serialPort_Cfg was created with components as its container, so disposing the
				// container here also disposes the port.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_Device = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_CanFdCircleDataBaud = new System.Windows.Forms.Label();
            this.label_CanFdCircle5000_5000000 = new System.Windows.Forms.Label();
            this.textBox_DataBaud = new System.Windows.Forms.TextBox();
            this.progressBar_Update = new System.Windows.Forms.ProgressBar();
            this.button_SearchCom = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label_CanCircleNomBaud = new System.Windows.Forms.Label();
            this.textBox_Baud = new System.Windows.Forms.TextBox();
            this.button_OpenCom = new System.Windows.Forms.Button();
            this.button_Update = new System.Windows.Forms.Button();
            this.comboBox_ComPort = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button_Get = new System.Windows.Forms.Button();
            this.button_Set = new System.Windows.Forms.Button();
            this.openFileDialog_NewBin = new System.Windows.Forms.OpenFileDialog();
            this.serialPort_Cfg = new System.IO.Ports.SerialPort(this.components);
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "设备型号";
            // 
            // comboBox_Device
            // 
            this.comboBox_Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Device.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_Device.FormattingEnabled = true;
            this.comboBox_Device.Items.AddRange(new object[] {
            "SG-CanCircle",
            "SG-CanFdCircle"});
            this.comboBox_Device.Location = new System.Drawing.Point(90, 12);
            this.comboBox_Device.Name = "comboBox_Device";
            this.comboBox_Device.Size = new System.Drawing.Size(140, 24);
            this.comboBox_Device.TabIndex = 5;
            this.comboBox_Device.SelectedIndexChanged += new System.EventHandler(this.ComboBox_DeviceSelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label_CanFdCircleDataBaud);
            this.groupBox2.Controls.Add(this.label_CanFdCircle5000_5000000);
            this.groupBox2.Controls.Add(this.textBox_DataBaud);
            this.groupBox2.Controls.Add(this.progressBar_Update);
            this.groupBox2.Controls.Add(this.button_SearchCom);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label_CanCircleNomBaud);
            this.groupBox2.Controls.Add(this.textBox_Baud);
            this.groupBox2.Controls.Add(this.button_OpenCom);
            this.groupBox2.Controls.Add(this.button_Update);
            this.groupBox2.Controls.Add(this.comboBox_ComPort);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.button_Get);
            this.groupBox2.Controls.Add(this.button_Set);
            this.groupBox2.Location = new System.Drawing.Point(12, 42);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(527, 181);
            this.groupBox2.TabIndex = 60;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "串口参数";
            // 
            // label_CanFdCircleDataBaud
            // 
            this.label_CanFdCircleDataBaud.AutoSize = true;
            this.label_CanFdCircleDataBaud.Location = new System.Drawing.Point(240, 50);
            this.label_CanFdCircleDataBaud.Name = "label_CanFdCircleDataBaud";
            this.label_CanFdCircleDataBaud.Size = new System.Drawing.Size(89, 12);
            this.label_CanFdCircleDataBaud.TabIndex = 71;
            this.label_CanFdCircleDataBaud.Text = "FD数据波特率：";
            this.label_CanFdCircleDataBaud.Visible = false;
            // 
            // label_CanFdCircle5000_5000000
            // 
            this.label_CanFdCircle5000_5000000.AutoSize = true;
            this.label_CanFdCircle5000_5000000.Location = new System.Drawing.Point(413, 50);
            this.label_CanFdCircle5000_5000000.Name = "label_CanFdCircle5000_5000000";
            this.label_CanFdCircle5000_5000000.Size = new System.Drawing.Size(107, 12);
            this.label_CanFdCircle5000_5000000.TabIndex = 70;
            this.label_CanFdCircle5000_5000000.Text = "(5000-5000000)bps";
            this.label_CanFdCircle5000_5000000.Visible = false;
            // 
            // textBox_DataBaud
            // 
            this.textBox_DataBaud.Location = new System.Drawing.Point(335, 47);
            this.textBox_DataBaud.MaxLength = 7;
            this.textBox_DataBaud.Name = "textBox_DataBaud";
            this.textBox_DataBaud.Size = new System.Drawing.Size(72, 21);
            this.textBox_DataBaud.TabIndex = 69;
            this.textBox_DataBaud.Text = "20000";
            this.textBox_DataBaud.Visible = false;
            // 
            // progressBar_Update
            // 
            this.progressBar_Update.Location = new System.Drawing.Point(7, 83);
            this.progressBar_Update.Name = "progressBar_Update";
            this.progressBar_Update.Size = new System.Drawing.Size(514, 23);
            this.progressBar_Update.TabIndex = 18;
            // 
            // button_SearchCom
            // 
            this.button_SearchCom.AutoSize = true;
            this.button_SearchCom.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_SearchCom.Location = new System.Drawing.Point(6, 121);
            this.button_SearchCom.Name = "button_SearchCom";
            this.button_SearchCom.Size = new System.Drawing.Size(82, 26);
            this.button_SearchCom.TabIndex = 68;
            this.button_SearchCom.Text = "刷新串口";
            this.button_SearchCom.UseVisualStyleBackColor = true;
            this.button_SearchCom.Click += new System.EventHandler(this.Button_CanCircleSearchComClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(413, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 66;
            this.label3.Text = "(5000-1000000)bps";
            // 
            // label_CanCircleNomBaud
            // 
            this.label_CanCircleNomBaud.AutoSize = true;
            this.label_CanCircleNomBaud.Location = new System.Drawing.Point(240, 23);
            this.label_CanCircleNomBaud.Name = "label_CanCircleNomBaud";
            this.label_CanCircleNomBaud.Size = new System.Drawing.Size(71, 12);
            this.label_CanCircleNomBaud.TabIndex = 65;
            this.label_CanCircleNomBaud.Text = "CAN波特率：";
            // 
            // textBox_Baud
            // 
            this.textBox_Baud.Location = new System.Drawing.Point(335, 20);
            this.textBox_Baud.MaxLength = 7;
            this.textBox_Baud.Name = "textBox_Baud";
            this.textBox_Baud.Size = new System.Drawing.Size(72, 21);
            this.textBox_Baud.TabIndex = 8;
            this.textBox_Baud.Text = "20000";
            // 
            // button_OpenCom
            // 
            this.button_OpenCom.AutoSize = true;
            this.button_OpenCom.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_OpenCom.Location = new System.Drawing.Point(94, 121);
            this.button_OpenCom.Name = "button_OpenCom";
            this.button_OpenCom.Size = new System.Drawing.Size(82, 26);
            this.button_OpenCom.TabIndex = 66;
            this.button_OpenCom.Text = "打开串口";
            this.button_OpenCom.UseVisualStyleBackColor = true;
            this.button_OpenCom.Click += new System.EventHandler(this.Button_CanCircleOpenComClick);
            // 
            // button_Update
            // 
            this.button_Update.AutoSize = true;
            this.button_Update.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Update.Location = new System.Drawing.Point(439, 121);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(82, 26);
            this.button_Update.TabIndex = 17;
            this.button_Update.Text = "固件升级";
            this.button_Update.UseVisualStyleBackColor = true;
            this.button_Update.Click += new System.EventHandler(this.Button_CanCircleUpdateClick);
            // 
            // comboBox_ComPort
            // 
            this.comboBox_ComPort.FormattingEnabled = true;
            this.comboBox_ComPort.Location = new System.Drawing.Point(68, 20);
            this.comboBox_ComPort.Name = "comboBox_ComPort";
            this.comboBox_ComPort.Size = new System.Drawing.Size(140, 20);
            this.comboBox_ComPort.TabIndex = 65;
            this.comboBox_ComPort.SelectedIndexChanged += new System.EventHandler(this.ComboBox_CanCircleComPortSelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 64;
            this.label12.Text = "配置串口：";
            // 
            // button_Get
            // 
            this.button_Get.AutoSize = true;
            this.button_Get.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Get.Location = new System.Drawing.Point(182, 121);
            this.button_Get.Name = "button_Get";
            this.button_Get.Size = new System.Drawing.Size(122, 26);
            this.button_Get.TabIndex = 14;
            this.button_Get.Text = "获取CAN波特率";
            this.button_Get.UseVisualStyleBackColor = true;
            this.button_Get.Click += new System.EventHandler(this.Button_CanCircleGetClick);
            // 
            // button_Set
            // 
            this.button_Set.AutoSize = true;
            this.button_Set.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Set.Location = new System.Drawing.Point(310, 121);
            this.button_Set.Name = "button_Set";
            this.button_Set.Size = new System.Drawing.Size(122, 26);
            this.button_Set.TabIndex = 15;
            this.button_Set.Text = "设置CAN波特率";
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.Button_CanCircleSetClick);
            // 
            // openFileDialog_NewBin
            // 
            this.openFileDialog_NewBin.FileName = "openFileDialog_NewBin";
            // 
            // serialPort_Cfg
            // 
            this.serialPort_Cfg.ReadBufferSize = 512;
            this.serialPort_Cfg.WriteBufferSize = 512;
            this.serialPort_Cfg.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_CfgDataReceived);
            // 
            // CANFD_Circle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 234);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Device);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Can(Fd)Cricle v1.0";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
