using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using IxsaNor.Stubs;
using Xunit;

namespace IxsaNor.Tests
{
    public class CanfdCircleTests
    {
        /// <summary>Opens the form with the starter's DataReceived piece, as the README starts it.</summary>
        static CANFD_Circle Open()
        {
            // The form is built and shown through Ui.Run before it goes to the starter, whose
            // thread calls SerialPort_CfgDataReceived whenever the open serialPort_Cfg has bytes
            // waiting.
            var form = Ui.Run(() => { var f = new CANFD_Circle(); f.Show(); return f; });
            CanfdStarter.RaiseDataReceived(form);
            return form;
        }

        static string[] Click(CANFD_Circle form, string button)
        {
            return Ui.Click(() => Ui.Field<Button>(form, button).PerformClick()).ToArray();
        }

        static CANFD_Circle OpenPort(string port, int model)
        {
            var form = Open();
            Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_Device").SelectedIndex = model);
            Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_ComPort").Text = port);
            Assert.Empty(Click(form, "button_OpenCom"));
            return form;
        }

        static void SetText(CANFD_Circle form, string box, string text)
        {
            Ui.Run(() => Ui.Field<TextBox>(form, box).Text = text);
        }

        static string Text(CANFD_Circle form, string control)
        {
            return Ui.Run(() => Ui.Field<Control>(form, control).Text);
        }

        [Fact]
        public void DeviceModelShowsDataRateFieldsOnlyForFdModel()
        {
            var form = Open();
            var model = Ui.Field<ComboBox>(form, "comboBox_Device");
            var fields = new Control[]
            {
                Ui.Field<Label>(form, "label_CanFdCircleDataBaud"),
                Ui.Field<TextBox>(form, "textBox_DataBaud"),
                Ui.Field<Label>(form, "label_CanFdCircle5000_5000000"),
            };

            // Index 1 is the FD model: the data-rate label, box and range label show, and the
            // nominal label changes; index 0 hides all three again.
            Ui.Run(() => model.SelectedIndex = 1);
            Assert.All(fields, c => Assert.True(Ui.Run(() => c.Visible)));
            Assert.Equal("FD名义波特率：", Text(form, "label_CanCircleNomBaud"));

            Ui.Run(() => model.SelectedIndex = 0);
            Assert.All(fields, c => Assert.False(Ui.Run(() => c.Visible)));
            Assert.Equal("CAN波特率：", Text(form, "label_CanCircleNomBaud"));
        }

        [Fact]
        public void RefreshListsPortsAndOpenTogglesThePort()
        {
            using (var lab = new Lab())
            {
                string port = lab.StartSerial();
                var form = Open();
                Click(form, "button_SearchCom");
                Assert.Equal(SerialPort.GetPortNames(), Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_ComPort").Items.Cast<string>().ToArray()));

                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_ComPort").Text = "");
                // An empty name and a name that is not a port give different messages, and a
                // failed open leaves the caption unchanged.
                Assert.Equal(new[] { "串口不存在，请选择正确串口！" }, Click(form, "button_OpenCom"));
                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_ComPort").Text = lab.File("none"));
                Assert.Equal(new[] { "打开串口失败，请关闭其他占用此串口的程序！" }, Click(form, "button_OpenCom"));
                Assert.Equal("打开串口", Text(form, "button_OpenCom"));

                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_ComPort").Text = port);
                // The same button toggles: a second click closes serialPort_Cfg and restores the
                // caption.
                Click(form, "button_OpenCom");
                Assert.Equal("关闭串口", Text(form, "button_OpenCom"));
                Assert.True(Ui.Field<SerialPort>(form, "serialPort_Cfg").IsOpen);
                Click(form, "button_OpenCom");
                Assert.Equal("打开串口", Text(form, "button_OpenCom"));
                Assert.False(Ui.Field<SerialPort>(form, "serialPort_Cfg").IsOpen);
            }
        }

        [Fact]
        public void GetReadsTheDeviceRatesForBothModels()
        {
            using (var lab = new Lab())
            {
                var form = OpenPort(lab.StartSerial(), 0);
                Assert.Equal(new[] { "波特率获取成功！" }, Click(form, "button_Get"));
                Assert.Equal("500000", Text(form, "textBox_Baud"));

                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_Device").SelectedIndex = 1);
                // Clearing the box means the next check proves the value was read again rather
                // than left over from the first Get.
                SetText(form, "textBox_Baud", "");
                Assert.Equal(new[] { "波特率获取成功！" }, Click(form, "button_Get"));
                Assert.Equal(new[] { "500000", "2000000" }, new[] { Text(form, "textBox_Baud"), Text(form, "textBox_DataBaud") });
                Click(form, "button_OpenCom");
            }
        }

        [Fact]
        public void SetStoresRatesAndRefusesOutOfRangeWithoutSending()
        {
            using (var lab = new Lab())
            {
                var form = OpenPort(lab.StartSerial(), 1);
                SetText(form, "textBox_Baud", "250000");
                SetText(form, "textBox_DataBaud", "4000000");
                Assert.Equal(new[] { "波特率配置成功！" }, Click(form, "button_Set"));
                Click(form, "button_Get");
                Assert.Equal(new[] { "250000", "4000000" }, new[] { Text(form, "textBox_Baud"), Text(form, "textBox_DataBaud") });

                SetText(form, "textBox_DataBaud", "6000000");
                // For the FD model, 6000000 exceeds the 5000000 data-rate limit, so it is refused
                // and the box is reset to 20000. Text that is not a number gets the same message.
                Assert.Equal(new[] { "波特率范围5000-5000000bps" }, Click(form, "button_Set"));
                Assert.Equal("20000", Text(form, "textBox_DataBaud"));
                SetText(form, "textBox_DataBaud", "abc");
                Assert.Equal(new[] { "波特率范围5000-5000000bps" }, Click(form, "button_Set"));

                Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_Device").SelectedIndex = 0);
                SetText(form, "textBox_Baud", "125000");
                Assert.Equal(new[] { "波特率配置成功！" }, Click(form, "button_Set"));
                // Model 0 has the narrower 5000 to 1000000 range, so 4000 and an empty box are
                // refused.
                SetText(form, "textBox_Baud", "4000");
                Assert.Equal(new[] { "波特率范围5000-1000000bps" }, Click(form, "button_Set"));
                Assert.Equal("20000", Text(form, "textBox_Baud"));
                SetText(form, "textBox_Baud", "");
                Assert.Equal(new[] { "波特率范围5000-1000000bps" }, Click(form, "button_Set"));
                // The device still holds 125000 after both refusals, which shows that neither
                // refused value reached it.
                Click(form, "button_Get");
                Assert.Equal("125000", Text(form, "textBox_Baud"));
                Click(form, "button_OpenCom");
            }
        }

        [Fact]
        public void UpdateSendsThePaddedFileOnlyThroughAnOpenPort()
        {
            using (var lab = new Lab())
            {
                var firmware = Enumerable.Range(0, 600).Select(i => (byte)(i * 13)).ToArray();
                File.WriteAllBytes(lab.File("new.SgEle"), firmware);
                var form = OpenPort(lab.StartSerial(), 0);

                Ui.Answers.Enqueue(lab.File("new.SgEle"));
                using (Lab.ReadOnly(lab.File("new.SgEle")))
                {
                    Assert.Equal(new[] { "固件升级成功" }, Click(form, "button_Update"));
                }
                // FirmwareImage keeps whole 256-byte blocks, so the 600 bytes arrive as three
                // blocks, 768 bytes, ending in 168 bytes of 0xFF padding.
                Assert.Equal(firmware.Concat(Enumerable.Repeat((byte)0xFF, 168)), File.ReadAllBytes(lab.File("image.bin")));

                Click(form, "button_OpenCom");
                // With the port closed, update is refused with a message.
                Assert.Equal(new[] { "请打开串口！" }, Click(form, "button_Update"));
            }
        }
    }
}
