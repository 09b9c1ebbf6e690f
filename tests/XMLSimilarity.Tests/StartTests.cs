/*
 * Shows Intro on a pumped STA thread, then checks that within five seconds a visible MainMenu
 * appears and Intro hides.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class StartTests
	{
		[Fact]
		public void IntroOpensTheMainMenuWhenItsTimerTicks()
		{
			Ui.Run(() =>
			{
				Intro intro = new Intro();
				intro.Show();
				Assert.True(Ui.Pump(() => Application.OpenForms.OfType<MainMenu>().Any(m => m.Visible), 5000));
				Assert.False(intro.Visible);
			});
		}
	}
}
