using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxsaNor.Tests
{
    public class FwUpdateToolTests
    {
        /// <summary>Opens the form, picks the lab's card and the given product series.</summary>
        static FwUpdateTool Open(string series)
        {
            return Ui.Run(() =>
            {
                var form = new FwUpdateTool();
                form.Show();
                Ui.Field<ComboBox>(form, "comboBox_NetCard").SelectedIndex = 1;
                Ui.Field<ComboBox>(form, "comboBox_Dev").SelectedItem = series;
                return form;
            });
        }

        static string[] Search(FwUpdateTool form)
        {
            Ui.Run(() => Ui.Field<Button>(form, "button_Search").PerformClick());
            return Ui.Run(() => Ui.Field<ListBox>(form, "listBox_Dev").Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        static string[] Update(FwUpdateTool form, int selected, string file)
        {
            Ui.Answers.Enqueue(file);
            return Ui.Click(() =>
            {
                Ui.Field<ListBox>(form, "listBox_Dev").SelectedIndex = selected;
                Ui.Field<Button>(form, "button_Update").PerformClick();
            }).ToArray();
        }

        [Fact]
        public void PickingTheCardBindsTheReplyPortAndStartsTheThreads()
        {
            var form = Open("PN_H750");
            Lab.AssertBoundToLabCard(form, 10008);
            Lab.ReselectPromptKeepsTheCard(form, 10008);
            Lab.StopThreads(form);
        }

        [Fact]
        public void SeriesCodeSelectsWhichDevicesAnswer()
        {
            using (new Lab().Start("net", "/tmp"))
            {
                var form = Open("ADIO-I_TCP");
                Assert.Equal(7, form.sendBuffer[11]);
                Assert.Empty(Search(form));
                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_Dev").SelectedItem = "EtherNet/IP");
                Assert.Equal(12, form.sendBuffer[11]);
                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_Dev").SelectedItem = "PN_H750");
                Assert.Equal(8, form.sendBuffer[11]);
                Assert.Equal(2, Search(form).Length);
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void SearchListsEveryDeviceThatAnswered()
        {
            using (new Lab().Start("net", "/tmp"))
            {
                var form = Open("PN_H750");
                var devices = Search(form).Select(d => d.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)).ToArray();
                Assert.Equal(new[] { "02:66:00:00:00:01", "10.66.0.11", "PN_H750-A", "8", "1" }, devices[0]);
                Assert.Equal(new[] { "02:66:00:00:00:02", "10.66.0.12", "PN_H750-B", "8", "2" }, devices[1]);
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void UpdateSendsThePaddedFileToTheSelectedDeviceOnly()
        {
            using (var lab = new Lab())
            {
                lab.Start("net", lab.Dir);
                var firmware = Enumerable.Range(0, 700).Select(i => (byte)(i * 7)).ToArray();
                File.WriteAllBytes(lab.File("new.SgEle"), firmware);
                var form = Open("PN_H750");
                Search(form);

                using (Lab.ReadOnly(lab.File("new.SgEle")))
                {
                    Assert.Equal(new[] { "固件升级成功" }, Update(form, 0, lab.File("new.SgEle")));
                }
                // 700 bytes become three 256-byte blocks, 768 bytes, so 68 bytes of 0xFF padding
                // are expected.
                var expected = firmware.Concat(Enumerable.Repeat((byte)0xFF, 68)).ToArray();
                Assert.Equal(expected, File.ReadAllBytes(lab.File("026600000001.bin")));
                Assert.False(File.Exists(lab.File("026600000002.bin")));
                Lab.StopThreads(form);
            }
        }

        [Fact]
        public void UpdateReportsNoSelectionCancelAndSilentDevice()
        {
            using (var lab = new Lab())
            {
                lab.Start("net", lab.Dir);
                File.WriteAllBytes(lab.File("new.SgEle"), new byte[300]);
                var form = Open("PN_H750");
                Search(form);

                Assert.Equal(new[] { "未选中设备" }, Ui.Click(() => Ui.Field<Button>(form, "button_Update").PerformClick()));
                // A null file answer with device 1 selected is expected to show no message.
                Assert.Empty(Update(form, 1, null));
                lab.Stop();
                // The update comes after lab.Stop, and the form is expected to report failure.
                Assert.Equal(new[] { "固件升级失败" }, Update(form, 1, lab.File("new.SgEle")));
                Lab.StopThreads(form);
            }
        }
    }
}
