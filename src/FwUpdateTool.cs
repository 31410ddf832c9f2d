/*
 * Finds devices on the local network and flashes firmware to them by UDP broadcast, from a
 * WinForms window. Picking a network card binds one UDP socket to that card's IPv4 address and
 * starts two background threads. The UI thread and those threads share state through public
 * fields: the UI fills sendBuffer and sendCount and raises sendFlag, which the sender thread
 * broadcasts; receiveFlag picks how the receiver thread stores replies in receiveBuffer. A card
 * must be chosen before searching or updating, since that is where udpSocket and the threads are
 * created.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using System.Net;
using System.Net.Sockets;

using System.Net.NetworkInformation; 

namespace IxsaNor
{
    public partial class FwUpdateTool : Form
    {


        /// <summary>
        /// Fills the network-card list and writes the fixed 11-byte header into sendBuffer bytes
        /// 0–10, which every later frame reuses.
        /// </summary>
        public FwUpdateTool()
        {
            InitializeComponent();
            progressBar_Update.Visible = false;


            // This raises ComboBox_DevSelectedIndexChanged with the prompt text, which matches no
            // case, so byte 11 stays 0 until a series is picked.
            comboBox_Dev.SelectedIndex = 0;

            // Index 0 is the prompt item, so cards are inserted from index 1 on.
            int insert = 1;
            NetworkInterface[] interfacesArray = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface interfaces in interfacesArray)
            {
                IPInterfaceProperties properties = interfaces.GetIPProperties();//获取网络接口的IP信息
                UnicastIPAddressInformationCollection ips = properties.UnicastAddresses;
                foreach(UnicastIPAddressInformation ip in ips)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        string ip_data = ip.Address.ToString();
                        if (ip_data != "127.0.0.1")
                        {
                            comboBox_NetCard.Items.Insert(insert++, ip_data + "(" + interfaces.Name + ")");
                        }
                    }
                }
                // Only the first assignment moves the index off -1 and fires the change event,
                // which netCardSelectFirst swallows.
                comboBox_NetCard.SelectedIndex = 0;
            }
            sendBuffer[0] = (byte)'t';
            sendBuffer[1] = (byte)'j';
            sendBuffer[2] = (byte)'-';
            sendBuffer[3] = (byte)'s';

            sendBuffer[4] = (byte)'a';
            sendBuffer[5] = (byte)'n';
            sendBuffer[6] = (byte)'g';
            sendBuffer[7] = (byte)'e';

            sendBuffer[8] = (byte)'9';
            sendBuffer[9] = (byte)'9';
            sendBuffer[10] = (byte)'9';
        }

        /// <summary>
        /// Called once per card selection, after any earlier socket and threads have been torn
        /// down.
        /// </summary>
        private void createSendReceiveThread()
        {

            sendThread = new Thread(new ThreadStart(sendMsg));
            sendThread.Start();

            receiveThread = new Thread(new ThreadStart(receiveMsg));
            receiveThread.Start();
        }
        /// <summary>
        /// Spins on sendFlag; clearing it before sending means each raise gives one broadcast of
        /// the first sendCount bytes to port 10006.
        /// </summary>
        private void sendMsg()
        {

            while (true)//循环不停的发送
            {
                if (sendFlag == 1)
                {
                    sendFlag = 0;
                    EndPoint point = new IPEndPoint(IPAddress.Broadcast, SEND_PORT);
                    udpSocket.SendTo(sendBuffer, sendCount, SocketFlags.None, point);
                }
            }
        }

        /// <summary>
        /// Blocks on each datagram; with receiveFlag 0 the datagram is dropped.
        /// </summary>
        private void receiveMsg()
        {
            while (true)//循环不停的接收
            {
                EndPoint receivePoint = new IPEndPoint(IPAddress.Any, 0);
                byte[] receiveTmpBuffer = new byte[1024*64];
                int count_receiveBuffer = udpSocket.ReceiveFrom(receiveTmpBuffer, ref receivePoint);

				// Mode 1 overwrites: receiveCount ends up equal to the length of the latest
				// datagram, which is what the update handshake checks.
				if (receiveFlag == 1)
				{
					receiveCount = 0;
					for (int i = 0; i < count_receiveBuffer; i++)
					{
						receiveBuffer[receiveCount++] = receiveTmpBuffer[i];
					}

				}

				else if(receiveFlag == 2)
				{
					// Mode 2 appends datagrams back to back, stopping at 65536 bytes, so several
					// device replies can be gathered.
					for (int i = 0; i < count_receiveBuffer && receiveCount < receiveBuffer.Length; i++)
					{
						receiveBuffer[receiveCount++] = receiveTmpBuffer[i];
					}


				}
				
            }
        }

        private void FwUpdateToolFormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Errors are ignored, covering the case where no card was ever chosen; Exit ends the
        /// process so no background thread keeps it alive.
        /// </summary>
        private void FwUpdateToolFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                sendThread.Abort();
                receiveThread.Abort();

                udpSocket.Close();
            }
            catch (Exception)
            {
            }
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Search frame: bytes 12–13 are 0 and 1, byte 14 the search command, 15 bytes in all.
        /// </summary>
        private void Button_SearchClick(object sender, EventArgs e)
        {        
            sendBuffer[12] = 0x0;
            sendBuffer[13] = 0x1;
            sendBuffer[14] = COMMAND_SEARCH;    //搜索
            sendCount = 15;


			// The append mode must be set before sendFlag so that replies arriving right after the
			// broadcast are kept.
			receiveCount = 0;
			receiveFlag = 2;

			sendFlag = 1;

			// Replies are collected for one second, then both flags are dropped so later datagrams
			// are ignored.
			Thread.Sleep(1000);

			sendFlag = 0;
			receiveFlag = 0;

			
			// Each reply is taken as a 33-byte record; for example 70 bytes give 2 devices and the
			// last 4 bytes are dropped.
			int searchedDeviceCount = receiveCount / 33;

			listBox_Dev.Items.Clear();

			byte[] receiveTemp = new byte[33];

			for (int m = 0; m < searchedDeviceCount; m++)
			{
				for (int i = 0; i < 33; i++)
				{
					receiveTemp[i] = receiveBuffer[33 * m + i];
				}

				string mac1 = receiveTemp[1].ToString("X2");
				string mac2 = receiveTemp[2].ToString("X2");
				string mac3 = receiveTemp[3].ToString("X2");
				string mac4 = receiveTemp[4].ToString("X2");
				string mac5 = receiveTemp[5].ToString("X2");
				string mac6 = receiveTemp[6].ToString("X2");
				string mac = mac1 + ":" + mac2 + ":" + mac3 + ":" + mac4 + ":" + mac5 + ":" + mac6;

				string ip1 = receiveTemp[7].ToString();
				string ip2 = receiveTemp[8].ToString();
				string ip3 = receiveTemp[9].ToString();
				string ip4 = receiveTemp[10].ToString();
				string ip = ip1 + "." + ip2 + "." + ip3 + "." + ip4;

				// Record layout: byte 0 unused here, 1–6 MAC, 7–10 IPv4, 11–30 a NUL-padded UTF-8
				// name, 31 series, 32 model.
				string name = Encoding.UTF8.GetString(receiveTemp, 11, 20).Replace("\0", "");

				string series = receiveTemp[31].ToString();

				string model = receiveTemp[32].ToString();

				listBox_Dev.Items.Add(mac + "       " + ip + "        " + name + "        " + series + "         " + model);
			}
        }

        /// <summary>
        /// Works on the first selected list entry only; every path out of that entry returns.
        /// </summary>
        private void Button_UpdateClick(object sender, EventArgs e)
        {
			for (int i = 0; i < listBox_Dev.Items.Count; i++)
			{

				if (listBox_Dev.SelectedItems.Contains(listBox_Dev.Items[i]))
				{
					string str = listBox_Dev.Items[i].ToString();
					byte[] array = Encoding.Default.GetBytes(str);
					// The list text starts with the MAC as "XX:XX:XX:XX:XX:XX", exactly 17
					// characters, which splits into six hex parts.
					string front17Str = Encoding.UTF8.GetString(array, 0, 17);

					char[] separators = { ':' };
					string[] frontMAC = front17Str.Split(separators);

					// Update frame: 12–13 are 1 and 12, 14 the update command, 15–20 the target
					// MAC, 21–24 the block number big-endian, 25 zero, 26–281 one 256-byte block.
					sendBuffer[12] = 1;
					sendBuffer[13] = 12;   //帧长度，发送时关注
					sendBuffer[14] = COMMAND_UPDATE;    //升级
					sendBuffer[15] = (byte)MyTool.HexStringToUint(frontMAC[0]);
					sendBuffer[16] = (byte)MyTool.HexStringToUint(frontMAC[1]);
					sendBuffer[17] = (byte)MyTool.HexStringToUint(frontMAC[2]);
					sendBuffer[18] = (byte)MyTool.HexStringToUint(frontMAC[3]);
					sendBuffer[19] = (byte)MyTool.HexStringToUint(frontMAC[4]);
					sendBuffer[20] = (byte)MyTool.HexStringToUint(frontMAC[5]);

					openFileDialog_NewBin.InitialDirectory = Application.StartupPath;
					openFileDialog_NewBin.Filter = "*SG固件|*.SgEle";
					openFileDialog_NewBin.RestoreDirectory = true;

					if (openFileDialog_NewBin.ShowDialog() == DialogResult.OK)
					{
						string newBinFile = openFileDialog_NewBin.FileName;

						BinaryReader reader = new BinaryReader(new FileStream(@newBinFile, FileMode.Open, FileAccess.Read));
						UInt64 fileSize = (UInt64)reader.BaseStream.Length;
						// The image is padded with 0xFF to a whole number of 256-byte blocks; a
						// 1000-byte file becomes 1024 bytes, 4 blocks, and a progress maximum of
						// 3.
						if (fileSize % 256 != 0)
						{
							fileSize = ((fileSize / 256) + 1) * 256;
						}

						byte[] image = new byte[fileSize];
						for (UInt64 i1 = 0; i1 < (UInt64)reader.BaseStream.Length; i1++)
						{
							image[i1] = reader.ReadByte();
						}
						for (UInt64 i1 = (UInt64)reader.BaseStream.Length; i1 < fileSize; i1++)
						{
							image[i1] = 0xFF;
						}
						reader.Close();

						progressBar_Update.Visible = true;
						progressBar_Update.Minimum = 0;
						progressBar_Update.Maximum = (int)((fileSize / 256) - 1);
						progressBar_Update.Value = 0;
						progressBar_Update.Step = 1;

						for (UInt32 block = 0; block < (fileSize / 256); block++)
						{
							progressBar_Update.PerformStep();
							for (int l1 = 0; l1 < 256; l1++)
							{
								sendBuffer[26 + l1] = image[(block * 256) + l1];
							}
							// The last block is sent with number 0xFFFFFFFF instead of its index,
							// and its acknowledgement ends the update with success.
							if (block == ((fileSize / 256) - 1))
							{
								block = 0xFFFFFFFF;
							}


							sendBuffer[21] = Convert.ToByte((block >> 24) & 0xFF);
							sendBuffer[22] = Convert.ToByte((block >> 16) & 0xFF);
							sendBuffer[23] = Convert.ToByte((block >> 8) & 0xFF);
							sendBuffer[24] = Convert.ToByte((block >> 0) & 0xFF);
							sendBuffer[25] = 0;

							int retryCnt = 0;
							// Up to four attempts per block, each waiting about 150 ms for an
							// 11-byte reply.
							while (retryCnt <= 3)
							{
								sendCount = 256 + 12 + 14;
								receiveCount = 0;
								receiveFlag = 1;
								sendFlag = 1;

								UInt32 count = 0;
								while (receiveCount < 11)
								{
									Thread.Sleep(1);
									if (++count >= 150)
									{
										break;
									}
								}

								sendFlag = 0;
								receiveFlag = 0;
								// A reply counts only if it is exactly 11 bytes and bytes 1–6 echo
								// the target MAC; anything else uses up an attempt.
								if ((receiveCount == 11) &&
									(receiveBuffer[1] == sendBuffer[15]) &&
									(receiveBuffer[2] == sendBuffer[16]) &&
									(receiveBuffer[3] == sendBuffer[17]) &&
									(receiveBuffer[4] == sendBuffer[18]) &&
									(receiveBuffer[5] == sendBuffer[19]) &&
									(receiveBuffer[6] == sendBuffer[20]))
								{
									break;
								}
								retryCnt++;
							}

							// After four failed attempts the whole update stops; no later block is
							// sent.
							if (retryCnt > 3)
							{
								progressBar_Update.Visible = false;
								MessageBox.Show("固件升级失败", "FAILED");
								return;
							}
							else
							{
								if (block == 0xFFFFFFFF)
								{
									progressBar_Update.Visible = false;
									MessageBox.Show("固件升级成功", "SUCCERR");
									return;
								}
							}
						}
                        // Reached only when the loop ends without sending a final block, such as
                        // when the padded size gives zero blocks.
                        MessageBox.Show("固件异常", "ERROR");
                    }
                    return;
				}
			}
			MessageBox.Show("未选中设备", "ERROR");
        }

        private void Label4Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Byte 11 of every frame carries the series code; picking the prompt keeps the code left
        /// by the previous choice.
        /// </summary>
        private void ComboBox_DevSelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_Dev.Text)
            {
                case "ADIO-I_TCP":
                    sendBuffer[11] = 7;
                    break;
                case "PN_H750":
                    sendBuffer[11] = 8;
                    break;
                case "EtherNet/IP":
                    sendBuffer[11] = 12;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each real card choice tears down the old threads and socket and opens new ones, so only
        /// one socket is ever in use.
        /// </summary>
        private void ComboBox_NetCardSelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the event fired while the constructor sets the first index.
            if (netCardSelectFirst)
            {
                netCardSelectFirst = false;
            }
            else if (comboBox_NetCard.SelectedIndex > 0)//0 is the prompt, no card
            {

                try
                {
                    sendThread.Abort();
                    receiveThread.Abort();

                    udpSocket.Close();
                }
                catch (Exception)
                {
                }

                string[] ip = comboBox_NetCard.Text.Trim().Split('(');
                IPAddress pcIp = IPAddress.Parse(ip[0]);

                udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Binding to the card's own address on port 10008 ties both broadcasts and replies
                // to that card; the broadcast option has to be on before SendTo can target
                // IPAddress.Broadcast.
                udpSocket.Bind(new IPEndPoint(pcIp, RECEIVE_PORT));
                udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);//关键是这句话


                createSendReceiveThread();
            }

        }
    }


}
