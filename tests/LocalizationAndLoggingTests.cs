using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ac.Mui;
using TelleFen.LoggingUtility;
using TelleFen.LoggingUtility.Enums;
using TelleFen.Revit.ExcelReader.Utils;
using TelleFen.SmartBrowser.Mui;
using TelleFen.SplitExtentions.HelperClasses;
using Xunit;

namespace TelleFen.Tests
{
    [Collection("Localization")]
    public class LocalizationAndLoggingTests
    {
        private class TestForm : Form
        {
            public TestForm()
            {
                Name = "TestForm";
                Controls.Add(new Button { Name = "buttonOk", Text = "?" });
                Controls.Add(new Label { Name = "labelUnknown", Text = "unchanged" });
            }
        }

        [Fact]
        public void LoggingTypeDescriptionsAreTheLabels()
        {
            var field = typeof(LoggingType).GetField(nameof(LoggingType.SoftError));
            var description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            Assert.Equal("SOFT ERROR", description.Description);
        }

        [Fact]
        public void FileLogigngAppendsMessageAndExceptionToTheConfiguredFile()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("TELLEFEN_LOG_FILE", path);
            try
            {
                FileLogigng.WriteLine("first", new InvalidOperationException("boom"));
                FileLogigng.WriteLine("second", null);
                var text = File.ReadAllText(path);
                Assert.Contains("first", text);
                Assert.Contains("InvalidOperationException: boom", text);
                Assert.True(text.IndexOf("second") > text.IndexOf("boom"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TELLEFEN_LOG_FILE", null);
                File.Delete(path);
            }
        }

        [Fact]
        public void ArgumentGivesItsValueThroughTheInterface()
        {
            IArgument<string> argument = new Argument<string>("cell A1");
            Assert.Equal("cell A1", argument.Value);
        }

        [Fact]
        public void LocalizedAttributeFramesTheDefaultWhenItsAssemblyHasNoText()
        {
            Assert.Equal("[Split]", new LocalizedAttributeSplitExtensions("splitKey", "Split", "[", "]").Description);
            Assert.Equal("Split", new LocalizedAttributeSplitExtensions("splitKey", "Split").Description);
        }

        [Fact]
        public void SmartBrowserMuiReadsCodesFromItsOwnAssemblyAndFormatsFromTheCallers()
        {
            Assert.Equal("none", SmartBrowserMui.GetString("greeting", "none"));
            Assert.Equal("Hello, Ann and Bob", SmartBrowserMui.GetString("greeting", new object[] { "Ann", "Bob" }));
        }

        [Fact]
        public void SetControlsTextNamesTheFormAndItsControlsFromTheTable()
        {
            using (var form = new TestForm())
            {
                SmartBrowserMui.SetControlsText(form);
                Assert.Equal("Test form", form.Text);
                Assert.Equal("OK button", form.Controls["buttonOk"].Text);
                Assert.Equal("unchanged", form.Controls["labelUnknown"].Text);
            }
        }
    }
}
