using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Xunit;

namespace BulkMailer.Tests
{
	/// <summary>The layout and texts that the form resources give the main window's parts.</summary>
	public class LayoutTests
	{
		[Fact]
		public void MainWindow_EveryCommandHasText()
		{
			// Commands of the manager are the fields without a number; the bar entries take their text.
			var rm = new ComponentResourceManager(typeof(frmMain));
			var missing = typeof(frmMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Where(f => f.FieldType == typeof(UICommand) && !char.IsDigit(f.Name.Last()))
				.Where(f => string.IsNullOrEmpty(rm.GetString(f.Name + ".Text"))).Select(f => f.Name);
			Assert.Empty(missing);
		}

		[Fact]
		public void ExcludeSelection_ReasonsInSeparateRows_AndFilterByReason()
		{
			using (var sel = new ucExcludeSelection())
			{
				var rads = sel.Controls.OfType<RadioButton>().ToList();
				Assert.Equal(5, rads.Count);
				Assert.All(rads, r => Assert.False(string.IsNullOrEmpty(r.Text)));
				Assert.Equal(5, rads.Select(r => r.Top).Distinct().Count());
				Assert.DoesNotContain(rads, r => rads.Any(o => o != r && o.Bounds.IntersectsWith(r.Bounds)));
				Assert.Equal("", sel.GetSQL());
				((RadioButton)sel.Controls["radSelectWithoutReason"]).Checked = true;
				Assert.Equal("(Reason Is Null)", sel.GetSQL());
			}
		}
	}
}
