using System;
using System.IO;
using System.Linq;
using LoggerReferenceTool.MyControl;
using Xunit;

namespace LoggerReferenceTool.Tests
{
    public class SettingJobTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lrt-" + Guid.NewGuid().ToString("N"))).FullName;

        public SettingJobTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerReferenceTool.ini"), Path.Combine(dir, "LoggerReferenceTool.ini"));
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = Path.GetTempPath();
        }

        [Fact]
        public void Mode1_ShowsTheLoggersGeneralSettingsOnConnect()
        {
            using (var logger = new StandIn("logger.py", "/dev/ttyUSB40", "--store " + Path.Combine(dir, "store.txt")))
            using (var main = new MainWindow("/dev/ttyUSB40", FormMain.enDemo.USB_Setting))
            {
                Ui.WaitFor(() => main.Get<UserControl1>("userControl11").Enabled, "the Temperature tab to be enabled");
                Assert.Equal(40.0m, Ui.Run(() => main.Get<BindingSliderDecimal>("userControl11.bindingSliderHTEL").Val));
                Assert.Equal(80, Ui.Run(() => main.Get<BindingSlider>("userControl71.bindingSliderHHumdyEL").Val));
            }
        }
    }
}
