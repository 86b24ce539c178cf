using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BulkMailer.Tests
{
	/// <summary>The places and texts that the dialogs' resources give their fields and buttons.</summary>
	public class DialogLayoutTests
	{
		[Theory]
		[InlineData(typeof(frmNewProfile))]
		[InlineData(typeof(frmOpenURL))]
		[InlineData(typeof(frmSpamWarning))]
		[InlineData(typeof(frmSendTimer))]
		[InlineData(typeof(frmDataDir))]
		[InlineData(typeof(frmProfiles))]
		[InlineData(typeof(frmCompileMailing))]
		[InlineData(typeof(frmExcludeAbgleichOptions))]
		[InlineData(typeof(frmExcludeMaske))]
		[InlineData(typeof(frmImportOptions))]
		[InlineData(typeof(frmSalutations))]
		[InlineData(typeof(frmSearchExclude))]
		[InlineData(typeof(frmSelectRecords))]
		[InlineData(typeof(frmCSV))]
		[InlineData(typeof(frmSelectWab))]
		[InlineData(typeof(frmSelectOutlookContactFolder))]
		[InlineData(typeof(KS.DBImport.ImportDialog))]
		[InlineData(typeof(frmCSVExportOptions))]
		[InlineData(typeof(frmGridPrintOptions))]
		[InlineData(typeof(frmSelectMulti))]
		public void Dialog_FieldsInsideTheirParent_NoneOverlap_ButtonsNamed(Type form)
		{
			// Each dialog is built with its parameterless constructor.
			using (var f = (Form)Activator.CreateInstance(form))
			{
				// Layout is forced so that anchoring and docking have placed the controls before
				// their bounds are read.
				f.PerformLayout();
				// The form and every nested container are checked, each against its own direct
				// children only.
				foreach (var parent in All(f).Prepend(f))
				{
					var fields = parent.Controls.Cast<Control>().Where(c => c is ButtonBase || c is TextBoxBase || c is ListControl || c is UpDownBase || c is DateTimePicker).ToList();
					Assert.All(fields, c => Assert.True(parent.ClientRectangle.Contains(c.Bounds), c.Name));
					// Fields may share an edge but must not overlap.
					Assert.DoesNotContain(fields, c => fields.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds)));
					Assert.All(fields.OfType<ButtonBase>(), b => Assert.False(string.IsNullOrEmpty(b.Text), b.Name));
				}
			}
		}

		[Fact]
		public void SearchReplace_FindAndReplaceBoxesAlignLeft()
		{
			using (var f = new frmHTMLSearchReplace(null, new KSHtmlEdit.FindReplaceOptions()))
				Assert.All(new[] { "txtSearch", "txtReplace" }, n => Assert.Equal(HorizontalAlignment.Left, ((TextBox)f.Controls.Find(n, true)[0]).TextAlign));
		}

		/// <summary>
		/// Lists all descendants depth-first, each control before its own children.
		/// </summary>
		private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => All(k).Prepend(k));
	}
}
