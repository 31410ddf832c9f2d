/*
 * Builds PN_CANOPEN forms and the values the tests feed them and check against. It reaches the
 * form's private controls and methods through Ui.Field and Ui.Call. Whatever touches a control
 * runs on the shared forms' thread through Ui.Run or Ui.Click, except ClickNode, which its callers
 * must already run there. Pdo, Sdo, Gateway and Parm build configurations that transParmToWin
 * loads, WriteCfg stores as a file and Config turns back into bytes for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static IxsaNor.PN_CANOPEN;

namespace IxsaNor.Tests
{
    /// <summary>Helpers for the PN_CANOPEN tests: the form, its tree and grid, and .cfg files.</summary>
    static class Pn
    {
        public static PN_CANOPEN Open(bool pickCard)
        {
            return Ui.Run(() =>
            {
                var form = new PN_CANOPEN();
                form.Show();
                if (pickCard)
                {
                    // Index 0 is the prompt entry and index 1 the lab's card, which
                    // Lab.AssertBoundToLabCard expects to be the only one listed. Picking it binds
                    // the reply port and starts the send and receive threads, which the test must
                    // stop with Lab.StopThreads.
                    Ui.Field<ComboBox>(form, "comboBox_NetCard").SelectedIndex = 1;
                }
                return form;
            });
        }

        public static List<string> Click(PN_CANOPEN form, string button)
        {
            return Ui.Click(() => Ui.Field<Button>(form, button).PerformClick());
        }

        /// <summary>The tree as "slave" and "slave/child" lines.</summary>
        public static string[] Tree(PN_CANOPEN form)
        {
            return Ui.Run(() => Ui.Field<TreeView>(form, "treeView_Slave").Nodes.Cast<TreeNode>()
                .SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => n.Text + "/" + c.Text)))
                .ToArray());
        }

        /// <summary>The grid's value column.</summary>
        public static string[] Grid(PN_CANOPEN form)
        {
            // Skips the grid's empty new row; Convert.ToString turns a null cell into an empty
            // string.
            return Ui.Run(() => Ui.Field<DataGridView>(form, "dataGridView_Master").Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[1].Value)).ToArray());
        }

        /// <summary>The configuration the form computes from its tree, as the bytes it saves and sends.</summary>
        public static byte[] Config(PN_CANOPEN form)
        {
            // transCurrWinToParm reads the tree back into a CanOpenMasterParm, so this is the
            // configuration without the two length bytes a saved file starts with.
            return Ui.Run(() => MyTool.structToByteArray(Ui.Call(form, "transCurrWinToParm")));
        }

        public static GwStruct Gateway()
        {
            // Fields not set here stay zero. Tests start from this value, change only the fields
            // an edit should touch, and compare whole structs as bytes.
            return new GwStruct
            {
                tcpTimoMs = 30000,
                tcpnet = new Tcp_t { tcp_addr = new byte[] { 10, 66, 0, 21 }, tcp_mask = new byte[] { 255, 255, 255, 0 }, tcp_gate = new byte[] { 10, 66, 0, 1 } },
                baud = 250000,
                heartGuard = 1,
                slvTimoMs = 1500,
                nmt = 1,
                syncPeriodMs = 100,
                emergEn = 1,
                sdoTimoMs = 200,
                upSdoPeriodMs = 500,
                dnSdoPeriodMs = 50,
                dnSdoTryMax = 3,
            };
        }

        public static PdoStruct Pdo(byte slave, byte type, ushort cobId, params uint[] map)
        {
            // map always has eight slots: the given entries fill the first ones and the rest stay
            // 0, while more than eight make CopyTo throw.
            var pdo = new PdoStruct { slvId = slave, type = type, cobId = cobId, map = new uint[8] };
            map.CopyTo(pdo.map, 0);
            return pdo;
        }

        public static SdoStruct Sdo(byte slave, byte type, ushort index, byte subIdx, byte byteLen)
        {
            return new SdoStruct { slvId = slave, type = type, index = index, subIdx = subIdx, byteLen = byteLen };
        }

        /// <summary>A configuration with these lists, in the arrays' full sizes.</summary>
        public static CanOpenMasterParm Parm(GwStruct gw, byte[] slaves, PdoStruct[] pdos, SdoStruct[] sdos)
        {
            var parm = new CanOpenMasterParm
            {
                gw = gw,
                slvList = new SlaveStruct[20],
                slvNum = (byte)slaves.Length,
                pdoList = new PdoStruct[200],
                pdoNum = (byte)pdos.Length,
                sdoList = new SdoStruct[100],
                sdoNum = (byte)sdos.Length,
            };
            // Every PDO slot, used or not, gets an eight-entry map before the used PDOs are copied
            // over, so no slot is left with a null map when the struct is turned into bytes.
            for (int i = 0; i < 200; ++i)
            {
                parm.pdoList[i].map = new uint[8];
            }
            for (int i = 0; i < slaves.Length; ++i)
            {
                parm.slvList[i].id = slaves[i];
            }
            pdos.CopyTo(parm.pdoList, 0);
            sdos.CopyTo(parm.sdoList, 0);
            return parm;
        }

        /// <summary>Writes a .cfg file: two length bytes, low first, then the configuration.</summary>
        public static void WriteCfg(string file, CanOpenMasterParm parm)
        {
            byte[] bytes = MyTool.structToByteArray(parm);
            // The length goes first as two bytes, low byte first: a configuration of 8939 bytes
            // (0x22EB) begins EB 22.
            File.WriteAllBytes(file, new[] { (byte)bytes.Length, (byte)(bytes.Length >> 8) }.Concat(bytes).ToArray());
        }

        /// <summary>A mouse click on the node, as the tree's MouseUp handler gets it.</summary>
        public static void ClickNode(PN_CANOPEN form, TreeNode node, MouseButtons button)
        {
            // With no node, the point lies 5 pixels in from the tree's left and bottom edges, as a
            // click on empty space; with a node, it lies 2 pixels into the node's bounds at half
            // its height. Reading Bounds needs the forms' thread.
            int x = node == null ? 5 : node.Bounds.X + 2;
            int y = node == null ? Ui.Field<TreeView>(form, "treeView_Slave").Height - 5 : node.Bounds.Y + node.Bounds.Height / 2;
            Ui.Call(form, "TreeView_SlaveMouseUp", form, new MouseEventArgs(button, 1, x, y, 0));
        }

        public static TreeNode Node(PN_CANOPEN form, params int[] path)
        {
            // Each index picks a child of the node picked before. Index 0 at the top is the
            // gateway node, and an empty path returns null.
            TreeNodeCollection nodes = Ui.Field<TreeView>(form, "treeView_Slave").Nodes;
            TreeNode node = null;
            foreach (int i in path)
            {
                node = nodes[i];
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>Types a value into the grid's value column, as an edit would.</summary>
        public static void Edit(PN_CANOPEN form, int row, string value)
        {
            // An exception from the form's handling of the new value comes back through Ui.Run to
            // the caller, which is how tests see a rejected value.
            Ui.Run(() => Ui.Field<DataGridView>(form, "dataGridView_Master").Rows[row].Cells[1].Value = value);
        }
    }
}
