using System.Windows.Forms;
using Xunit;

namespace IxsaNor.Tests
{
    public class CanfdCircleTests
    {
        [Fact]
        public void DeviceModelShowsDataRateFieldsOnlyForFdModel()
        {
            var form = Ui.Run(() => { var f = new CANFD_Circle(); f.Show(); return f; });
            var model = Ui.Field<ComboBox>(form, "comboBox_Device");
            var fields = new Control[]
            {
                Ui.Field<Label>(form, "label_CanFdCircleDataBaud"),
                Ui.Field<TextBox>(form, "textBox_DataBaud"),
                Ui.Field<Label>(form, "label_CanFdCircle5000_5000000"),
            };

            Ui.Run(() => model.SelectedIndex = 1);
            Assert.All(fields, c => Assert.True(Ui.Run(() => c.Visible)));
            Assert.Equal("FD名义波特率：", Ui.Run(() => Ui.Field<Label>(form, "label_CanCircleNomBaud").Text));

            Ui.Run(() => model.SelectedIndex = 0);
            Assert.All(fields, c => Assert.False(Ui.Run(() => c.Visible)));
            Assert.Equal("CAN波特率：", Ui.Run(() => Ui.Field<Label>(form, "label_CanCircleNomBaud").Text));
            Ui.Run(() => form.Hide());
        }
    }
}
