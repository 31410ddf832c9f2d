/*
 * Runs a PN_CANOPEN form with the lab's card picked against the "net" stub process, which answers
 * gateway search, read and write, and checks what reaches the device list, the tree and the grid.
 * Lab.Start waits for the stub's first line, so it is ready before the form searches. Each test
 * ends with Lab.StopThreads, so the form's socket and threads do not outlive the test.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxsaNor.Tests
{
    public class PnGatewayTests
    {
        static void Select(PN_CANOPEN form, int gateway)
        {
            Ui.Run(() => Ui.Field<ListBox>(form, "listBox_Device").SelectedIndex = gateway);
        }

        static void LoadTree(PN_CANOPEN form, PN_CANOPEN.CanOpenMasterParm parm)
        {
            Ui.Run(() => Ui.Call(form, "transParmToWin", parm));
        }

        [Fact]
        public void PickingTheCardBindsTheReplyPortAndStartsTheThreads()
        {
            var form = Pn.Open(true);
            // 10007 is the port the form binds on the card for replies.
            Lab.AssertBoundToLabCard(form, 10007);
            // Selecting the prompt entry again must neither unbind the socket nor end the threads.
            Lab.ReselectPromptKeepsTheCard(form, 10007);
            Lab.StopThreads(form);
        }

        [Fact]
        public void SearchListsEveryGateway()
        {
            using (var lab = new Lab())
            {
                lab.Start("net", lab.Dir);
                var form = Pn.Open(true);
                Pn.Click(form, "button_SearchGw");
                // Each entry splits on runs of spaces into MAC, IP, name and two further fields.
                var gateways = Ui.Run(() => Ui.Field<ListBox>(form, "listBox_Device").Items.Cast<object>()
                    .Select(o => o.ToString().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)).ToArray());
                Assert.Equal(new[] { "02:66:00:00:01:01", "10.66.0.21", "CANOPEN-GW-A", "v1", "v3" }, gateways[0]);
                Assert.Equal(new[] { "02:66:00:00:01:02", "10.66.0.22", "CANOPEN-GW-B", "v2", "v0" }, gateways[1]);
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void ReadRebuildsTreeAndGridFromPagedLists()
        {
            using (var lab = new Lab())
            {
                // Fourteen PDOs: eight RPDOs and two TPDOs on slave 3, and four TPDOs on slave 5,
                // with COB-IDs counting up from 0x203, 0x183 and 0x185.
                var pdos = Enumerable.Range(0, 8).Select(i => Pn.Pdo(3, 0, (ushort)(0x203 + i), 0x20000110))
                    .Concat(Enumerable.Range(0, 2).Select(i => Pn.Pdo(3, 1, (ushort)(0x183 + i), 0x30000120)))
                    .Concat(Enumerable.Range(0, 4).Select(i => Pn.Pdo(5, 1, (ushort)(0x185 + i), 0x30000208))).ToArray();
                var sdos = new[] { Pn.Sdo(3, 0, 0x6000, 1, 2), Pn.Sdo(5, 1, 0x6200, 2, 4) };
                Pn.WriteCfg(lab.File("start.cfg"), Pn.Parm(Pn.Gateway(), new byte[] { 3, 5 }, pdos, sdos));
                // The stub starts with this file as the configuration it reports.
                lab.Start("net", lab.Dir, lab.File("start.cfg"));
                var form = Pn.Open(true);
                Pn.Click(form, "button_SearchGw");
                // A read needs a gateway selected in the list.
                Select(form, 0);

                Assert.Equal(new[] { "获取网关参数成功" }, Pn.Click(form, "button_GetGw"));
                var expected = new[] { "网关参数", "3" }.Concat(Enumerable.Repeat("3/RPDO", 8)).Concat(Enumerable.Repeat("3/TPDO", 2))
                    .Concat(new[] { "3/Upload SDO", "5" }).Concat(Enumerable.Repeat("5/TPDO", 4)).Concat(new[] { "5/Download SDO" });
                Assert.Equal(expected, Pn.Tree(form));
                // Top node 2 is slave 5, and its fourth child is the TPDO at 0x185 + 3 = 0x188, so
                // order within each slave survives the read.
                Assert.Equal((ushort)0x188, ((PN_CANOPEN.PdoStruct)Pn.Node(form, 2, 3).Tag).cobId);
                var grid = Pn.Grid(form);
                Assert.Equal(new[] { "30000", "10.66.0.21", "255.255.255.0", "10.66.0.1", "250000" }, grid.Take(5));
                // Row 7 shows heartGuard 1 by its name.
                Assert.Equal("节点守护", grid[7]);
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void WriteStoresTheTreeThatAReadGivesBack()
        {
            using (var lab = new Lab())
            {
                lab.Start("net", lab.Dir);
                var form = Pn.Open(true);
                Pn.Click(form, "button_SearchGw");
                LoadTree(form, Pn.Parm(Pn.Gateway(), new byte[] { 1, 2 },
                    new[] { Pn.Pdo(1, 0, 0x201, 0x20000110, 0x20000220), Pn.Pdo(2, 1, 0x182, 0x30000108) },
                    new[] { Pn.Sdo(1, 0, 0x6000, 1, 3), Pn.Sdo(2, 1, 0x6200, 2, 1) }));
                Ui.Run(() => Pn.ClickNode(form, Pn.Node(form, 0), MouseButtons.Left));
                // Row 0 is the TCP timeout, so the written configuration differs from Gateway()'s
                // 30000.
                Pn.Edit(form, 0, "12345");
                // Tree and bytes are taken before the write, to compare with what reads back.
                var tree = Pn.Tree(form);
                var config = Pn.Config(form);
                Select(form, 1);

                Assert.Equal(new[] { "网关配置成功" }, Pn.Click(form, "button_CfgGw"));
                // Loading an empty configuration clears the tree, so a matching tree afterwards
                // can only come from the gateway.
                LoadTree(form, Pn.Parm(new PN_CANOPEN.GwStruct(), new byte[0], new PN_CANOPEN.PdoStruct[0], new PN_CANOPEN.SdoStruct[0]));
                Assert.Equal(new[] { "获取网关参数成功" }, Pn.Click(form, "button_GetGw"));
                Assert.Equal(tree, Pn.Tree(form));
                Assert.Equal("12345", Pn.Grid(form)[0]);
                Assert.Equal(config, Pn.Config(form));
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void ReadAndWriteReportNoSelectionAndSilentGateway()
        {
            using (var lab = new Lab())
            {
                lab.Start("net", lab.Dir);
                var form = Pn.Open(true);
                Pn.Click(form, "button_SearchGw");

                // With no gateway selected, both actions stop at the same message.
                Assert.Equal(new[] { "未选中设备" }, Pn.Click(form, "button_GetGw"));
                Assert.Equal(new[] { "未选中设备" }, Pn.Click(form, "button_CfgGw"));
                Select(form, 0);
                lab.Stop();
                // With the stub killed, no reply comes and both actions report failure; Dispose
                // later finds the process exited and leaves it.
                Assert.Equal(new[] { "获取网关参数失败1，请重试" }, Pn.Click(form, "button_GetGw"));
                Assert.Equal(new[] { "配置网关失败1，请重试" }, Pn.Click(form, "button_CfgGw"));
                Lab.StopThreads(form);
            }
        }
    }
}
