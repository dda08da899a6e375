using System.Collections.Generic;
using TelleFen.Common.UI;
using TelleFen.Wpf.Styles;
using Xunit;

namespace TelleFen.Tests
{
    public class ViewModelBaseTests
    {
        [Fact]
        public void CloseViewRaisesCloseForTheWindowsStillHooked()
        {
            var viewModel = new ViewModelBase();
            var closes = new List<bool>();
            void Window(bool result) => closes.Add(result);
            viewModel.Close += Window;
            Assert.True(viewModel.CanClose(null));
            viewModel.CloseView(false);
            viewModel.Close -= Window;
            viewModel.CloseView(true);
            Assert.Equal(new[] { false }, closes);
        }

        [Fact]
        public void AvailableThemesAreTheCommonOneAndOneOfEachType()
        {
            var themes = new AvailableThemeResources();
            Assert.IsType<CommonTheme>(themes.CommonResources);
            Assert.IsType<LightTheme>(themes.ThemesResources[ThemeType.Light]);
            Assert.IsType<DarkTheme>(themes.ThemesResources[ThemeType.Dark]);
        }
    }
}
