/*
 * Edits, reads back, saves and sends the setup of a gateway that links CANopen slaves to Modbus
 * TCP, using a tree, a parameter grid and a UDP request/reply exchange. The tree's first node
 * holds the gateway settings, the other top-level nodes are slave IDs, and their children are PDO
 * and SDO entries; each node's Tag holds the struct that the grid edits. transCurrWinToParm
 * flattens the tree into CanOpenMasterParm, assigns buffer offsets and fills the three map grids;
 * config, save and map all start from it. Get and load go the other way through transParmToWin.
 * Network traffic runs on two threads that the UI thread drives through sendFlag, receiveFlag,
 * receiveCount and the shared buffers. Those threads and the socket exist only after a network
 * card is picked in the combo box.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic;

namespace IxsaNor
{
    public class PN_CANOPEN : System.Windows.Forms.Form
    {
        #region 定义参数

        /// <summary>
        /// Requests are broadcast to this port. The socket itself is bound to RECEIVE_PORT on the
        /// chosen card, so replies must come back to that port.
        /// </summary>
        private const ushort SEND_PORT = 10006;//发送端口号
        private const ushort RECEIVE_PORT = 10007;//接收端口号

        /// <summary>
        /// Shared by the send and receive threads. It is created, bound and given the broadcast
        /// option each time a card is chosen, and the previous one is closed first.
        /// </summary>
        private Socket udpSocket;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button button_GetGw;
        private System.Windows.Forms.Button button_SearchGw;
        private System.Windows.Forms.Button button_CfgGw;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.ListBox listBox_Device;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Button button_CANET410Get;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Button button_CANET410Recover;
        private System.Windows.Forms.Button button_CANET410Search;
        private System.Windows.Forms.Button button_CANET410Reset;
        private System.Windows.Forms.Button button_CANET410Cfg;
        private System.Windows.Forms.TreeView treeView_Slave;
        private System.Windows.Forms.DataGridView dataGridView_Master;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_AddSlave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddSlave;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_AddPsdo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddRPDO;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddTPDO;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddUpSDO;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddDnSDO;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSlv;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ModifySlv;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DeletePsdo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeletePsdo;
        private System.Windows.Forms.Button button_ReadCfg;
        private System.Windows.Forms.Button button_SaveCfg;
        private System.Windows.Forms.OpenFileDialog openFileDialog_CfgFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_CfgFile;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tag for a gateway node that has none yet. The Tag gets a boxed copy of the struct.
        /// CellValueChanged builds a fresh GwStruct with new address arrays, so editing the grid
        /// never writes into this value.
        /// </summary>
        private GwStruct gwDefaultValue = new GwStruct();//定义gw节点的Tag变量的格式

        /// <summary>
        /// Node whose Tag the grid edits. Left click, Get and load set it together with
        /// nowTreeNodeType, and CellValueChanged writes its rebuilt struct back here.
        /// </summary>
        private TreeNode nowTreeNode = new TreeNode();
        private byte nowTreeNodeType = 0;
        //Gw是0x10,Gw下的CANOPEN从站是0x20
        //Gw下的CANOPEN从站下的PDO是0x21,Gw下的CANOPEN从站下的SDO是0x22

        private PdoStruct rpdoDefaultValue = new PdoStruct();
        /// <summary>
        /// Defaults for new TPDO and RPDO children: COB-ID 0x181 for TPDO, 0x201 for RPDO, all
        /// eight map entries zero. slvId, type and bufOffset are left for transCurrWinToParm to
        /// overwrite from the node's position in the tree.
        /// </summary>
        private PdoStruct tpdoDefaultValue = new PdoStruct();
        /// <summary>
        /// Upload and download SDO defaults differ only in type. byteLen 0 means such an entry
        /// takes no buffer bytes until the user sets a length.
        /// </summary>
        private SdoStruct upSdoDefaultValue = new SdoStruct();
        private SdoStruct dnSdoDefaultValue = new SdoStruct();

        /// <summary>
        /// Values go into request byte 15, and search replies echo the code at byte 1. The implicit
        /// members follow Search, so ReadConfig is 0x02 and ConfigDevice is 0x03. Inserting a
        /// member changes the codes sent.
        /// </summary>
        enum Command : byte
        {
            Search = 0x01,
            ReadConfig,
            ConfigDevice,

            ConfigSlave = 0x11,
        }

        /// <summary>
        /// Values go into request byte 22, and the read and write handlers accept a reply only if
        /// byte 8 echoes the same code: Gateway 1, SlaveList 2, PdoList 3, SdoList 4.
        /// </summary>
        enum Parm : byte
        {
            Gateway = 0x01,
            SlaveList,
            PdoList,
            SdoList,

        }
        #endregion

        #region 参数结构体
        /// <summary>
        /// Whole configuration image. Save and load marshal it as one block with Pack 1, and Get
        /// fills it piece by piece. Each fixed-size array is followed by a count of the entries in
        /// use. Every place in this form that builds one allocates the arrays at their SizeConst
        /// length first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct CanOpenMasterParm
        {
            public GwStruct gw;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public SlaveStruct[] slvList;
            /// <summary>
            /// Number of valid entries at the front of slvList. Reads clamp it to the array length.
            /// </summary>
            public byte slvNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
            public PdoStruct[] pdoList;
            public byte pdoNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public SdoStruct[] sdoList;
            public byte sdoNum;
        };

        /// <summary>
        /// Gateway settings as sent to and read from the device, byte for byte. The grid shows 21
        /// of these fields. The nmt and emerg offset fields are not in the grid: transCurrWinToParm
        /// recomputes them each time from the enabled features.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct GwStruct
        {
            //初始化时设定
            public ushort tcpTimoMs;//server超时断开,ms  0-65535
            public ushort Reserved0;

            /// <summary>
            /// Its tcp_addr, tcp_mask and tcp_gate arrays are given four bytes in the constructor
            /// and in CellValueChanged, and refreshGwDataGridView reads indexes 0 to 3 of each.
            /// </summary>
            public Tcp_t tcpnet;//协议栈参数

            public UInt32 baud;//can波特率5000-1000000

            public byte id;//网关CANOPEN的ID
            public byte endian;//是否大端小端转换
            //初始化时设定

            public byte heartGuard;//心跳方式还是节点守护方式
            public byte Reserved1;
            /// <summary>
            /// The grid's label for this row switches between heartbeat timeout and node-guarding
            /// timeout, following heartGuard.
            /// </summary>
            public ushort slvTimoMs;//设备离线超时,ms 

            //nmt
            public byte nmt;//是否进行nmt管理，去查询状态及节点起停预操作
            public byte Reserved2;
            public ushort nmtReqOffset;//请求偏移
            public ushort nmtResOffset;//应答偏移

            public ushort syncPeriodMs;//同步报文周期,ms

            public byte emergEn;//是否接收紧急报文
            public byte Reserved3;
            public ushort emergReqOffset;//紧急报文协议偏移

            public ushort emergResOffset;//紧急报文响应偏移

            public ushort rpdoPeriodMs;//RPDO发送周期,ms

            public byte rpdoOffMode;//RPDO未知时输出方式（默认0）
            public byte Reserved4;
            public ushort tpdoTimoMs;//TRPDO超时清零,ms 600

            //sdo
            public ushort sdoTimoMs;//sdo超时时间
            public ushort upSdoPeriodMs;//快速upload SDO期 1000

            public byte upSdoErrTimoMode;//快速upload SDO超时清零模式
            public byte Reserved5;
            public ushort dnSdoPeriodMs;//快速download SDO周期

            /// <summary>
            /// The grid makes this row read-only whenever dnSdoPeriodMs is non-zero.
            /// </summary>
            public byte dnSdoTryMax;//快速download SDO重传次数
            public byte dnSdoOffMode;//下位机离线时 download SDO输出
        };

        //结构体： 从站配置
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct SlaveStruct
        {
            /// <summary>
            /// Slave ID from 1 to 127, taken from the decimal text of the slave's tree node.
            /// </summary>
            public byte id;
            public byte Reserved1;

            public ushort bufOffset;//网关数据缓冲偏移
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]

        public struct PdoStruct
        {
            public byte slvId;//从机ID
            public byte type;//0=RPDO,1=TPDO
            /// <summary>
            /// Shown and edited as hex. The grid shows three digits, so 0x201 appears as "201".
            /// </summary>
            public ushort cobId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public UInt32[] map;//PDO映射1-4表示1-4个对象

            public ushort bufOffset;//网关数据缓冲偏移
            public byte Reserved1;
            public byte Reserved2;
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct SdoStruct
        {
            public byte slvId;
            public byte type;//0=upload,1=download
            public ushort index;//多字节对象量的索引
            public byte subIdx;//多字节对象量的子索引
            /// <summary>
            /// Edited as decimal. Odd lengths are rounded up to an even number of buffer bytes by
            /// transCurrWinToParm.
            /// </summary>
            public byte byteLen;//字节长度

            public ushort bufOffset;//网关数据缓冲偏移
        };
        #endregion

        #region 布置sockt相关
        //布置sockt相关
        bool dataGridView_MasterRefresh = true; //当写dataGridView_Master时暂停事件响应

        /// <summary>
        /// Both threads are created only when a card is chosen. Changing the card or closing the
        /// form aborts both, and the card change then creates new ones.
        /// </summary>
        private Thread sendThread = null;
        private Thread receiveThread = null;

        /// <summary>
        /// Swallows the first SelectedIndexChanged event. The constructor raises that event when it
        /// selects the prompt entry.
        /// </summary>
        private bool netCardSelectFirst = true;
        /// <summary>
        /// Set to 1 by the UI thread to ask for one broadcast of sendCount bytes from sendBuffer.
        /// The send thread clears it before sending, so each request goes out once.
        /// </summary>
        private int sendFlag = 0;
        /// <summary>
        /// Request layout. Bytes 0..11 and 14 are a fixed header set in the constructor. Bytes
        /// 12..13 hold the big-endian count of bytes from 14 to the end. Byte 15 is the Command
        /// code, 16..21 the target MAC, 22 the Parm code and 23 the first list index. List packets
        /// then carry the item count at 24, the last-packet flag at 25 and the items from 28. The
        /// gateway packet instead carries GwStruct from 24.
        /// </summary>
        private byte[] sendBuffer = new byte[65536];
        /// <summary>
        /// Bytes of sendBuffer to broadcast: 16 for search, 24 for a read request, and the packet
        /// end for a write.
        /// </summary>
        private int sendCount = 0;

        /// <summary>
        /// 0 discards incoming datagrams, 1 keeps only the latest one, and 2 appends datagrams one
        /// after another. The UI thread sets it just before a request and puts it back to 0 when
        /// the wait ends.
        /// </summary>
        private int receiveFlag = 0;
        /// <summary>
        /// Reply layout used by the read and write handlers. Byte 8 echoes the Parm code, byte 9
        /// the first list index and byte 10 the item count. Byte 11 is 0xFF on the last packet, and
        /// data starts at 12. Search replies are 34-byte records instead.
        /// </summary>
        private byte[] receiveBuffer = new byte[65536];
        /// <summary>
        /// Count of valid bytes in receiveBuffer. Read and write handlers zero it, then poll it to
        /// learn that a reply came.
        /// </summary>
        private int receiveCount = 0;

        //创建UDP套接字
        private void createSendReceiveThread()
        {
            //创建发送数据线程
            sendThread = new Thread(new ThreadStart(sendMsg));

            //启动发送线程
            sendThread.Start();

            //创建接收数据线程
            receiveThread = new Thread(new ThreadStart(receiveMsg));

            //启动接收线程
            receiveThread.Start();
        }
        //循环发送消息方法
        private void sendMsg()
        {
            // Polls sendFlag without sleeping until the thread is aborted.
            while (true)
            {

                if (sendFlag == 1)
                {
                    // Cleared before SendTo so the request is sent only once, even if the UI
                    // thread leaves the flag set during its wait.
                    sendFlag = 0;
                    //端口为SEND_PORT
                    EndPoint point = new IPEndPoint(IPAddress.Broadcast, SEND_PORT);

                    //发送数据
                    udpSocket.SendTo(sendBuffer, sendCount, SocketFlags.None, point);

                }
            }
        }

        //循环接收消息方法
        private void receiveMsg()
        {
            // Always drains the socket. Datagrams that arrive while receiveFlag is 0 are read and
            // dropped, so a late reply cannot be taken as the answer to the next request.
            while (true)
            {
                EndPoint point = new IPEndPoint(IPAddress.Any, 0);//用来保存发送方的ip和端口号               
                byte[] buffer = new byte[65536];
                int length;

                // Blocks until a datagram comes. Only the length and the bytes are used
                // afterwards.
                length = udpSocket.ReceiveFrom(buffer, ref point);

                //向缓存中写数据
                if (receiveFlag == 1)
                {
                    // Mode 1 restarts at 0, so receiveCount is the length of the latest datagram
                    // only. It is set once the whole datagram is copied, since the UI thread
                    // parses as soon as it is non-zero.
                    receiveCount = 0;
                    for (int i = 0; i < length; ++i)
                    {
                        receiveBuffer[i] = buffer[i];
                    }
                    receiveCount = length;
                }
                else if (receiveFlag == 2)
                {
                    // Appends until the buffer is full and drops any bytes past that point. Search
                    // reads this as a run of 34-byte records.
                    for (int i = 0; i < length && receiveCount < receiveBuffer.Length; ++i)
                    {
                        receiveBuffer[receiveCount++] = buffer[i];
                    }
                }
            }
        }
        #endregion

        #region 窗体初始化/生成事件/折叠事件/删除事件/DataGridView刷新
        /// <summary>
        /// Fills the default structs, lists the PC's IPv4 addresses in the card combo box and
        /// writes the fixed request header. No socket is opened here.
        /// </summary>
        public PN_CANOPEN()
        {
            this.InitializeComponent();

            #region 初始化格式
            gwDefaultValue.tcpTimoMs = 20000;
            // Each address gets four bytes because refreshGwDataGridView joins indexes 0 to 3 with
            // dots.
            gwDefaultValue.tcpnet.tcp_addr = new Byte[4];
            gwDefaultValue.tcpnet.tcp_mask = new Byte[4];
            gwDefaultValue.tcpnet.tcp_gate = new Byte[4];
            gwDefaultValue.tcpnet.tcp_addr[0] = 192;
            gwDefaultValue.tcpnet.tcp_addr[1] = 168;
            gwDefaultValue.tcpnet.tcp_addr[2] = 31;
            gwDefaultValue.tcpnet.tcp_addr[3] = 74;
            gwDefaultValue.tcpnet.tcp_mask[0] = 255;
            gwDefaultValue.tcpnet.tcp_mask[1] = 255;
            gwDefaultValue.tcpnet.tcp_mask[2] = 255;
            gwDefaultValue.tcpnet.tcp_mask[3] = 0;
            gwDefaultValue.tcpnet.tcp_gate[0] = 192;
            gwDefaultValue.tcpnet.tcp_gate[1] = 168;
            gwDefaultValue.tcpnet.tcp_gate[2] = 31;
            gwDefaultValue.tcpnet.tcp_gate[3] = 1;

            gwDefaultValue.baud = 1000000;//1000K
            gwDefaultValue.id = 0;
            gwDefaultValue.endian = 0;
            gwDefaultValue.heartGuard = 0;
            gwDefaultValue.slvTimoMs = 1000;
            gwDefaultValue.nmt = 0;
            gwDefaultValue.syncPeriodMs = 1000;
            gwDefaultValue.emergEn = 0;
            gwDefaultValue.rpdoPeriodMs = 0;
            gwDefaultValue.rpdoOffMode = 0;
            gwDefaultValue.tpdoTimoMs = 0;
            gwDefaultValue.sdoTimoMs = 100;
            gwDefaultValue.upSdoPeriodMs = 1000;
            gwDefaultValue.upSdoErrTimoMode = 0;
            gwDefaultValue.dnSdoPeriodMs = 0;
            gwDefaultValue.dnSdoTryMax = 10;
            gwDefaultValue.dnSdoOffMode = 0;

            rpdoDefaultValue.type = 0;
            rpdoDefaultValue.cobId = 0x201;
            rpdoDefaultValue.map = new UInt32[8];
            for (int i = 0; i < 8; ++i)
            {
                rpdoDefaultValue.map[i] = 0;
            }
            tpdoDefaultValue.type = 1;
            tpdoDefaultValue.cobId = 0x181;
            tpdoDefaultValue.map = new UInt32[8];
            for (int i = 0; i < 8; ++i)
            {
                tpdoDefaultValue.map[i] = 0;
            }
            upSdoDefaultValue.type = 0;
            upSdoDefaultValue.index = 0;
            upSdoDefaultValue.subIdx = 0;
            upSdoDefaultValue.byteLen = 0;

            dnSdoDefaultValue.type = 1;
            dnSdoDefaultValue.index = 0;
            dnSdoDefaultValue.subIdx = 0;
            dnSdoDefaultValue.byteLen = 0;

            // Index 0 of the combo box holds the prompt entry added by InitializeComponent, so
            // cards are inserted from index 1 on.
            int k = 1;
            // 获取计算机的所有物理连接的接口
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in interfaces)
            {
                // 获取接口的IP属性，这里暂时仅绑定一个IP地址
                IPInterfaceProperties properties = networkInterface.GetIPProperties();
                // 获取单播IP地址
                UnicastIPAddressInformationCollection addresses = properties.UnicastAddresses;
                foreach (UnicastIPAddressInformation address in addresses)
                {
                    // Only IPv4 addresses are listed, and the loopback address is left out.
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        string ipAddress = address.Address.ToString();
                        if (ipAddress != "127.0.0.1")
                        {
                            // Item text is "address(interface name)". The card handler splits it
                            // at the first '(' to get the address back.
                            comboBox_NetCard.Items.Insert(k++, ipAddress + "(" + networkInterface.Name + ")" );
                        }
                    }
                }
                // Runs once per interface. Only the first run changes the index from -1 to 0 and
                // raises the event that netCardSelectFirst swallows.
                comboBox_NetCard.SelectedIndex = 0;
            }
            #endregion

            #region socket赋值
            //socket赋值
            sendBuffer[0] = System.Convert.ToByte('t');
            sendBuffer[1] = System.Convert.ToByte('j');
            sendBuffer[2] = System.Convert.ToByte('-');
            sendBuffer[3] = System.Convert.ToByte('s');
            sendBuffer[4] = System.Convert.ToByte('a');
            sendBuffer[5] = System.Convert.ToByte('n');
            sendBuffer[6] = System.Convert.ToByte('g');
            sendBuffer[7] = System.Convert.ToByte('e');
            sendBuffer[8] = System.Convert.ToByte('9');
            sendBuffer[9] = System.Convert.ToByte('9');
            sendBuffer[10] = System.Convert.ToByte('9');
            sendBuffer[11] = 0x0f;
            sendBuffer[14] = 0x1C;
            #endregion
        }
        /// <summary>
        /// A right click shows a menu that depends on what was hit: empty space gives Add Slave, a
        /// slave node gives the slave menu, and a child node gives Delete. The gateway node at
        /// index 0 shows no menu. A left click loads the hit node's Tag into the grid.
        /// </summary>
        private void TreeView_SlaveMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode treeNode = this.treeView_Slave.GetNodeAt(e.X, e.Y);
                // The menu handlers act on SelectedNode, so the hit node is selected before the
                // menu opens.
                this.treeView_Slave.SelectedNode = treeNode;

                if (treeNode == null)
                {
                    this.treeView_Slave.ContextMenuStrip = this.contextMenuStrip_AddSlave;
                    contextMenuStrip_AddSlave.Show(Control.MousePosition);
                }
                else
                {
                    if (treeNode.Parent == null && treeNode.Index != 0)
                    {
                        this.treeView_Slave.ContextMenuStrip = this.contextMenuStrip_AddPsdo;
                        contextMenuStrip_AddPsdo.Show(Control.MousePosition);
                    }
                    else if (treeNode.Parent != null)
                    {
                        this.treeView_Slave.ContextMenuStrip = this.contextMenuStrip_DeletePsdo;
                        contextMenuStrip_DeletePsdo.Show(Control.MousePosition);
                    }
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                TreeNode treeNode = this.treeView_Slave.GetNodeAt(e.X, e.Y);
                this.treeView_Slave.SelectedNode = treeNode;
                if (treeNode == null)
                {
                    return;
                }
                nowTreeNode = treeNode;
                // Stops CellValueChanged while rows are rebuilt. Without this, each filled cell
                // would make the handler parse a half-built grid.
                dataGridView_MasterRefresh = false;

                // The gateway is recognised by position, as the first top-level node. Slaves are
                // the other top-level nodes.
                if (treeNode.Parent == null && treeNode.Index == 0)
                {
                    nowTreeNodeType = 0x10;
                    if(treeNode.Tag == null)
                    {
                        treeNode.Tag = gwDefaultValue;
                    }
                    GwStruct gw = (GwStruct)treeNode.Tag;

                    refreshGwDataGridView(gw);
                }
                else if (treeNode.Parent == null && treeNode.Index != 0)
                {
                    // A slave node has no Tag to edit. Its ID is shown read-only, and
                    // CellValueChanged does nothing for type 0x20; the ID changes only through the
                    // Modify menu.
                    nowTreeNodeType = 0x20;
                    int j = 0;

                    //修改显示内容
                    this.dataGridView_Master.Rows.Clear();

                    this.dataGridView_Master.Rows.Add();
                    this.dataGridView_Master.Rows[j].Cells[0].Value = "从站ID";// 第j行，第0列（索引为0,依次类推）
                    this.dataGridView_Master.Rows[j].Cells[1].Value = treeNode.Text;
                    this.dataGridView_Master.Rows[j++].Cells[1].ReadOnly = true;
                }
                else if (treeNode.Parent != null)
                {
                    // Children are told apart by their text, which the Add handlers and
                    // transParmToWin set to one of these four values.
                    switch (treeNode.Text)
                    {
                        case "RPDO":
                        case "TPDO":
                            nowTreeNodeType = 0x21;
                            if (treeNode.Tag == null)
                            {
                                if (treeNode.Text == "RPDO")
                                {
                                    treeNode.Tag = rpdoDefaultValue;
                                }
                                else
                                {
                                    treeNode.Tag = tpdoDefaultValue;
                                }
                            }
                            // Unboxing gives a copy, so the grid shows the Tag's values, and edits
                            // come back only through CellValueChanged.
                            PdoStruct pdo = (PdoStruct)treeNode.Tag;
                            int j = 0;

                            //修改显示内容
                            this.dataGridView_Master.Rows.Clear();

                            // Row order is COB-ID, then map entries 1 to 8. CellValueChanged reads
                            // the rows back in this same order.
                            this.dataGridView_Master.Rows.Add();
                            this.dataGridView_Master.Rows[j].Cells[0].Value = "COB-ID(HEX)"; // 第j行，第0列（索引为0,依次类推）
                            this.dataGridView_Master.Rows[j++].Cells[1].Value = pdo.cobId.ToString("X3");

                            for (int i = 0; i < 8; ++i)
                            {
                                this.dataGridView_Master.Rows.Add();
                                this.dataGridView_Master.Rows[j].Cells[0].Value = "映射参数" + (i + 1).ToString() + "(HEX)";
                                this.dataGridView_Master.Rows[j++].Cells[1].Value = pdo.map[i].ToString("X8");
                            }
                            break;
                        case "Upload SDO":
                        case "Download SDO":
                            nowTreeNodeType = 0x22;
                            if (treeNode.Tag == null)
                            {
                                if (treeNode.Text == "Upload SDO")
                                {
                                    treeNode.Tag = upSdoDefaultValue;
                                }
                                else
                                {
                                    treeNode.Tag = dnSdoDefaultValue;
                                }
                            }
                            SdoStruct sdo = (SdoStruct)treeNode.Tag;
                            int r = 0;

                            //修改显示内容
                            this.dataGridView_Master.Rows.Clear();

                            // Row order is index, sub-index, byte count. Index and sub-index are
                            // hex, and the byte count is decimal.
                            this.dataGridView_Master.Rows.Add();
                            this.dataGridView_Master.Rows[r].Cells[0].Value = "索引(HEX)"; // 第r行，第0列（索引为0,依次类推）
                            this.dataGridView_Master.Rows[r++].Cells[1].Value = sdo.index.ToString("X4");

                            this.dataGridView_Master.Rows.Add();
                            this.dataGridView_Master.Rows[r].Cells[0].Value = "子索引(HEX)"; // 第r行，第0列（索引为0,依次类推）
                            this.dataGridView_Master.Rows[r++].Cells[1].Value = sdo.subIdx.ToString("X2");

                            this.dataGridView_Master.Rows.Add();
                            this.dataGridView_Master.Rows[r].Cells[0].Value = "字节数(1-4)"; // 第r行，第0列（索引为0,依次类推）
                            this.dataGridView_Master.Rows[r++].Cells[1].Value = sdo.byteLen.ToString();
                            break;
                    }
                }
                dataGridView_MasterRefresh = true;
            }
        }

        /// <summary>
        /// Rebuilds the 21 gateway rows. CellValueChanged reads them back by the same running row
        /// index, so adding, removing or moving a row here must be mirrored there. Callers turn
        /// dataGridView_MasterRefresh off around this call.
        /// </summary>
        private void refreshGwDataGridView(GwStruct gw)
        {
            int j = 0;
            //修改显示内容
            this.dataGridView_Master.Rows.Clear();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "Server超时断开(0~65535)ms";// 第j行，第0列（索引为0,依次类推）
            // Stored as a number, not text. The reader calls ToString, so this still parses.
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.tcpTimoMs;

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "IP地址";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.tcpnet.tcp_addr[0].ToString() + "." + gw.tcpnet.tcp_addr[1].ToString() + "." + gw.tcpnet.tcp_addr[2].ToString() + "." + gw.tcpnet.tcp_addr[3].ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "子网掩码";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.tcpnet.tcp_mask[0].ToString() + "." + gw.tcpnet.tcp_mask[1].ToString() + "." + gw.tcpnet.tcp_mask[2].ToString() + "." + gw.tcpnet.tcp_mask[3].ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "网关地址";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.tcpnet.tcp_gate[0].ToString() + "." + gw.tcpnet.tcp_gate[1].ToString() + "." + gw.tcpnet.tcp_gate[2].ToString() + "." + gw.tcpnet.tcp_gate[3].ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "CAN 波特率(5000-1000000)";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.baud.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "网关 CANOPEN 站号(当前无意义)";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.id.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "大小端转换";
            // Two-choice settings become combo cells whose value is the item text. The reader
            // turns the first item's text into 0 and any other text into 1.
            DataGridViewComboBoxCell cell_0 = new DataGridViewComboBoxCell();
            cell_0.Items.Add("不使能大小端转换");
            cell_0.Items.Add("使能大小端转换");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_0;
            if (gw.endian == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "不使能大小端转换";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "使能大小端转换";
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "CANOPEN从站状态监控";
            DataGridViewComboBoxCell cell_1 = new DataGridViewComboBoxCell();
            cell_1.Items.Add("心跳");
            cell_1.Items.Add("节点守护");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_1;
            if (gw.heartGuard == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "心跳";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "节点守护";
            }

            // The label follows heartGuard. CellValueChanged changes it again when the monitoring
            // choice is switched.
            this.dataGridView_Master.Rows.Add();
            if (gw.heartGuard == 0)
            {
                this.dataGridView_Master.Rows[j].Cells[0].Value = "从站心跳超时时间(1-65535)ms";
            }
            else
            {
                this.dataGridView_Master.Rows[j].Cells[0].Value = "从站节点守护超时时间(1-65535)ms";
            }
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.slvTimoMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "TCP NMT管理从站";
            DataGridViewComboBoxCell cell_2 = new DataGridViewComboBoxCell();
            cell_2.Items.Add("不使能NMT管理");
            cell_2.Items.Add("使能NMT管理");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_2;
            if (gw.nmt == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "不使能NMT管理";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "使能NMT管理";
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "同步报文周期(1-65535ms)";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.syncPeriodMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "TCP 接收CANOPEN从站紧急报文";
            DataGridViewComboBoxCell cell_3 = new DataGridViewComboBoxCell();
            cell_3.Items.Add("不接收紧急报文");
            cell_3.Items.Add("接收紧急报文");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_3;
            if (gw.emergEn == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "不接收紧急报文";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "接收紧急报文";
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "RPDO发送周期(0-65535)ms";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.rpdoPeriodMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "TCP断线 RPDO输出";
            DataGridViewComboBoxCell cell_4 = new DataGridViewComboBoxCell();
            cell_4.Items.Add("输出0");
            cell_4.Items.Add("保持离线前输出");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_4;
            if (gw.rpdoOffMode == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "输出0";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "保持离线前输出";
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "TPDO接收超时清零(0-65535)ms";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.tpdoTimoMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "SDO应答超时时间(1-65535)ms";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.sdoTimoMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "快速 upload SDO 周期(1-65535)ms";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.upSdoPeriodMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "快速 upload SDO 错误/应答超时";
            DataGridViewComboBoxCell cell_5 = new DataGridViewComboBoxCell();
            cell_5.Items.Add("清零");
            cell_5.Items.Add("保持最后一次应答成功值");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_5;
            if (gw.upSdoErrTimoMode == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "清零";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "保持最后一次应答成功值";
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "快速 download SDO 周期(0-65535)ms";
            this.dataGridView_Master.Rows[j++].Cells[1].Value = gw.dnSdoPeriodMs.ToString();

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "快速 download SDO 重传次数(1-255)";
            this.dataGridView_Master.Rows[j].Cells[1].Value = gw.dnSdoTryMax.ToString();
            // A non-zero download period locks the retry count. For example, period 0 leaves the
            // count editable, and period 500 makes it read-only.
            if (gw.dnSdoPeriodMs != 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].ReadOnly = true;
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].ReadOnly = false;
            }

            this.dataGridView_Master.Rows.Add();
            this.dataGridView_Master.Rows[j].Cells[0].Value = "TCP断线 快速 download SDO 输出";
            DataGridViewComboBoxCell cell_6 = new DataGridViewComboBoxCell();
            cell_6.Items.Add("输出0");
            cell_6.Items.Add("保持离线前输出");
            this.dataGridView_Master.Rows[j].Cells[1] = cell_6;
            if (gw.dnSdoOffMode == 0)
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "输出0";
            }
            else
            {
                this.dataGridView_Master.Rows[j++].Cells[1].Value = "保持离线前输出";
            }
        }
        #endregion

        #region 树形增加右击菜单
        /// <summary>
        /// Runs only when the right click hit no node. Duplicates are found by comparing the
        /// decimal text that checkSlaveId gives.
        /// </summary>
        private void ToolStripMenuItem_AddSlaveClick(object sender, System.EventArgs e)
        {
            // Menu handlers read SelectedNode, which the right click has already set to the hit
            // node, or to null on empty space.
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode == null)
            {
                string str;

                // The gateway node and 20 slaves fill the 20 entries of slvList.
                if (treeView_Slave.Nodes.Count > 20)
                {
                    MessageBox.Show("从站数量最多20个", "ERROR");
                    return;
                }
                // InputBox returns the typed text, or an empty string on Cancel.
                str = checkSlaveId(Interaction.InputBox("CANOPEN从站地址(1-127)", "添加CANOPEN从站", "1"));
                if (str == null)
                {
                    return;
                }

                // The gateway node's text is not a number, so it can never match a new ID.
                foreach (TreeNode treeNode in treeView_Slave.Nodes)
                {
                    if (str == treeNode.Text)
                    {
                        MessageBox.Show("从站ID重复", "ERROR");
                        return;
                    }
                }
                TreeNode child = new TreeNode();
                child.Text = str;
                treeView_Slave.Nodes.Add(child);
                treeView_Slave.SelectedNode = child;
            }
        }

        private void ToolStripMenuItem_ModifySlvClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            // Same test the right click uses for slave nodes, so the gateway node and child nodes
            // cannot be renamed.
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                string str;

                str = checkSlaveId(Interaction.InputBox("CANOPEN从站地址(1-127)", "修改CANOPEN从站地址", "1"));
                if (str == null)
                {
                    return;
                }
                foreach (TreeNode treeNode in treeView_Slave.Nodes)
                {
                    // The node itself is skipped, so entering its current ID again is accepted.
                    if (treeNode != selectedTreeNode && str == treeNode.Text)
                    {
                        MessageBox.Show("从站ID重复", "ERROR");
                        return;
                    }
                }

                // Only the text changes. Child PDOs and SDOs follow automatically, because
                // transCurrWinToParm takes their slvId from the parent's text.
                selectedTreeNode.Text = str;
            }
        }

        /// <summary>
        /// The ID typed into the add or rename prompt as decimal text, or null when it is not a
        /// number from 1 to 127. Cancel gives an empty text, which is refused without a message.
        /// </summary>
        private string checkSlaveId(string str)
        {
            byte id;
            // TryParse rejects non-numbers and anything outside 0 to 255, and the range test then
            // cuts that to 1 to 127. Returning id.ToString() normalises the text, so "007" becomes
            // "7" and duplicates are found by value.
            if (byte.TryParse(str, out id) && id >= 1 && id <= 127)
            {
                return id.ToString();
            }
            if (str != "")
            {
                MessageBox.Show("从站地址范围1-127", "ERROR");
            }
            return null;
        }

        private void ToolStripMenuItem_DeleteSlvClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                // Removing a slave node removes its PDO and SDO children with it.
                treeView_Slave.Nodes.Remove(selectedTreeNode);
            }
        }

        private void ToolStripMenuItem_AddRPDOClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                // New children get no Tag. It gets the default value the first time the node is
                // clicked or mapped.
                treeView_Slave.SelectedNode.Nodes.Add("RPDO");

            }
        }

        private void ToolStripMenuItem_AddTPDOClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                treeView_Slave.SelectedNode.Nodes.Add("TPDO");

            }
        }

        private void ToolStripMenuItem_AddUpSDOClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                treeView_Slave.SelectedNode.Nodes.Add("Upload SDO");

            }
        }
        private void ToolStripMenuItem_AddDnSDOClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            if (selectedTreeNode != null && selectedTreeNode.Parent == null && selectedTreeNode.Index != 0)
            {
                treeView_Slave.SelectedNode.Nodes.Add("Download SDO");

            }
        }

        /// <summary>
        /// Shuts the network threads and socket, then ends the process.
        /// </summary>
        private void PN_CANOPENFormClosing(object sender, FormClosingEventArgs e)
        {
            // Before any card is chosen the threads and socket are null. The resulting exception
            // is swallowed so closing still goes on.
            try
            {
                sendThread.Abort();
                receiveThread.Abort();
                udpSocket.Close();
            }
            catch (Exception)
            {
            }
            // The threads are foreground threads, so exiting the process is what stops them and
            // closes the program.
            System.Environment.Exit(0);//强制退出
        }

        private void ToolStripMenuItem_DeletePsdoClick(object sender, System.EventArgs e)
        {
            TreeNode selectedTreeNode = treeView_Slave.SelectedNode;
            // Any child node can be removed; top-level nodes are excluded. The node removes itself
            // from its parent: the tree's own collection holds only top-level nodes.
            if (selectedTreeNode != null && selectedTreeNode.Parent != null)
            {
                selectedTreeNode.Remove();
            }
        }
        #endregion

        #region 节点参数修改
        // 修改DataGridView时修改相应Tag值
        private void DataGridView_MasterCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Set to false while code fills the grid, so only user edits reach the parsing below.
            if (dataGridView_MasterRefresh == false)
            {
                return;
            }
            else
            {
                // Every edit reparses all rows of the current node type and replaces
                // nowTreeNode.Tag with the new struct. If Convert throws on a bad or out-of-range
                // value, the Tag keeps its previous struct.
                switch (nowTreeNodeType)
                {
                    case 0x10:
                        {
                            #region 网关0x10
                            // Built from zero, so the nmt and emerg offsets stored in the Tag are
                            // 0 until transCurrWinToParm fills them again.
                            GwStruct gw = new GwStruct();
                            gw.tcpnet.tcp_addr = new byte[4];
                            gw.tcpnet.tcp_mask = new byte[4];
                            gw.tcpnet.tcp_gate = new byte[4];

                            int j = 0;
                            gw.tcpTimoMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            string str = this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString();
                            // At most four parts are used, and missing parts stay 0. For example,
                            // "192.168.1" gives 192.168.1.0.
                            string[] strArray = str.Split('.');
                            for (int i = 0; i < strArray.Length && i < 4; ++i)
                            {
                                gw.tcpnet.tcp_addr[i] = System.Convert.ToByte(strArray[i].ToString());
                            }

                            str = this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString();
                            strArray = str.Split('.');
                            for (int i = 0; i < strArray.Length && i < 4; ++i)
                            {
                                gw.tcpnet.tcp_mask[i] = System.Convert.ToByte(strArray[i].ToString());
                            }

                            str = this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString();
                            strArray = str.Split('.');
                            for (int i = 0; i < strArray.Length && i < 4; ++i)
                            {
                                gw.tcpnet.tcp_gate[i] = System.Convert.ToByte(strArray[i].ToString());
                            }

                            gw.baud = System.Convert.ToUInt32(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            gw.id = System.Convert.ToByte(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            // Each choice is matched against its first item's text. Anything else,
                            // including the second item, stores 1.
                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "不使能大小端转换")
                            {
                                gw.endian = 0;
                            }
                            else
                            {
                                gw.endian = 1;
                            }

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "心跳")
                            {
                                gw.heartGuard = 0;
                                // Relabels the timeout row at once, since no full refresh follows
                                // an edit.
                                this.dataGridView_Master.Rows[j].Cells[0].Value = "从站心跳超时时间(1-65535)ms";
                            }
                            else
                            {
                                gw.heartGuard = 1;
                                this.dataGridView_Master.Rows[j].Cells[0].Value = "从站节点守护超时时间(1-65535)ms";
                            }

                            gw.slvTimoMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "不使能NMT管理")
                            {
                                gw.nmt = 0;
                            }
                            else
                            {
                                gw.nmt = 1;
                            }
                            gw.syncPeriodMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "不接收紧急报文")
                            {
                                gw.emergEn = 0;
                            }
                            else
                            {
                                gw.emergEn = 1;
                            }
                            gw.rpdoPeriodMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "输出0")
                            {
                                gw.rpdoOffMode = 0;
                            }
                            else
                            {
                                gw.rpdoOffMode = 1;
                            }

                            gw.tpdoTimoMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            gw.sdoTimoMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            gw.upSdoPeriodMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "清零")
                            {
                                gw.upSdoErrTimoMode = 0;
                            }
                            else
                            {
                                gw.upSdoErrTimoMode = 1;
                            }

                            gw.dnSdoPeriodMs = System.Convert.ToUInt16(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());
                            // j is not advanced here, because the next lines still need this row
                            // to set its read-only state.
                            gw.dnSdoTryMax = System.Convert.ToByte(this.dataGridView_Master.Rows[j].Cells[1].Value.ToString());

                            if (gw.dnSdoPeriodMs != 0)
                            {
                                this.dataGridView_Master.Rows[j++].Cells[1].ReadOnly = true;
                            }
                            else
                            {
                                this.dataGridView_Master.Rows[j++].Cells[1].ReadOnly = false;
                            }

                            if (this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString() == "输出0")
                            {
                                gw.dnSdoOffMode = 0;
                            }
                            else
                            {
                                gw.dnSdoOffMode = 1;
                            }
                            nowTreeNode.Tag = gw;
                            #endregion
                        }
                        break;
                    // Slave nodes carry nothing editable, so nothing is written back.
                    case 0x20:
                        break;
                    case 0x21:
                        #region PDO0x21
                        {
                            PdoStruct pdo = new PdoStruct();
                            int j = 0;
                            // Hex text is masked to 16 bits. For example, "181" gives 0x181.
                            pdo.cobId = System.Convert.ToUInt16(MyTool.HexStringToUint(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString()) & 0xffff);
                            pdo.map = new UInt32[8];
                            for (int i = 0; i < 8; ++i)
                            {
                                pdo.map[i] = MyTool.HexStringToUint(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());
                            }
                            nowTreeNode.Tag = pdo;
                            break;
                        }
                    #endregion
                    case 0x22:
                        #region SDO0x22
                        {
                            SdoStruct sdo = new SdoStruct();
                            int j = 0;

                            sdo.index = System.Convert.ToUInt16(MyTool.HexStringToUint(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString()) & 0xffff);
                            // Sub-index is hex masked to 8 bits, and the byte count on the next
                            // row is decimal.
                            sdo.subIdx = System.Convert.ToByte(MyTool.HexStringToUint(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString()) & 0xff);
                            sdo.byteLen = System.Convert.ToByte(this.dataGridView_Master.Rows[j++].Cells[1].Value.ToString());
                            nowTreeNode.Tag = sdo;
                            break;
                        }
                        #endregion
                }
            }
        }
        #endregion

        #region 搜索CANOPEN 设备
        //搜索CANOPEN 设备
        private void Button_SearchGwClick(object sender, System.EventArgs e)
        {
            // Length 2 covers bytes 14 and 15, so the request is the 16-byte header and the Search
            // code with no MAC.
            sendBuffer[15] = (byte)Command.Search;
            sendBuffer[12] = 0;
            sendBuffer[13] = 2;

            sendCount = 16;
            receiveCount = 0;
            // Append mode is set before the request is sent, so every gateway's reply is
            // collected and not just the last one.
            receiveFlag = 2;
            sendFlag = 1;

            // Replies are collected for one second before parsing.
            MyTool.delay_ms(1000);
            sendFlag = 0;

            receiveFlag = 0;
            // Only whole 34-byte records count. For example, 70 bytes received gives two records,
            // and the 2 leftover bytes are ignored.
            int count = receiveCount / 34;

            listBox_Device.Items.Clear();
            byte[] buf = new byte[34];
            string mac;
            string ip;
            string name;
            string hardwareVersion;
            string softwareVersion;
            string stringTemp;
            //c#网口数据处理
            for (int i = 0; i < count; ++i)
            {
                #region 寻包
                for (int j = 0; j < 34; ++j)
                {
                    buf[j] = receiveBuffer[34 * i + j];
                }
                // Records whose byte 1 is not the Search code are skipped.
                if (buf[1] != (byte)Command.Search)
                {
                    continue;
                }
                #region mac地址
                mac = "";
                // Bytes 2 to 7 are the MAC as six two-digit hex groups joined by colons, 17
                // characters in all. Get and Config parse exactly those first 17 characters of the
                // list line.
                for (int j = 2; j <= 7; ++j)
                {
                    mac += buf[j].ToString("X2");
                    if (j != 7)
                    {
                        mac += ":";
                    }
                }
                #endregion

                #region ip地址
                ip = "";
                // Bytes 8 to 11 are the IP address in dotted decimal.
                for (int j = 8; j <= 11; ++j)
                {
                    ip = ip + buf[j].ToString();
                    if (j != 11)
                    {
                        ip = ip + ".";
                    }
                }
                #endregion

                #region  设备名称
                // Bytes 12 to 31 are a 20-byte UTF-8 name with NUL padding removed. Bytes 32 and
                // 33 are the two version numbers.
                name = Encoding.UTF8.GetString(buf, 12, 20);
                name = name.Replace("\0", "");
                #endregion

                #region 硬件版本
                hardwareVersion = buf[32].ToString();
                #endregion

                #region 软件版本
                softwareVersion = buf[33].ToString();
                #endregion

                #region 增加节点
                stringTemp = "";
                stringTemp += mac;
                stringTemp += "     ";
                stringTemp += ip;
                // Pads the address to 18 characters and the name to 25 so the columns line up.
                // Longer values get no padding.
                for (int j = 0; j < 18 - ip.Length; ++j)
                {
                    stringTemp += " ";
                }

                stringTemp += name;
                for (int j = 0; j < 25 - name.Length; ++j)
                {
                    stringTemp += " ";
                }
                stringTemp += "v" + hardwareVersion;

                for (int j = 0; j < 9; ++j)
                {
                    stringTemp += " ";
                }
                stringTemp += "v" + softwareVersion;

                listBox_Device.Items.Add(stringTemp);
                #endregion
                #endregion
            }
        }
        #endregion

        #region 获取设备参数
        /// <summary>
        /// Rebuilds the tree from a parameter image: the gateway node with parm.gw as its Tag, then
        /// one node per slave ID, then each slave's PDOs followed by its SDOs. Counts are clamped
        /// to the array lengths. Entries whose slvId matches no listed slave are not shown.
        /// </summary>
        private void transParmToWin(CanOpenMasterParm parm)
        {
            this.treeView_Slave.Nodes.Clear();
            TreeNode child = new TreeNode();
            child.Text = "网关参数";
            treeView_Slave.Nodes.Add(child);
            treeView_Slave.Nodes[0].Tag = parm.gw;
            for (int i = 0; i < parm.slvNum && i < parm.slvList.Length; ++i)
            {
                child = new TreeNode();
                child.Text = parm.slvList[i].id.ToString();
                treeView_Slave.Nodes.Add(child);
            }
            foreach (TreeNode treeNode in treeView_Slave.Nodes)
            {
                if (treeNode.Text != "网关参数")
                {
                    for (int i = 0; i < parm.pdoNum && i < parm.pdoList.Length; ++i)
                    {
                        // Slave node text is the decimal ID, so it is converted back to compare
                        // with each entry's slvId.
                        if (parm.pdoList[i].slvId == System.Convert.ToByte(treeNode.Text))
                        {
                            child = new TreeNode();
                            if (parm.pdoList[i].type == 0)
                            {
                                child.Text = "RPDO";
                            }
                            else
                            {
                                child.Text = "TPDO";
                            }
                            // The Tag keeps slvId and bufOffset as read. transCurrWinToParm
                            // overwrites both the next time the configuration is mapped.
                            child.Tag = parm.pdoList[i];
                            treeNode.Nodes.AddRange(new TreeNode[] { child });
                        }
                    }
                }
            }

            foreach (TreeNode treeNode in treeView_Slave.Nodes)
            {
                if (treeNode.Text != "网关参数")
                {
                    for (int i = 0; i < parm.sdoNum && i < parm.sdoList.Length; ++i)
                    {
                        if (parm.sdoList[i].slvId == System.Convert.ToByte(treeNode.Text))
                        {
                            child = new TreeNode();
                            if (parm.sdoList[i].type == 0)
                            {
                                child.Text = "Upload SDO";
                            }
                            else
                            {
                                child.Text = "Download SDO";
                            }
                            child.Tag = parm.sdoList[i];
                            treeNode.Nodes.AddRange(new TreeNode[] { child });
                        }
                    }
                }
            }
        }

        //mb_get 
        private void Button_GetGwClick(object sender, System.EventArgs e)
        {
            // Works on the first selected line of the device list. Only its MAC is used.
            for (int i = 0; i < listBox_Device.Items.Count; ++i)
            {
                if (listBox_Device.SelectedItems.Contains(listBox_Device.Items[i]))
                {
                    #region MAC地址转成16进制
                    string getStr = listBox_Device.Items[i].ToString();
                    // The MAC characters are ASCII, so decoding the first 17 bytes as UTF-8 gives
                    // the same text back.
                    byte[] ch = Encoding.Default.GetBytes(getStr);
                    //解析mac地址
                    string macStr = Encoding.UTF8.GetString(ch, 0, 17);
                    string[] arrayA = macStr.Split(':');
                    sendBuffer[12] = 0;
                    // Length 10 covers bytes 14 to 23, which hold the header byte, Command, MAC,
                    // Parm code and list index.
                    sendBuffer[13] = 10;
                    sendBuffer[15] = (byte)Command.ReadConfig;
                    for (int j = 0; j < 6; ++j)
                    {
                        sendBuffer[16 + j] = (byte)MyTool.HexStringToUint(arrayA[j]);
                    }
                    #endregion

                    // Arrays are allocated at full size so that list entries can be placed by the
                    // index the gateway reports.
                    CanOpenMasterParm parm = new CanOpenMasterParm();

                    parm.slvList = new SlaveStruct[20];
                    parm.slvNum = 0;
                    parm.pdoList = new PdoStruct[200];
                    parm.pdoNum = 0;
                    parm.sdoList = new SdoStruct[100];
                    parm.sdoNum = 0;

                    int readCount = 0;
                    //读网关
                    sendBuffer[22] = (byte)Parm.Gateway;
                    // Up to four attempts. Each waits for at least 150 one-millisecond sleeps, and
                    // a timeout or a mismatched reply moves on to the next attempt.
                    for (readCount = 0; readCount <= 3; ++readCount)
                    {
                        sendCount = 24;
                        receiveCount = 0;
                        receiveFlag = 1;
                        sendFlag = 1;

                        int waitCount = 0;
                        while (receiveCount == 0)
                        {
                            Thread.Sleep(1);
                            if (++waitCount >= 150)
                            {
                                break;
                            }
                        }
                        sendFlag = 0;
                        receiveFlag = 0;
                        if (receiveCount > 0)
                        {
                            // A datagram is accepted only if byte 8 echoes the requested Parm
                            // code. Anything else counts as a failed attempt.
                            if (receiveBuffer[8] == sendBuffer[22])
                            {
                                parm.gw = (GwStruct)MyTool.byteArrayToStruct(receiveBuffer, 12, typeof(GwStruct));
                                break;
                            }
                        }
                    }
                    // A successful break leaves readCount at 3 or less. Four failures leave it at
                    // 4.
                    if (readCount > 3)
                    {
                        MessageBox.Show("获取网关参数失败1，请重试", "ERROR");
                        return;
                    }

                    //读slv
                    sendBuffer[22] = (byte)Parm.SlaveList;
                    // n is the next list index to ask for. It goes out in byte 23, and the reply
                    // must echo it at byte 9.
                    byte n = 0;
                    bool stopRd = false;
                    while (true)
                    {
                        sendBuffer[23] = n;
                        for (readCount = 0; readCount <= 3; ++readCount)
                        {
                            sendCount = 24;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            if (receiveCount > 0)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    // Places each entry at the reported start index plus k, at 12
                                    // + 4k in the reply, and stops at the array end.
                                    for (int k = 0; k < receiveBuffer[10] && receiveBuffer[9] + k < parm.slvList.Length; ++k)
                                    {
                                        parm.slvList[receiveBuffer[9] + k] = (SlaveStruct)MyTool.byteArrayToStruct(receiveBuffer, 12 + Marshal.SizeOf(parm.slvList[0]) * k, typeof(SlaveStruct));
                                    }
                                    // Moves on by the count the gateway sent. For example, replies
                                    // of 12 entries and then 3 ask for index 0 and then 12.
                                    n += receiveBuffer[10];
                                    if (receiveBuffer[11] == 0xff)
                                    {
                                        // The last packet gives the total as start plus count,
                                        // capped at the array length. For example, a start of 12
                                        // and a count of 3 gives 15.
                                        parm.slvNum = System.Convert.ToByte(Math.Min(receiveBuffer[9] + receiveBuffer[10], parm.slvList.Length));
                                        stopRd = true;
                                    }
                                    break;
                                }
                            }
                        }

                        if (readCount > 3)
                        {
                            MessageBox.Show("获取网关参数失败2，请重试", "ERROR");
                            return;
                        }
                        if (stopRd)
                        {
                            break;
                        }
                    }

                    //读pdo
                    sendBuffer[22] = (byte)Parm.PdoList;
                    byte p = 0;
                    stopRd = false;
                    while (true)
                    {
                        sendBuffer[23] = p;
                        for (readCount = 0; readCount <= 3; ++readCount)
                        {
                            sendCount = 24;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            if (receiveCount > 0)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    for (int k = 0; k < receiveBuffer[10] && receiveBuffer[9] + k < parm.pdoList.Length; ++k)
                                    {
                                        // PDO entries are 40 bytes each with Pack 1, so entry k is
                                        // at 12 + 40k.
                                        parm.pdoList[receiveBuffer[9] + k] = (PdoStruct)MyTool.byteArrayToStruct(receiveBuffer, 12 + Marshal.SizeOf(parm.pdoList[0]) * k, typeof(PdoStruct));
                                    }
                                    p += receiveBuffer[10];
                                    if (receiveBuffer[11] == 0xff)
                                    {
                                        parm.pdoNum = System.Convert.ToByte(Math.Min(receiveBuffer[9] + receiveBuffer[10], parm.pdoList.Length));
                                        stopRd = true;
                                    }
                                    break;
                                }
                            }
                        }

                        if (readCount > 3)
                        {
                            MessageBox.Show("获取网关参数失败3，请重试", "ERROR");
                            return;
                        }
                        if (stopRd)
                        {
                            break;
                        }
                    }

                    //读sdo
                    sendBuffer[22] = (byte)Parm.SdoList;
                    byte s = 0;
                    stopRd = false;
                    while (true)
                    {
                        sendBuffer[23] = s;
                        for (readCount = 0; readCount <= 3; ++readCount)
                        {
                            sendCount = 24;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            if (receiveCount > 0)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    for (int k = 0; k < receiveBuffer[10] && receiveBuffer[9] + k < parm.sdoList.Length; ++k)
                                    {
                                        // SDO entries are 8 bytes each, so entry k is at 12 + 8k.
                                        parm.sdoList[receiveBuffer[9] + k] = (SdoStruct)MyTool.byteArrayToStruct(receiveBuffer, 12 + Marshal.SizeOf(parm.sdoList[0]) * k, typeof(SdoStruct));
                                    }
                                    s += receiveBuffer[10];
                                    if (receiveBuffer[11] == 0xff)
                                    {
                                        parm.sdoNum = System.Convert.ToByte(Math.Min(receiveBuffer[9] + receiveBuffer[10], parm.sdoList.Length));
                                        stopRd = true;
                                    }
                                    break;
                                }
                            }
                        }

                        if (readCount > 3)
                        {
                            MessageBox.Show("获取网关参数失败4，请重试", "ERROR");
                            return;
                        }
                        if (stopRd)
                        {
                            break;
                        }
                    }
                    // All four parts were read, so the tree is rebuilt. The gateway node becomes
                    // the edited node, and the grid is filled with events off.
                    transParmToWin(parm);
                    treeView_Slave.SelectedNode = treeView_Slave.Nodes[0];
                    nowTreeNode = treeView_Slave.Nodes[0];
                    nowTreeNodeType = 0x10;
                    dataGridView_MasterRefresh = false;
                    refreshGwDataGridView(parm.gw);
                    dataGridView_MasterRefresh = true;
                    MessageBox.Show("获取网关参数成功", "SUCCESS");
                    return;
                }
            }
            MessageBox.Show("未选中设备", "ERROR");
        }
        #endregion
        #region 计算映射和配置设备
        private Button button_PnMap;
        private Label label5;
        private TextBox textBox5;
        private Label label4;
        private TextBox textBox4;
        private Button button2;
        private Label label3;
        private TextBox textBox3;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label label2;
        private Label label1;
        private Button button1;
        private TabPage tabPage3;
        private DataGridView dataGridView_SlvMapPn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private TabPage tabPage4;
        private DataGridView dataGridView_PdoMapPn;
        private TabPage tabPage5;
        private DataGridView dataGridView_SdoMapPn;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn 索引;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;

        //计算MODBUS-TCP映射表
        private CanOpenMasterParm transCurrWinToParm()
        {
            int i = 0;
            dataGridView_SlvMapPn.Rows.Clear();
            dataGridView_PdoMapPn.Rows.Clear();
            dataGridView_SdoMapPn.Rows.Clear();
            //传树形控件节点数据到参数结构体
            CanOpenMasterParm parm = new CanOpenMasterParm();
            parm.slvList = new SlaveStruct[20];
            parm.slvNum = 0;
            parm.pdoList = new PdoStruct[200];
            parm.pdoNum = 0;
            parm.sdoList = new SdoStruct[100];
            parm.sdoNum = 0;

            // If the gateway node was never clicked its Tag is still null, so the defaults are
            // used.
            if (treeView_Slave.Nodes[0].Tag == null)
            {
                treeView_Slave.Nodes[0].Tag = gwDefaultValue;
            }
            // Unboxing copies the struct, so the offsets written below go into parm and not into
            // the node's Tag.
            parm.gw = (GwStruct)treeView_Slave.Nodes[0].Tag;

            UInt16 tcpAddrOffset = 0;
            UInt16 rtuAddrOffset = 0;

            //nmt
            if (parm.gw.nmt != 0)
            {
                #region nmt
                parm.gw.nmtReqOffset = tcpAddrOffset;
                tcpAddrOffset += 6;

                parm.gw.nmtResOffset = rtuAddrOffset;
                rtuAddrOffset += 2;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "nmt请求序号";
                this.dataGridView_SlvMapPn.Rows[i].Cells[2].Value = parm.gw.nmtReqOffset + " / " + 1;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "nmt请求从站ID";
                this.dataGridView_SlvMapPn.Rows[i].Cells[2].Value = parm.gw.nmtReqOffset + 2 + " / " + 1;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "nmt请求从站状态";
                this.dataGridView_SlvMapPn.Rows[i].Cells[2].Value = parm.gw.nmtReqOffset + 4 + " / " + 1;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "nmt响应序号";
                this.dataGridView_SlvMapPn.Rows[i].Cells[1].Value = parm.gw.nmtResOffset + " / " + 1;
                i++;
                #endregion
            }

            //emerg
            if (parm.gw.emergEn != 0)
            {
                #region emerg
                parm.gw.emergReqOffset = rtuAddrOffset;
                rtuAddrOffset += 12;

                parm.gw.emergResOffset = tcpAddrOffset;
                tcpAddrOffset += 2;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "紧急事件请求序号";
                this.dataGridView_SlvMapPn.Rows[i].Cells[1].Value = parm.gw.emergReqOffset + " / " + 1;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "紧急事件请求ID";
                this.dataGridView_SlvMapPn.Rows[i].Cells[1].Value = parm.gw.emergReqOffset + 2 + " / " + 2;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "紧急事件请求内容";
                this.dataGridView_SlvMapPn.Rows[i].Cells[1].Value = parm.gw.emergReqOffset + 4 + " / " + 8;
                i++;

                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "紧急事件响应序号";
                this.dataGridView_SlvMapPn.Rows[i].Cells[2].Value = parm.gw.emergResOffset + " / " + 1;
                i++;
                #endregion
            }

            //从站-TCP
            foreach (TreeNode slaveNode in treeView_Slave.Nodes)
            {
                // The gateway node is skipped by its fixed text. Slave texts are always numeric
                // and cannot clash with it.
                if (slaveNode.Text == "网关参数")
                {
                    continue;
                }
                #region 从站
                //加入gw映射列表
                parm.slvList[parm.slvNum].id = System.Convert.ToByte(slaveNode.Text);
                parm.slvList[parm.slvNum].bufOffset = rtuAddrOffset;
                rtuAddrOffset += 2;
                this.dataGridView_SlvMapPn.Rows.Add();
                this.dataGridView_SlvMapPn.Rows[i].Cells[0].Value = "COE 从站 " + slaveNode.Text + " 状态";
                this.dataGridView_SlvMapPn.Rows[i].Cells[1].Value = parm.slvList[parm.slvNum].bufOffset + " / " + 1;
                i++;
                parm.slvNum++;
                #endregion
            }


            //PDO-TCP
            i = 0;
            foreach (TreeNode slaveNode in treeView_Slave.Nodes)
            {
                if (slaveNode.Text == "网关参数")
                {
                    continue;
                }
                if (slaveNode.Nodes.Count == 0)
                {
                    continue;
                }
                foreach (TreeNode portNode in slaveNode.Nodes)
                {
                    #region PDO
                    if (portNode.Text == "RPDO")
                    {
                        if (portNode.Tag == null)
                        {
                            portNode.Tag = rpdoDefaultValue;
                        }
                        // Copies the node's struct, then slvId, type and bufOffset are taken from
                        // the tree rather than from the Tag.
                        parm.pdoList[parm.pdoNum] = (PdoStruct)portNode.Tag;
                        parm.pdoList[parm.pdoNum].slvId = System.Convert.ToByte(slaveNode.Text);
                        parm.pdoList[parm.pdoNum].type = 0;
                        parm.pdoList[parm.pdoNum].bufOffset = tcpAddrOffset;
                        for (int j = 0; j < 8; ++j)
                        {
                            // Each 8- or 16-bit entry takes 2 bytes and each 32-bit entry takes 4,
                            // so offsets stay even. Entries of any other size reserve nothing and
                            // add no row.
                            switch (System.Convert.ToByte(parm.pdoList[parm.pdoNum].map[j] & 0xff))
                            {
                                case 8:
                                    tcpAddrOffset += 2;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "RPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    // The row shows the start offset, which is the value before
                                    // the advance, together with the object's real byte length.
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[5].Value = (tcpAddrOffset - 2).ToString() + " / " + "1";
                                    break;
                                case 16:
                                    tcpAddrOffset += 2;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "RPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[5].Value = (tcpAddrOffset - 2).ToString() + " / " + "2";
                                    break;
                                case 32:
                                    tcpAddrOffset += 4;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "RPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[5].Value = (tcpAddrOffset - 4).ToString() + " / " + "4";
                                    break;
                                default:
                                    break;
                            }
                        }
                        parm.pdoNum++;
                    }
                    else if (portNode.Text == "TPDO")
                    {
                        if (portNode.Tag == null)
                        {
                            portNode.Tag = tpdoDefaultValue;
                        }
                        parm.pdoList[parm.pdoNum] = (PdoStruct)portNode.Tag;
                        parm.pdoList[parm.pdoNum].slvId = System.Convert.ToByte(slaveNode.Text);
                        parm.pdoList[parm.pdoNum].type = 1;
                        parm.pdoList[parm.pdoNum].bufOffset = rtuAddrOffset;
                        for (int j = 0; j < 8; ++j)
                        {
                            switch (System.Convert.ToByte(parm.pdoList[parm.pdoNum].map[j] & 0xff))
                            {
                                case 8:
                                    rtuAddrOffset += 2;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "TPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[4].Value = (rtuAddrOffset - 2).ToString() + " / " + "1";
                                    break;
                                case 16:
                                    rtuAddrOffset += 2;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "TPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[4].Value = (rtuAddrOffset - 2).ToString() + " / " + "2";
                                    break;
                                case 32:
                                    rtuAddrOffset += 4;
                                    this.dataGridView_PdoMapPn.Rows.Add();
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[0].Value = parm.pdoList[parm.pdoNum].slvId;
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[1].Value = "TPDO";
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[2].Value = parm.pdoList[parm.pdoNum].cobId.ToString("X3");
                                    this.dataGridView_PdoMapPn.Rows[i].Cells[3].Value = parm.pdoList[parm.pdoNum].map[j].ToString("X8");
                                    this.dataGridView_PdoMapPn.Rows[i++].Cells[4].Value = (rtuAddrOffset - 4).ToString() + " / " + "4";
                                    break;
                                default:
                                    break;
                            }
                        }
                        parm.pdoNum++;
                    }
                    #endregion
                }
            }

            //SDO-TCP
            i = 0;
            // SDOs are placed after every PDO, so they share both areas with them. The row counter
            // restarts for the SDO grid.
            foreach (TreeNode slaveNode in treeView_Slave.Nodes)
            {
                if (slaveNode.Text == "网关参数")
                {
                    continue;
                }
                if (slaveNode.Nodes.Count == 0)
                {
                    continue;
                }
                foreach (TreeNode portNode in slaveNode.Nodes)
                {
                    #region SDO
                    if (portNode.Text == "Upload SDO")
                    {
                        if (portNode.Tag == null)
                        {
                            portNode.Tag = upSdoDefaultValue;
                        }
                        parm.sdoList[parm.sdoNum] = (SdoStruct)portNode.Tag;
                        parm.sdoList[parm.sdoNum].slvId = System.Convert.ToByte(slaveNode.Text);
                        parm.sdoList[parm.sdoNum].type = 0;
                        parm.sdoList[parm.sdoNum].bufOffset = rtuAddrOffset;
                        // Odd lengths are rounded up to even: 1 takes 2 bytes, 3 takes 4, and 2
                        // and 4 take themselves. byteLen 0 takes no space.
                        rtuAddrOffset += parm.sdoList[parm.sdoNum].byteLen;
                        if ((parm.sdoList[parm.sdoNum].byteLen == 1) || (parm.sdoList[parm.sdoNum].byteLen == 3))
                        {
                            rtuAddrOffset += 1;
                        }
                        this.dataGridView_SdoMapPn.Rows.Add();
                        this.dataGridView_SdoMapPn.Rows[i].Cells[0].Value = parm.sdoList[parm.sdoNum].slvId;
                        this.dataGridView_SdoMapPn.Rows[i].Cells[1].Value = "Upload SDO";
                        this.dataGridView_SdoMapPn.Rows[i].Cells[2].Value = parm.sdoList[parm.sdoNum].index.ToString("X4");
                        this.dataGridView_SdoMapPn.Rows[i].Cells[3].Value = parm.sdoList[parm.sdoNum].subIdx.ToString("X2");
                        this.dataGridView_SdoMapPn.Rows[i].Cells[4].Value = parm.sdoList[parm.sdoNum].byteLen;
                        this.dataGridView_SdoMapPn.Rows[i++].Cells[5].Value = parm.sdoList[parm.sdoNum].bufOffset.ToString() + " / " + parm.sdoList[parm.sdoNum].byteLen.ToString();
                        parm.sdoNum++;
                    }
                    else if (portNode.Text == "Download SDO")
                    {
                        if (portNode.Tag == null)
                        {
                            portNode.Tag = dnSdoDefaultValue;
                        }
                        parm.sdoList[parm.sdoNum] = (SdoStruct)portNode.Tag;
                        parm.sdoList[parm.sdoNum].slvId = System.Convert.ToByte(slaveNode.Text);
                        parm.sdoList[parm.sdoNum].type = 1;
                        parm.sdoList[parm.sdoNum].bufOffset = tcpAddrOffset;
                        // Download SDOs go in the O area with the same even rounding.
                        tcpAddrOffset += parm.sdoList[parm.sdoNum].byteLen;
                        if ((parm.sdoList[parm.sdoNum].byteLen == 1) || (parm.sdoList[parm.sdoNum].byteLen == 3))
                        {
                            tcpAddrOffset += 1;
                        }
                        this.dataGridView_SdoMapPn.Rows.Add();
                        this.dataGridView_SdoMapPn.Rows[i].Cells[0].Value = parm.sdoList[parm.sdoNum].slvId;
                        this.dataGridView_SdoMapPn.Rows[i].Cells[1].Value = "Download SDO";
                        this.dataGridView_SdoMapPn.Rows[i].Cells[2].Value = parm.sdoList[parm.sdoNum].index.ToString("X4");
                        this.dataGridView_SdoMapPn.Rows[i].Cells[3].Value = parm.sdoList[parm.sdoNum].subIdx.ToString("X2");
                        this.dataGridView_SdoMapPn.Rows[i].Cells[4].Value = parm.sdoList[parm.sdoNum].byteLen;
                        this.dataGridView_SdoMapPn.Rows[i++].Cells[6].Value = parm.sdoList[parm.sdoNum].bufOffset.ToString() + " / " + parm.sdoList[parm.sdoNum].byteLen.ToString();
                        parm.sdoNum++;
                    }
                    #endregion
                }
            }
            return parm;
        }

        /// <summary>
        /// Only refreshes the three map grids. The returned image is discarded.
        /// </summary>
        private void Button_PnMapClick(object sender, System.EventArgs e)
        {
            transCurrWinToParm();
        }
        #endregion

        #region 配置网关
        /// <summary>
        /// Writes the current tree to the selected gateway in order: gateway block, slave list, PDO
        /// list, SDO list. Each packet is retried up to four times, and the first packet that fails
        /// all four ends the whole write with an error.
        /// </summary>
        private void Button_CfgGwClick(object sender, System.EventArgs e)
        {
            for (int i = 0; i < listBox_Device.Items.Count; ++i)
            {
                if (listBox_Device.SelectedItems.Contains(listBox_Device.Items[i]))
                {
                    //MAC地址转成16进制
                    #region MAC地址转成16进制
                    //获取显示的内容
                    string getStr = listBox_Device.Items[i].ToString();
                    //read结果转换成byte
                    byte[] ch = Encoding.Default.GetBytes(getStr);
                    //解析mac地址
                    string macStr = Encoding.UTF8.GetString(ch, 0, 17);
                    string[] arrayA = macStr.Split(':');
                    sendBuffer[15] = (byte)Command.ConfigDevice;
                    //mac转成16进制存入sendBuffer
                    for (int j = 0; j < 6; ++j)
                    {
                        sendBuffer[16 + j] = (byte)MyTool.HexStringToUint(arrayA[j]);
                    }
                    #endregion
                    // Also refreshes the map grids, so they show exactly the offsets being sent.
                    CanOpenMasterParm parm = transCurrWinToParm();
                    int writeCount = 0;
                    int wByteCount = 0;
                    //写网关
                    sendBuffer[22] = (byte)Parm.Gateway;
                    // Gateway parameters start at byte 24, right after the Parm code, with no
                    // list header.
                    wByteCount = 24;

                    byte[] buf = MyTool.structToByteArray(parm.gw);
                    for (int j = 0; j < buf.Length; ++j)
                    {
                        sendBuffer[wByteCount++] = buf[j];
                    }
                    // The big-endian length counts the bytes from 14 to the end of the packet. For
                    // a GwStruct of G bytes that is 24 + G - 14 = 10 + G.
                    sendBuffer[12] = System.Convert.ToByte((wByteCount - 14 >> 8) & 0xff);
                    sendBuffer[13] = System.Convert.ToByte((wByteCount - 14) & 0xff);

                    for (writeCount = 0; writeCount <= 3; ++writeCount)
                    {
                        sendCount = wByteCount;
                        receiveCount = 0;
                        receiveFlag = 1;
                        sendFlag = 1;

                        int waitCount = 0;
                        while (receiveCount == 0)
                        {
                            Thread.Sleep(1);
                            if (++waitCount >= 150)
                            {
                                break;
                            }
                        }
                        sendFlag = 0;
                        receiveFlag = 0;
                        // An acknowledgement needs at least 9 bytes and must echo the Parm code at
                        // byte 8.
                        if (receiveCount >= 9)
                        {
                            if (receiveBuffer[8] == sendBuffer[22])
                            {
                                break;
                            }
                        }
                    }

                    if (writeCount > 3)
                    {
                        MessageBox.Show("配置网关失败1，请重试", "ERROR");
                        return;
                    }

                    //写slv
                    sendBuffer[22] = (byte)Parm.SlaveList;
                    byte n = 0;
                    // The loop runs at least once, so an empty list still sends one packet with
                    // count 0 and the last-packet flag, and the gateway learns the list is empty.
                    do
                    {
                        wByteCount = 23;
                        byte slvThisTime;
                        sendBuffer[wByteCount++] = n;//偏移序号
                        // Up to 128 slaves fit in one packet. The tree allows at most 20, so a
                        // single packet always carries them all.
                        if ((parm.slvNum - n) > 128)
                        {
                            slvThisTime = 128;
                            sendBuffer[wByteCount++] = slvThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0x01;//不是最后数据包标记
                        }
                        else
                        {
                            slvThisTime = System.Convert.ToByte(parm.slvNum - n);
                            sendBuffer[wByteCount++] = slvThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0xff;//是最后数据包标记
                        }
                        // Entries start at byte 28. For example, 3 slaves of 4 bytes each end at
                        // 40, giving length 26.
                        wByteCount = 28;
                        for (int i2 = 0; i2 < slvThisTime; ++i2)
                        {
                            byte[] buf2 = MyTool.structToByteArray(parm.slvList[n + i2]);
                            for (int j = 0; j < buf2.Length; ++j)
                            {
                                sendBuffer[wByteCount++] = buf2[j];
                            }
                        }
                        sendBuffer[12] = System.Convert.ToByte((wByteCount - 14 >> 8) & 0xff);
                        sendBuffer[13] = System.Convert.ToByte((wByteCount - 14) & 0xff);

                        for (writeCount = 0; writeCount <= 3; ++writeCount)
                        {
                            sendCount = wByteCount;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            // The reply must echo both the Parm code at byte 8 and the packet's
                            // start index at byte 9.
                            if (receiveCount >= 11)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    break;
                                }
                            }
                        }

                        if (writeCount > 3)
                        {
                            MessageBox.Show("配置网关失败2，请重试", "ERROR");
                            return;
                        }


                        n += slvThisTime;
                    }
                    while (n < parm.slvNum);

                    //写pdo
                    sendBuffer[22] = (byte)Parm.PdoList;
                    byte p = 0;
                    do
                    {
                        wByteCount = 23;
                        byte pdoThisTime;
                        sendBuffer[wByteCount++] = p;//偏移序号
                        // At most 12 PDOs of 40 bytes go in each packet. For example, 30 PDOs are
                        // sent as starts 0, 12 and 24 with counts 12, 12 and 6, and only the last
                        // packet has 0xFF.
                        if ((parm.pdoNum - p) > 12)
                        {
                            pdoThisTime = 12;
                            sendBuffer[wByteCount++] = pdoThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0x01;//不是最后数据包标记
                        }
                        else
                        {
                            pdoThisTime = System.Convert.ToByte(parm.pdoNum - p);
                            sendBuffer[wByteCount++] = pdoThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0xff;//是最后数据包标记
                        }
                        wByteCount = 28;
                        for (int i2 = 0; i2 < pdoThisTime; ++i2)
                        {
                            byte[] buf2 = MyTool.structToByteArray(parm.pdoList[p + i2]);
                            for (int j = 0; j < buf2.Length; ++j)
                            {
                                sendBuffer[wByteCount++] = buf2[j];
                            }
                        }
                        sendBuffer[12] = System.Convert.ToByte((wByteCount - 14 >> 8) & 0xff);
                        sendBuffer[13] = System.Convert.ToByte((wByteCount - 14) & 0xff);

                        for (writeCount = 0; writeCount <= 3; ++writeCount)
                        {
                            sendCount = wByteCount;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            if (receiveCount >= 11)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    break;
                                }
                            }
                        }

                        if (writeCount > 3)
                        {
                            MessageBox.Show("配置网关失败3，请重试", "ERROR");
                            return;
                        }


                        p += pdoThisTime;
                    }
                    while (p < parm.pdoNum);

                    //写sdo
                    sendBuffer[22] = (byte)Parm.SdoList;
                    byte s = 0;
                    do
                    {
                        wByteCount = 23;
                        byte sdoThisTime;
                        sendBuffer[wByteCount++] = s;//偏移序号
                        // At most 64 SDOs of 8 bytes go in each packet. For example, 100 SDOs are
                        // sent as 64 and then 36.
                        if ((parm.sdoNum - s) > 64)
                        {
                            sdoThisTime = 64;
                            sendBuffer[wByteCount++] = sdoThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0x01;//不是最后数据包标记
                        }
                        else
                        {
                            sdoThisTime = System.Convert.ToByte(parm.sdoNum - s);
                            sendBuffer[wByteCount++] = sdoThisTime;//本包个数
                            sendBuffer[wByteCount++] = 0xff;//是最后数据包标记
                        }
                        wByteCount = 28;
                        for (int i2 = 0; i2 < sdoThisTime; ++i2)
                        {
                            byte[] buf2 = MyTool.structToByteArray(parm.sdoList[s + i2]);
                            for (int j = 0; j < buf2.Length; ++j)
                            {
                                sendBuffer[wByteCount++] = buf2[j];
                            }
                        }
                        sendBuffer[12] = System.Convert.ToByte((wByteCount - 14 >> 8) & 0xff);
                        sendBuffer[13] = System.Convert.ToByte((wByteCount - 14) & 0xff);

                        for (writeCount = 0; writeCount <= 3; ++writeCount)
                        {
                            sendCount = wByteCount;
                            receiveCount = 0;
                            receiveFlag = 1;
                            sendFlag = 1;

                            int waitCount = 0;
                            while (receiveCount == 0)
                            {
                                Thread.Sleep(1);
                                if (++waitCount >= 150)
                                {
                                    break;
                                }
                            }
                            sendFlag = 0;
                            receiveFlag = 0;
                            if (receiveCount >= 11)
                            {
                                if ((receiveBuffer[8] == sendBuffer[22]) && (receiveBuffer[9] == sendBuffer[23]))
                                {
                                    break;
                                }
                            }
                        }

                        if (writeCount > 3)
                        {
                            MessageBox.Show("配置网关失败4，请重试", "ERROR");
                            return;
                        }
                        s += sdoThisTime;
                    }
                    while (s < parm.sdoNum);

                    MessageBox.Show("网关配置成功", "SUCCESS");

                    return;
                }
            }
            MessageBox.Show("未选中设备", "ERROR");
        }
        #endregion

        #region 保存配置
        /// <summary>
        /// Saves the image that transCurrWinToParm builds, as a two-byte little-endian length
        /// followed by the marshalled bytes. Load reads the same layout.
        /// </summary>
        private void Button_SaveCfgClick(object sender, System.EventArgs e)
        {
            CanOpenMasterParm parm = transCurrWinToParm();
            byte[] bytes = MyTool.structToByteArray(parm);

            saveFileDialog_CfgFile.InitialDirectory = Application.StartupPath;
            saveFileDialog_CfgFile.Filter = "*配置文件|*.cfg";
            saveFileDialog_CfgFile.RestoreDirectory = true;
            saveFileDialog_CfgFile.FileName = "config1.cfg";
            DialogResult result = saveFileDialog_CfgFile.ShowDialog();
            string fileName = saveFileDialog_CfgFile.FileName;
            if (result == DialogResult.OK && fileName.Length > 0)
            {
                if (File.Exists(saveFileDialog_CfgFile.FileName))
                {
                    // The existing file is deleted first because FileMode.CreateNew throws if the
                    // file already exists.
                    File.Delete(saveFileDialog_CfgFile.FileName);//删除已经存在的文件  
                }
                FileStream fStream = new FileStream(fileName, FileMode.CreateNew);
                BinaryWriter fWrite = new BinaryWriter(fStream);

                // Low byte first, so load rebuilds the length as b1 + b2 * 256.
                fWrite.Write(System.Convert.ToByte(bytes.Length & 0xff));
                fWrite.Write(System.Convert.ToByte((bytes.Length >> 8) & 0xff));
                for (int i = 0; i < bytes.Length; ++i)
                {
                    fWrite.Write(bytes[i]);
                }
                fWrite.Close();
                MessageBox.Show(saveFileDialog_CfgFile.FileName, "保存配置成功!");
            }
        }

        #endregion

        #region 读入配置
        /// <summary>
        /// Loads a saved image, rebuilds the tree and shows the gateway node. The device is not
        /// contacted.
        /// </summary>
        private void Button_ReadCfgClick(object sender, System.EventArgs e)
        {
            openFileDialog_CfgFile.InitialDirectory = Application.StartupPath;
            openFileDialog_CfgFile.Filter = "*配置文件|*.cfg";
            openFileDialog_CfgFile.RestoreDirectory = true;
            if (DialogResult.OK == openFileDialog_CfgFile.ShowDialog())
            {
                string fileName = openFileDialog_CfgFile.FileName;
                FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                BinaryReader fRead = new BinaryReader(fStream);
                byte b1 = fRead.ReadByte();
                byte b2 = fRead.ReadByte();
                int count = b1 + b2 * 256;
                // Larger than any 16-bit length, and zero-filled, so a short file leaves the
                // missing tail as zeros.
                byte[] buf = new byte[100000];
                try
                {
                    for (int i = 0; i < count; ++i)
                    {
                        buf[i] = fRead.ReadByte();
                    }
                }
                catch (EndOfStreamException exception)
                {
                    // A file shorter than its stated length stops the copy here, and loading goes
                    // on with what was read.
                    Debug.WriteLine(exception);
                }
                fRead.Close();

                // Marshalling from offset 0 matches the layout that save wrote after its two
                // length bytes.
                CanOpenMasterParm parm = (CanOpenMasterParm)MyTool.byteArrayToStruct(buf, 0, typeof(CanOpenMasterParm)) ;

                transParmToWin(parm);

                treeView_Slave.SelectedNode = treeView_Slave.Nodes[0];
                nowTreeNode = treeView_Slave.Nodes[0];
                nowTreeNodeType = 0x10;
                dataGridView_MasterRefresh = false;
                refreshGwDataGridView(parm.gw);
                dataGridView_MasterRefresh = true;
            }
        }
        #endregion

        #region 界面定义及if里面
        private Label label6;
        private ComboBox comboBox_NetCard;

        private void ComboBox_NetCardSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.netCardSelectFirst)
            {
                this.netCardSelectFirst = false;
            }
            // The prompt entry (index 0) is no card, so picking it again keeps the current one.
            else if (this.comboBox_NetCard.SelectedIndex > 0)
            {
                // 至少有一次切换键入，即选择了另一个IP地址
                try
                {
                    // Stops the old threads and socket before a new socket is bound. The first
                    // time they are null, and the exception is ignored.
                    sendThread.Abort();
                    receiveThread.Abort();
                    udpSocket.Close();
                }
                catch (Exception)
                {
                }

                // Takes the address part of the "address(name)" item text.
                string[] sArray = this.comboBox_NetCard.Text.Trim().Split('('); //返回的分开数组

                IPAddress ipAddress = IPAddress.Parse(sArray[0]);

                /*UDP*/
                udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Bound to the chosen address on RECEIVE_PORT, so gateway replies sent to that
                // port arrive on this socket.
                udpSocket.Bind(new IPEndPoint(ipAddress, RECEIVE_PORT));
                // Without the broadcast option, SendTo to the broadcast address is refused by the
                // socket.
                udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                #region 创建UDP套接字
                // The threads are started only now, once udpSocket exists for them to use.
                createSendReceiveThread();
                #endregion
            }
        }

        private void treeView_Slave_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void dataGridView_Master_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void PN_CANOPEN_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region 以下都是vs自动添加style

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The rest of the form relies on two things set up here: the tree starts
        /// with the gateway node at index 0, and the card combo box starts with a prompt entry at
        /// index 0. Grid column order also fixes the Cells indexes that the map code writes to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TreeNode treeNode1 = new TreeNode("网关参数");
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_ReadCfg = new System.Windows.Forms.Button();
            this.button_SaveCfg = new System.Windows.Forms.Button();
            this.button_PnMap = new System.Windows.Forms.Button();
            this.button_GetGw = new System.Windows.Forms.Button();
            this.dataGridView_Master = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.treeView_Slave = new System.Windows.Forms.TreeView();
            this.button_CfgGw = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataGridView_SlvMapPn = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.dataGridView_PdoMapPn = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dataGridView_SdoMapPn = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.索引 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button_SearchGw = new System.Windows.Forms.Button();
            this.contextMenuStrip_AddSlave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_AddSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_AddPsdo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_ModifySlv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSlv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddRPDO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddTPDO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddUpSDO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddDnSDO = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_DeletePsdo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_DeletePsdo = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.comboBox_NetCard = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.listBox_Device = new System.Windows.Forms.ListBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.button_CANET410Get = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.button_CANET410Recover = new System.Windows.Forms.Button();
            this.button_CANET410Search = new System.Windows.Forms.Button();
            this.button_CANET410Reset = new System.Windows.Forms.Button();
            this.button_CANET410Cfg = new System.Windows.Forms.Button();
            this.openFileDialog_CfgFile = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog_CfgFile = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Master)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SlvMapPn)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PdoMapPn)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SdoMapPn)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.contextMenuStrip_AddSlave.SuspendLayout();
            this.contextMenuStrip_AddPsdo.SuspendLayout();
            this.contextMenuStrip_DeletePsdo.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1022, 527);
            this.tabControl1.TabIndex = 84;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.button_ReadCfg);
            this.tabPage1.Controls.Add(this.button_SaveCfg);
            this.tabPage1.Controls.Add(this.button_PnMap);
            this.tabPage1.Controls.Add(this.button_GetGw);
            this.tabPage1.Controls.Add(this.dataGridView_Master);
            this.tabPage1.Controls.Add(this.treeView_Slave);
            this.tabPage1.Controls.Add(this.button_CfgGw);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(1014, 497);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "配置网关";
            // 
            // button_ReadCfg
            // 
            this.button_ReadCfg.AutoSize = true;
            this.button_ReadCfg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_ReadCfg.Location = new System.Drawing.Point(460, 454);
            this.button_ReadCfg.Margin = new System.Windows.Forms.Padding(4);
            this.button_ReadCfg.Name = "button_ReadCfg";
            this.button_ReadCfg.Size = new System.Drawing.Size(92, 35);
            this.button_ReadCfg.TabIndex = 26;
            this.button_ReadCfg.Text = "读取配置";
            this.button_ReadCfg.UseVisualStyleBackColor = true;
            this.button_ReadCfg.Click += new System.EventHandler(this.Button_ReadCfgClick);
            // 
            // button_SaveCfg
            // 
            this.button_SaveCfg.AutoSize = true;
            this.button_SaveCfg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_SaveCfg.Location = new System.Drawing.Point(360, 454);
            this.button_SaveCfg.Margin = new System.Windows.Forms.Padding(4);
            this.button_SaveCfg.Name = "button_SaveCfg";
            this.button_SaveCfg.Size = new System.Drawing.Size(92, 35);
            this.button_SaveCfg.TabIndex = 25;
            this.button_SaveCfg.Text = "保存配置";
            this.button_SaveCfg.UseVisualStyleBackColor = true;
            this.button_SaveCfg.Click += new System.EventHandler(this.Button_SaveCfgClick);
            // 
            // button_PnMap
            // 
            this.button_PnMap.AutoSize = true;
            this.button_PnMap.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_PnMap.Location = new System.Drawing.Point(130, 454);
            this.button_PnMap.Margin = new System.Windows.Forms.Padding(4);
            this.button_PnMap.Name = "button_PnMap";
            this.button_PnMap.Size = new System.Drawing.Size(122, 35);
            this.button_PnMap.TabIndex = 24;
            this.button_PnMap.Text = "计算TCP映射";
            this.button_PnMap.UseVisualStyleBackColor = true;
            this.button_PnMap.Click += new System.EventHandler(this.Button_PnMapClick);
            // 
            // button_GetGw
            // 
            this.button_GetGw.AutoSize = true;
            this.button_GetGw.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_GetGw.Location = new System.Drawing.Point(8, 454);
            this.button_GetGw.Margin = new System.Windows.Forms.Padding(4);
            this.button_GetGw.Name = "button_GetGw";
            this.button_GetGw.Size = new System.Drawing.Size(114, 35);
            this.button_GetGw.TabIndex = 17;
            this.button_GetGw.Text = "获取网关参数";
            this.button_GetGw.UseVisualStyleBackColor = true;
            this.button_GetGw.Click += new System.EventHandler(this.Button_GetGwClick);
            // 
            // dataGridView_Master
            // 
            this.dataGridView_Master.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Master.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView_Master.Location = new System.Drawing.Point(361, 11);
            this.dataGridView_Master.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView_Master.Name = "dataGridView_Master";
            this.dataGridView_Master.RowTemplate.Height = 23;
            this.dataGridView_Master.Size = new System.Drawing.Size(644, 435);
            this.dataGridView_Master.TabIndex = 23;
            this.dataGridView_Master.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Master_CellContentClick);
            this.dataGridView_Master.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_MasterCellValueChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "参数";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 300;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "值/选项";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.Width = 280;
            // 
            // treeView_Slave
            // 
            this.treeView_Slave.Location = new System.Drawing.Point(8, 11);
            this.treeView_Slave.Margin = new System.Windows.Forms.Padding(4);
            this.treeView_Slave.Name = "treeView_Slave";
            treeNode1.Name = "common";
            treeNode1.NodeFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode1.Text = "网关参数";
            this.treeView_Slave.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView_Slave.Size = new System.Drawing.Size(344, 435);
            this.treeView_Slave.TabIndex = 22;
            this.treeView_Slave.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Slave_AfterSelect);
            this.treeView_Slave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeView_SlaveMouseUp);
            // 
            // button_CfgGw
            // 
            this.button_CfgGw.AutoSize = true;
            this.button_CfgGw.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_CfgGw.Location = new System.Drawing.Point(260, 454);
            this.button_CfgGw.Margin = new System.Windows.Forms.Padding(4);
            this.button_CfgGw.Name = "button_CfgGw";
            this.button_CfgGw.Size = new System.Drawing.Size(92, 35);
            this.button_CfgGw.TabIndex = 14;
            this.button_CfgGw.Text = "配置网关";
            this.button_CfgGw.UseVisualStyleBackColor = true;
            this.button_CfgGw.Click += new System.EventHandler(this.Button_CfgGwClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGridView_SlvMapPn);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1014, 497);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "COE从站-TCP 映射表";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataGridView_SlvMapPn
            // 
            this.dataGridView_SlvMapPn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_SlvMapPn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column3});
            this.dataGridView_SlvMapPn.Location = new System.Drawing.Point(9, 10);
            this.dataGridView_SlvMapPn.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView_SlvMapPn.Name = "dataGridView_SlvMapPn";
            this.dataGridView_SlvMapPn.RowTemplate.Height = 23;
            this.dataGridView_SlvMapPn.Size = new System.Drawing.Size(997, 483);
            this.dataGridView_SlvMapPn.TabIndex = 24;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "MODBUSTCP-I映射地址/字节长度";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 300;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "MODBUSTCP-O映射地址/字节长度";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.Width = 300;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dataGridView_PdoMapPn);
            this.tabPage4.Location = new System.Drawing.Point(4, 26);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1014, 497);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "PDO-TCP 映射表";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // dataGridView_PdoMapPn
            // 
            this.dataGridView_PdoMapPn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_PdoMapPn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn3,
            this.Column6,
            this.Column4,
            this.Column5});
            this.dataGridView_PdoMapPn.Location = new System.Drawing.Point(9, 7);
            this.dataGridView_PdoMapPn.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView_PdoMapPn.Name = "dataGridView_PdoMapPn";
            this.dataGridView_PdoMapPn.RowTemplate.Height = 23;
            this.dataGridView_PdoMapPn.Size = new System.Drawing.Size(997, 486);
            this.dataGridView_PdoMapPn.TabIndex = 25;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "所属从站";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "PDO类型";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn5.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "COB-ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.Width = 120;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "映射参数(HEX)";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.Width = 150;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "MODBUSTCP-I映射地址/字节长度";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.Width = 200;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "MODBUSTCP-O映射地址/字节长度";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.Width = 200;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dataGridView_SdoMapPn);
            this.tabPage5.Location = new System.Drawing.Point(4, 26);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1014, 497);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "SDO-TCP 映射表";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dataGridView_SdoMapPn
            // 
            this.dataGridView_SdoMapPn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_SdoMapPn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.索引,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            this.dataGridView_SdoMapPn.Location = new System.Drawing.Point(9, 7);
            this.dataGridView_SdoMapPn.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView_SdoMapPn.Name = "dataGridView_SdoMapPn";
            this.dataGridView_SdoMapPn.RowTemplate.Height = 23;
            this.dataGridView_SdoMapPn.Size = new System.Drawing.Size(997, 486);
            this.dataGridView_SdoMapPn.TabIndex = 25;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "所属从站";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "SDO类型";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn7.Width = 150;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "索引(HEX)";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.Width = 150;
            // 
            // 索引
            // 
            this.索引.HeaderText = "子索引(HEX)";
            this.索引.Name = "索引";
            this.索引.ReadOnly = true;
            this.索引.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.索引.Width = 150;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "字节长度";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "MODBUSTCP-I映射地址/字节长度";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.Width = 200;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "MODBUSTCP-O映射地址/字节长度";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn11.Width = 200;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.textBox5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.textBox4);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.textBox3);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Controls.Add(this.textBox1);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(1014, 497);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "配置CANOPEN从站";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(10, 140);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 16);
            this.label5.TabIndex = 29;
            this.label5.Text = "对象值(HEX)";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(176, 137);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 26);
            this.textBox5.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(10, 10);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 16);
            this.label4.TabIndex = 27;
            this.label4.Text = "从站ID(1-127)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(177, 105);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 26);
            this.textBox4.TabIndex = 26;
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button2.Location = new System.Drawing.Point(158, 170);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(118, 35);
            this.button2.TabIndex = 25;
            this.button2.Text = "写对象字典";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(10, 108);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "字节长度";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(177, 73);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 26);
            this.textBox3.TabIndex = 23;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(177, 41);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 26);
            this.textBox2.TabIndex = 22;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(177, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 26);
            this.textBox1.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(10, 76);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "对象字典子索引(HEX)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(10, 44);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "对象字典索引(HEX)";
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(10, 170);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 35);
            this.button1.TabIndex = 18;
            this.button1.Text = "读对象字典";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button_SearchGw
            // 
            this.button_SearchGw.AutoSize = true;
            this.button_SearchGw.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_SearchGw.Location = new System.Drawing.Point(729, 188);
            this.button_SearchGw.Margin = new System.Windows.Forms.Padding(4);
            this.button_SearchGw.Name = "button_SearchGw";
            this.button_SearchGw.Size = new System.Drawing.Size(280, 35);
            this.button_SearchGw.TabIndex = 13;
            this.button_SearchGw.Text = "搜索网络中网关";
            this.button_SearchGw.UseVisualStyleBackColor = true;
            this.button_SearchGw.Click += new System.EventHandler(this.Button_SearchGwClick);
            // 
            // contextMenuStrip_AddSlave
            // 
            this.contextMenuStrip_AddSlave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_AddSlave});
            this.contextMenuStrip_AddSlave.Name = "contextMenuStrip_AddSlave";
            this.contextMenuStrip_AddSlave.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItem_AddSlave
            // 
            this.toolStripMenuItem_AddSlave.Name = "toolStripMenuItem_AddSlave";
            this.toolStripMenuItem_AddSlave.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_AddSlave.Text = "增加从站";
            this.toolStripMenuItem_AddSlave.Click += new System.EventHandler(this.ToolStripMenuItem_AddSlaveClick);
            // 
            // contextMenuStrip_AddPsdo
            // 
            this.contextMenuStrip_AddPsdo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ModifySlv,
            this.toolStripMenuItem_DeleteSlv,
            this.toolStripMenuItem_AddRPDO,
            this.toolStripMenuItem_AddTPDO,
            this.toolStripMenuItem_AddUpSDO,
            this.toolStripMenuItem_AddDnSDO});
            this.contextMenuStrip_AddPsdo.Name = "contextMenuStrip_AddPsdo";
            this.contextMenuStrip_AddPsdo.Size = new System.Drawing.Size(194, 136);
            // 
            // toolStripMenuItem_ModifySlv
            // 
            this.toolStripMenuItem_ModifySlv.Name = "toolStripMenuItem_ModifySlv";
            this.toolStripMenuItem_ModifySlv.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_ModifySlv.Text = "修改从站地址";
            this.toolStripMenuItem_ModifySlv.Click += new System.EventHandler(this.ToolStripMenuItem_ModifySlvClick);
            // 
            // toolStripMenuItem_DeleteSlv
            // 
            this.toolStripMenuItem_DeleteSlv.Name = "toolStripMenuItem_DeleteSlv";
            this.toolStripMenuItem_DeleteSlv.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_DeleteSlv.Text = "删除从站";
            this.toolStripMenuItem_DeleteSlv.Click += new System.EventHandler(this.ToolStripMenuItem_DeleteSlvClick);
            // 
            // toolStripMenuItem_AddRPDO
            // 
            this.toolStripMenuItem_AddRPDO.Name = "toolStripMenuItem_AddRPDO";
            this.toolStripMenuItem_AddRPDO.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_AddRPDO.Text = "添加RPDO";
            this.toolStripMenuItem_AddRPDO.Click += new System.EventHandler(this.ToolStripMenuItem_AddRPDOClick);
            // 
            // toolStripMenuItem_AddTPDO
            // 
            this.toolStripMenuItem_AddTPDO.Name = "toolStripMenuItem_AddTPDO";
            this.toolStripMenuItem_AddTPDO.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_AddTPDO.Text = "添加TPDO";
            this.toolStripMenuItem_AddTPDO.Click += new System.EventHandler(this.ToolStripMenuItem_AddTPDOClick);
            // 
            // toolStripMenuItem_AddUpSDO
            // 
            this.toolStripMenuItem_AddUpSDO.Name = "toolStripMenuItem_AddUpSDO";
            this.toolStripMenuItem_AddUpSDO.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_AddUpSDO.Text = "添加 Upload SDO";
            this.toolStripMenuItem_AddUpSDO.Click += new System.EventHandler(this.ToolStripMenuItem_AddUpSDOClick);
            // 
            // toolStripMenuItem_AddDnSDO
            // 
            this.toolStripMenuItem_AddDnSDO.Name = "toolStripMenuItem_AddDnSDO";
            this.toolStripMenuItem_AddDnSDO.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_AddDnSDO.Text = "添加 Download SDO";
            this.toolStripMenuItem_AddDnSDO.Click += new System.EventHandler(this.ToolStripMenuItem_AddDnSDOClick);
            // 
            // contextMenuStrip_DeletePsdo
            // 
            this.contextMenuStrip_DeletePsdo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DeletePsdo});
            this.contextMenuStrip_DeletePsdo.Name = "contextMenuStrip_AddSlave";
            this.contextMenuStrip_DeletePsdo.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItem_DeletePsdo
            // 
            this.toolStripMenuItem_DeletePsdo.Name = "toolStripMenuItem_DeletePsdo";
            this.toolStripMenuItem_DeletePsdo.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem_DeletePsdo.Text = "删除";
            this.toolStripMenuItem_DeletePsdo.Click += new System.EventHandler(this.ToolStripMenuItem_DeletePsdoClick);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button_SearchGw);
            this.groupBox5.Controls.Add(this.comboBox_NetCard);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label60);
            this.groupBox5.Controls.Add(this.label56);
            this.groupBox5.Controls.Add(this.listBox_Device);
            this.groupBox5.Controls.Add(this.label57);
            this.groupBox5.Controls.Add(this.label58);
            this.groupBox5.Controls.Add(this.button_CANET410Get);
            this.groupBox5.Controls.Add(this.label59);
            this.groupBox5.Controls.Add(this.button_CANET410Recover);
            this.groupBox5.Controls.Add(this.button_CANET410Search);
            this.groupBox5.Controls.Add(this.button_CANET410Reset);
            this.groupBox5.Controls.Add(this.button_CANET410Cfg);
            this.groupBox5.Location = new System.Drawing.Point(13, 548);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(1018, 237);
            this.groupBox5.TabIndex = 85;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "网络中网关列表";
            // 
            // comboBox_NetCard
            // 
            this.comboBox_NetCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_NetCard.FormattingEnabled = true;
            this.comboBox_NetCard.Items.AddRange(new object[] {
            "选择电脑和网关通讯的网卡"});
            this.comboBox_NetCard.Location = new System.Drawing.Point(729, 43);
            this.comboBox_NetCard.Name = "comboBox_NetCard";
            this.comboBox_NetCard.Size = new System.Drawing.Size(280, 24);
            this.comboBox_NetCard.TabIndex = 14;
            this.comboBox_NetCard.SelectedIndexChanged += new System.EventHandler(this.ComboBox_NetCardSelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(729, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(199, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "选择电脑和网关通讯的网卡";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label60.Location = new System.Drawing.Point(495, 23);
            this.label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(87, 16);
            this.label60.TabIndex = 12;
            this.label60.Text = "固件主版本";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label56.Location = new System.Drawing.Point(366, 23);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(71, 16);
            this.label56.TabIndex = 10;
            this.label56.Text = "设备名称";
            // 
            // listBox_Device
            // 
            this.listBox_Device.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_Device.FormattingEnabled = true;
            this.listBox_Device.ItemHeight = 16;
            this.listBox_Device.Location = new System.Drawing.Point(8, 43);
            this.listBox_Device.Margin = new System.Windows.Forms.Padding(4);
            this.listBox_Device.Name = "listBox_Device";
            this.listBox_Device.ScrollAlwaysVisible = true;
            this.listBox_Device.Size = new System.Drawing.Size(714, 180);
            this.listBox_Device.TabIndex = 9;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.Location = new System.Drawing.Point(591, 23);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(87, 16);
            this.label57.TabIndex = 8;
            this.label57.Text = "固件次版本";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label58.Location = new System.Drawing.Point(224, 23);
            this.label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(55, 16);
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
            this.label59.Location = new System.Drawing.Point(74, 23);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(63, 16);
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
            // PN_CANOPEN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 798);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "PN_CANOPEN";
            this.Text = "MODBUSTCP-CANOPEN v1.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PN_CANOPENFormClosing);
            this.Load += new System.EventHandler(this.PN_CANOPEN_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Master)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SlvMapPn)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PdoMapPn)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SdoMapPn)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.contextMenuStrip_AddSlave.ResumeLayout(false);
            this.contextMenuStrip_AddPsdo.ResumeLayout(false);
            this.contextMenuStrip_DeletePsdo.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
