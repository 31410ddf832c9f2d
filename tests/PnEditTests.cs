/*
 * Drives a PN_CANOPEN form with no card picked through its tree menus, grids, map button and .cfg
 * save and load, and checks the tree, the node Tags and the bytes it computes. Menu answers each
 * InputBox from Ui.Answers and returns the messages shown, so a test reads both what the form
 * proposed and what it refused. MapTree gives the map, save and load tests one configuration with
 * every PDO and SDO kind on two slaves.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static IxsaNor.PN_CANOPEN;

namespace IxsaNor.Tests
{
    public class PnEditTests
    {
        /// <summary>Right-clicks the node (null: empty space), then clicks the menu item it offers.</summary>
        static string[] Menu(PN_CANOPEN form, TreeNode node, string menu, string item, params string[] answers)
        {
            foreach (string answer in answers)
            {
                Ui.Answers.Enqueue(answer);
            }
            return Ui.Click(() =>
            {
                // Expanding the parent shows a child node, so its Bounds place the click on it
                // rather than on an empty rectangle.
                node?.Parent?.Expand();
                Pn.ClickNode(form, node, MouseButtons.Right);
                var strip = Ui.Field<ContextMenuStrip>(form, menu);
                // The right-click handler sets the tree's menu by where the click lands; this
                // checks it chose the expected menu before its item is clicked.
                Assert.Same(strip, Ui.Field<TreeView>(form, "treeView_Slave").ContextMenuStrip);
                Ui.Field<ToolStripMenuItem>(form, item).PerformClick();
                strip.Close();
            }).ToArray();
        }

        [Fact]
        public void ContextMenusAddRenameAndDeleteNodes()
        {
            var form = Pn.Open(false);
            // The one message is the InputBox's proposed text, "1"; a slave that is added shows
            // nothing more.
            Assert.Equal(new[] { "1" }, Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "1"));
            // A second "1" is refused as a duplicate ID.
            Assert.Equal(new[] { "1", "从站ID重复" }, Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "1"));
            // An empty answer adds nothing and shows no error.
            Assert.Equal(new[] { "1" }, Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", ""));
            // Text that is not a number gets the 1-127 range message.
            Assert.Equal(new[] { "1", "从站地址范围1-127" }, Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "abc"));
            Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "2");
            foreach (string item in new[] { "toolStripMenuItem_AddRPDO", "toolStripMenuItem_AddTPDO", "toolStripMenuItem_AddUpSDO", "toolStripMenuItem_AddDnSDO" })
            {
                Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", item);
            }
            Assert.Equal(new[] { "网关参数", "1", "1/RPDO", "1/TPDO", "1/Upload SDO", "1/Download SDO", "2" }, Pn.Tree(form));

            // IDs compare as numbers: "02" is refused as a duplicate of slave 2.
            Assert.Equal(new[] { "1", "从站ID重复" }, Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_ModifySlv", "02"));
            Assert.Equal(new[] { "1", "从站地址范围1-127" }, Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_ModifySlv", "128"));
            // An empty answer keeps the old ID, as the next line checks.
            Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_ModifySlv", "");
            Assert.Equal("1", Pn.Node(form, 1).Text);
            Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_ModifySlv", "7");
            // Node (1, 1) is the TPDO under the slave now named 7; top node 2, slave 2, is deleted
            // next.
            Menu(form, Pn.Node(form, 1, 1), "contextMenuStrip_DeletePsdo", "toolStripMenuItem_DeletePsdo");
            Menu(form, Pn.Node(form, 2), "contextMenuStrip_AddPsdo", "toolStripMenuItem_DeleteSlv");
            // With the gateway node selected, the slave menu's Delete leaves the tree as it is.
            Ui.Run(() => Ui.Field<TreeView>(form, "treeView_Slave").SelectedNode = Pn.Node(form, 0));
            Ui.Run(() => Ui.Field<ToolStripMenuItem>(form, "toolStripMenuItem_DeleteSlv").PerformClick());
            Assert.Equal(new[] { "网关参数", "7", "7/RPDO", "7/Upload SDO", "7/Download SDO" }, Pn.Tree(form));

            // The configuration holds 20 slaves: a 21st is refused before its ID is asked for.
            var slaves = Enumerable.Range(1, 20).Select(i => (byte)i).ToArray();
            Ui.Run(() => Ui.Call(form, "transParmToWin", Pn.Parm(Pn.Gateway(), slaves, new PdoStruct[0], new SdoStruct[0])));
            Assert.Equal(new[] { "从站数量最多20个" }, Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "21"));
            // The answer is still queued, which shows no InputBox opened; taking it out keeps it
            // from answering a dialog in a later test.
            Assert.Equal("21", Ui.Answers.Dequeue());
            // The gateway node plus the 20 loaded slaves.
            Assert.Equal(21, Pn.Tree(form).Length);
        }

        [Fact]
        public void GatewayGridEditStoresEveryRowInOrder()
        {
            var form = Pn.Open(false);
            // A left click on the gateway node fills the grid with its parameters.
            Ui.Run(() => Pn.ClickNode(form, Pn.Node(form, 0), MouseButtons.Left));
            Assert.Equal(new[] { "20000", "192.168.31.74", "255.255.255.0", "192.168.31.1", "1000000", "0" }, Pn.Grid(form).Take(6));

            // One value per row, in grid order; choice rows such as the endian and heartbeat rows
            // take their shown names, stored as 1.
            var rows = new[] { "30000", "10.66.0.21", "255.255.0.0", "10.66.0.1", "250000", "4", "使能大小端转换", "节点守护", "1500",
                "使能NMT管理", "100", "接收紧急报文", "10", "保持离线前输出", "600", "200", "500", "保持最后一次应答成功值", "0", "5", "保持离线前输出" };
            for (int row = 0; row < rows.Length; ++row)
            {
                Pn.Edit(form, row, rows[row]);
            }
            // Starts from Gateway() and sets only the fields these rows change; rows 7, 9 and 11
            // repeat Gateway's values, and row 18 sets the download SDO period to 0.
            var expected = Pn.Gateway();
            expected.tcpnet.tcp_mask = new byte[] { 255, 255, 0, 0 };
            expected.id = 4;
            expected.endian = 1;
            expected.rpdoPeriodMs = 10;
            expected.rpdoOffMode = 1;
            expected.tpdoTimoMs = 600;
            expected.upSdoErrTimoMode = 1;
            expected.dnSdoPeriodMs = 0;
            expected.dnSdoTryMax = 5;
            expected.dnSdoOffMode = 1;
            // Compared as bytes, so every field of the Tag, including those no row touched, must
            // match.
            Assert.Equal(MyTool.structToByteArray(expected), MyTool.structToByteArray(Pn.Node(form, 0).Tag));
            var grid = Ui.Field<DataGridView>(form, "dataGridView_Master");
            Assert.Equal("从站节点守护超时时间(1-65535)ms", Ui.Run(() => grid.Rows[8].Cells[0].Value));
            // The download retry row stays editable while the download period is 0 and turns
            // read-only once it is 50.
            Assert.False(Ui.Run(() => grid.Rows[19].Cells[1].ReadOnly));
            Pn.Edit(form, 18, "50");
            Assert.True(Ui.Run(() => grid.Rows[19].Cells[1].ReadOnly));
        }

        [Fact]
        public void PdoAndSdoGridsTakeHexAndKeepTheTagOnBadValues()
        {
            var form = Pn.Open(false);
            Menu(form, null, "contextMenuStrip_AddSlave", "toolStripMenuItem_AddSlave", "3");
            Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_AddRPDO");
            Menu(form, Pn.Node(form, 1), "contextMenuStrip_AddPsdo", "toolStripMenuItem_AddUpSDO");
            Ui.Run(() => Pn.Node(form, 1).Expand());

            Ui.Run(() => Pn.ClickNode(form, Pn.Node(form, 1, 0), MouseButtons.Left));
            // The COB-ID, then the eight map entries, all in hex.
            Assert.Equal(new[] { "201" }.Concat(Enumerable.Repeat("00000000", 8)), Pn.Grid(form));
            // Values are read as hex and the COB-ID keeps 16 bits: "10203" is 0x10203, stored as
            // 0x0203.
            Pn.Edit(form, 0, "10203");
            // Row 1 holds map[0], so row 2 sets map[1].
            Pn.Edit(form, 2, "20000110");
            var pdo = (PdoStruct)Pn.Node(form, 1, 0).Tag;
            Assert.Equal((ushort)0x0203, pdo.cobId);
            Assert.Equal(0x20000110u, pdo.map[1]);
            // A value with a space throws, and the Tag still equals the PDO taken before, so
            // nothing of it was written.
            Assert.ThrowsAny<Exception>(() => Pn.Edit(form, 3, "2000 0120"));
            Assert.Equal(MyTool.structToByteArray(pdo), MyTool.structToByteArray(Pn.Node(form, 1, 0).Tag));

            Ui.Run(() => Pn.ClickNode(form, Pn.Node(form, 1, 1), MouseButtons.Left));
            // Index, sub-index and byte length of the new SDO.
            Assert.Equal(new[] { "0000", "00", "0" }, Pn.Grid(form));
            Pn.Edit(form, 0, "6000");
            Pn.Edit(form, 1, "1A");
            Pn.Edit(form, 2, "3");
            // The "0x" prefix is refused; the Tag keeps the 3 set before.
            Assert.ThrowsAny<Exception>(() => Pn.Edit(form, 2, "0x4"));
            var sdo = (SdoStruct)Pn.Node(form, 1, 1).Tag;
            Assert.Equal(new[] { 0x6000, 0x1A, 3 }, new int[] { sdo.index, sdo.subIdx, sdo.byteLen });
        }

        /// <summary>The rows of a map grid, each as its cells joined by "|".</summary>
        static string[] Map(PN_CANOPEN form, string grid)
        {
            return Ui.Run(() => Ui.Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray());
        }

        static CanOpenMasterParm MapTree()
        {
            var gw = Pn.Gateway();
            // PDO type 0 is an RPDO and 1 a TPDO; SDO type 0 is an upload and 1 a download, as the
            // map rows show.
            return Pn.Parm(gw, new byte[] { 1, 2 },
                new[] { Pn.Pdo(1, 0, 0x201, 0x20000108, 0x20000210, 0x20000320, 0x20000418), Pn.Pdo(2, 1, 0x182, 0x30000110, 0x30000220) },
                new[] { Pn.Sdo(1, 0, 0x6000, 1, 3), Pn.Sdo(2, 1, 0x6200, 2, 1), Pn.Sdo(2, 0, 0x6100, 3, 4) });
        }

        [Fact]
        public void MapPutsRpdoAndDownloadInOAndTpdoAndUploadInI()
        {
            var form = Pn.Open(false);
            Ui.Run(() => Ui.Call(form, "transParmToWin", MapTree()));
            Pn.Click(form, "button_PnMap");

            // Each row reads name|I|O, with offset / length in the column of its direction.
            Assert.Equal(new[]
            {
                "nmt请求序号||0 / 1", "nmt请求从站ID||2 / 1", "nmt请求从站状态||4 / 1", "nmt响应序号|0 / 1|",
                "紧急事件请求序号|2 / 1|", "紧急事件请求ID|4 / 2|", "紧急事件请求内容|6 / 8|", "紧急事件响应序号||6 / 1",
                "COE 从站 1 状态|14 / 1|", "COE 从站 2 状态|16 / 1|",
            }, Map(form, "dataGridView_SlvMapPn"));
            // A map entry's low byte is its bit count, so 0x20000210 takes 2 bytes. RPDO entries
            // follow the NMT and emergency rows in O, TPDO entries follow the slave states in I,
            // and each starts at the first even offset after the one before: 8 / 1 ends at 9, so
            // the next starts at 10.
            Assert.Equal(new[]
            {
                "1|RPDO|201|20000108||8 / 1", "1|RPDO|201|20000210||10 / 2", "1|RPDO|201|20000320||12 / 4",
                "2|TPDO|182|30000110|18 / 2|", "2|TPDO|182|30000220|20 / 4|",
            }, Map(form, "dataGridView_PdoMapPn"));
            // SDOs use their byte length: the 3-byte upload at 24 ends at 27, so the next upload
            // starts at 28; the download takes O offset 16, after the RPDO block.
            Assert.Equal(new[]
            {
                "1|Upload SDO|6000|01|3|24 / 3|", "2|Download SDO|6200|02|1||16 / 1", "2|Upload SDO|6100|03|4|28 / 4|",
            }, Map(form, "dataGridView_SdoMapPn"));
        }

        [Fact]
        public void SaveWritesLengthAndConfigurationOverAnOldFile()
        {
            using (var lab = new Lab())
            {
                var form = Pn.Open(false);
                Ui.Run(() => Ui.Call(form, "transParmToWin", MapTree()));
                // An existing file makes the save ask to overwrite; the Ui timer answers that
                // prompt as well.
                File.WriteAllText(lab.File("saved.cfg"), "old");
                Ui.Answers.Enqueue(lab.File("saved.cfg"));

                // The last message shown is the saved path itself.
                Assert.Equal(lab.File("saved.cfg"), Pn.Click(form, "button_SaveCfg").Last());
                var config = Pn.Config(form);
                // 8939 is 0x22EB, so the file starts EB 22, and the old content is gone.
                Assert.Equal(8939, config.Length);
                Assert.Equal(new byte[] { 0xEB, 0x22 }.Concat(config), File.ReadAllBytes(lab.File("saved.cfg")));
            }
        }

        [Fact]
        public void LoadRebuildsTheSavedTreeAndZeroFillsAShortFile()
        {
            using (var lab = new Lab())
            {
                var saved = Pn.Open(false);
                Ui.Run(() => Ui.Call(saved, "transParmToWin", MapTree()));
                Ui.Answers.Enqueue(lab.File("saved.cfg"));
                Pn.Click(saved, "button_SaveCfg");

                var form = Pn.Open(false);
                Ui.Answers.Enqueue(lab.File("saved.cfg"));
                // The file stays open for reading with read sharing only, so the load must open it
                // for reading alone.
                using (Lab.ReadOnly(lab.File("saved.cfg")))
                {
                    Pn.Click(form, "button_ReadCfg");
                }
                // Children are grouped under their slave, PDOs before SDOs, each kind in list
                // order.
                Assert.Equal(new[] { "网关参数", "1", "1/RPDO", "1/Upload SDO", "2", "2/TPDO", "2/Download SDO", "2/Upload SDO" }, Pn.Tree(form));
                Assert.Equal(Pn.Config(saved), Pn.Config(form));
                // After a load, the grid shows the gateway's parameters.
                Assert.Equal(new[] { "30000", "10.66.0.21" }, Pn.Grid(form).Take(2));

                // Gateway, slave list and slave count only: no PDOs or SDOs follow.
                File.WriteAllBytes(lab.File("short.cfg"), File.ReadAllBytes(lab.File("saved.cfg")).Take(2 + 56 + 80 + 1).ToArray());
                Ui.Answers.Enqueue(lab.File("short.cfg"));
                // Everything after the slave count reads as zero, so no PDO or SDO node appears,
                // though the length bytes still say 8939.
                Pn.Click(form, "button_ReadCfg");
                Assert.Equal(new[] { "网关参数", "1", "2" }, Pn.Tree(form));
            }
        }
    }
}
