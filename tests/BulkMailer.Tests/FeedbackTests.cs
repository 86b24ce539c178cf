/*
 * Drives the ucAction reply-rule editor through its child controls, found by name, and checks that
 * its properties, visible panels and ActionChanged count follow them. Each test gets a fresh Form
 * holding a shown ucAction, disposed afterwards. Expected texts are read from BMFeedback's
 * resources by Res, and message boxes are read and closed by Answer's timer while the clicked
 * button blocks. One test instead starts BMFeedback's Program.Main twice on its own STA thread
 * against one ini file, to see that an edited rule is written on close and read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BMFeedback;
using Xunit;

// The reply-rule editor of BMFeedback (ucAction) in a shown form; needs an X display (xvfb-run).
public class FeedbackTests : IDisposable
{
	readonly Form form = new Form();
	readonly ucAction rule = new ucAction();
	/// <summary>
	/// Counts ActionChanged events; tests reset it to 0 when they need the count for a single step.
	/// </summary>
	int changed;

	public FeedbackTests()
	{
		form.Controls.Add(rule);
		form.Show();
		// The handler is attached after Show, so events raised while the control is first shown
		// are not counted.
		rule.ActionChanged += (s, e) => changed++;
	}

	public void Dispose() => form.Dispose();

	/// <summary>
	/// Single throws when the name is missing or occurs twice below rule, so a renamed control
	/// fails at lookup rather than at an assertion.
	/// </summary>
	T C<T>(string name) where T : Control => C<T>(rule, name);

	static T C<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

	/// <summary>
	/// Reads from BMFeedback's own assembly, so assertions compare against whatever resource text
	/// the control shows rather than a literal.
	/// </summary>
	static string Res(string key) =>
		new ResourceManager("BMFeedback.Properties.Resources", typeof(ucAction).Assembly).GetString(key);

	[Fact]
	public void MatchKindAndActionShowTheirControls()
	{
		C<RadioButton>("radRegExp").Checked = true;
		// More than one event may fire for a single radio change, so only a nonzero count is
		// required here.
		Assert.True(changed > 0);
		Assert.Equal(ucAction.SearchOptions.saRegExp, rule.SearchOption);
		Assert.True(C<Button>("cmdTestSyntax").Enabled && C<TextBox>("txtSuch").Enabled);
		// Setting the property back to saBounce must disable the pattern box and the test button
		// again.
		rule.SearchOption = ucAction.SearchOptions.saBounce;
		Assert.False(C<Button>("cmdTestSyntax").Enabled || C<TextBox>("txtSuch").Enabled);

		var action = C<ComboBox>("cboAktion");
		changed = 0;
		// Index 3 of the action list is akRedirect; exactly one event fires for one selection.
		action.SelectedIndex = 3;
		Assert.Equal(1, changed);
		Assert.Equal(ucAction.Actions.akRedirect, rule.Action);
		Assert.True(C<Panel>("PanelEmail").Visible);
		// Visible is false while any parent is hidden, so the true above also means PanelParams,
		// the email panel's parent, is shown.
		Assert.Same(C<Panel>("PanelParams"), C<Panel>("PanelEmail").Parent);
		rule.Action = ucAction.Actions.akExecute;
		Assert.True(C<Panel>("PanelProgram").Visible);
		Assert.False(C<Panel>("PanelEmail").Visible);
		rule.Action = ucAction.Actions.akFormParser;
		Assert.False(C<Panel>("PanelProgram").Visible || C<Panel>("PanelURL").Visible);
		Assert.Equal(Res("A8"), action.Text);
	}

	[Fact]
	public void ControlsAndPropertiesAgree()
	{
		// Typing into the child controls must reach the properties and mark the rule Dirty.
		C<TextBox>("txtSuch").Text = "unsubscribe";
		C<CheckBox>("chkSuchBody").Checked = true;
		C<CheckBox>("chkDeleteMessage").Checked = true;
		C<TextBox>("txtEmail").Text = "list@example.org";
		Assert.Equal("unsubscribe", rule.SearchWord);
		Assert.True(rule.SearchBody && rule.DeleteMessage && rule.Dirty);
		Assert.False(rule.NoFurtherActions);
		Assert.Equal("list@example.org", rule.EMail);

		rule.RunProgram = "run.sh";
		rule.SearchSender = true;
		Assert.Equal("run.sh", C<TextBox>("txtRun").Text);
		Assert.True(C<CheckBox>("chkSuchAbsender").Checked);
		// Clear returns the word to empty, the match kind to saBounce, the action to akNone, and
		// clears Dirty.
		rule.Clear();
		Assert.Equal("", rule.SearchWord);
		Assert.Equal(ucAction.SearchOptions.saBounce, rule.SearchOption);
		Assert.Equal(ucAction.Actions.akNone, rule.Action);
		Assert.False(rule.Dirty);

		// A value set before the control is shown stays, and the rule counts as unchanged.
		var early = new ucAction { SearchSubject = false };
		// Adding to the already shown form creates the control, after which the early value must
		// still be false and not count as an edit.
		form.Controls.Add(early);
		Assert.False(early.SearchSubject || early.Dirty);
	}

	[Theory]
	[InlineData(@"^abc\d+$", "ABC12", "A10")]
	[InlineData(@"^abc\d+$", "abc", "A11")]
	[InlineData("(abc", "abc", "A9")]
	public void SyntaxTestReportsMatchOrError(string pattern, string sample, string message)
	{
		// The regular-expression option comes first, because cmdTestSyntax is disabled under
		// saBounce.
		rule.SearchOption = ucAction.SearchOptions.saRegExp;
		rule.SearchWord = pattern;
		C<TextBox>("txtTestRegExp").Text = sample;
		// The click blocks in a modal box; Answer closes it and returns its text. "ABC12" expects
		// A10, "abc" expects A11, and the unbalanced "(abc" expects A9.
		Assert.Equal(Res(message), Answer(() => C<Button>("cmdTestSyntax").PerformClick()));
	}

	// BMFeedback as BulkMailer starts it: the rule edited and closed is read again at the next start from the same file.
	[Fact]
	public void RuleIsKeptInTheSettingsFileAcrossStarts()
	{
		// A fresh name under App.Home per run, so no earlier settings file is read back.
		string ini = Path.Combine(BulkMailer.Tests.App.Home, "Feedback" + Guid.NewGuid().ToString("N") + ".ini");
		// With -CREATEINI the first start writes the file, which the next line checks.
		Form frm = Start(ini, out System.Threading.Thread ui);
		Assert.True(File.Exists(ini));
		// The form belongs to the thread running Main, so edits are marshalled there with Invoke.
		frm.Invoke((Action)(() =>
		{
			C<RadioButton>(frm, "radSearch").Checked = true;
			C<TextBox>(frm, "txtSuch").Text = "unsubscribe";
			C<CheckBox>(frm, "chkSuchSubject").Checked = false;
			C<CheckBox>(frm, "chkSuchBody").Checked = true;
			C<ComboBox>(frm, "cboAktion").SelectedIndex = 3;
			C<TextBox>(frm, "txtEmail").Text = "list@example.org";
			frm.Close();
		}));
		// Closing ends Main's message loop, so the thread exits; the second start below reads what
		// was written on close.
		Assert.True(ui.Join(20000));

		frm = Start(ini, out ui);
		string shown = (string)frm.Invoke((Func<string>)(() =>
		{
			var r = frm.Controls.OfType<ucAction>().Single();
			string s = $"{r.SearchOption} {r.SearchWord} {r.SearchSubject} {r.SearchBody} {r.Action} {r.EMail} {r.Dirty}";
			frm.Close();
			return s;
		}));
		// saBegriff is the value radSearch gives; Dirty False means loading the file does not
		// count as an edit.
		Assert.Equal("saBegriff unsubscribe False True akRedirect list@example.org False", shown);
		ui.Join(20000);
	}

	// Program.Main with the arguments BulkMailer passes, on a UI thread of its own; returns its window once it runs.
	Form Start(string ini, out System.Threading.Thread ui)
	{
		// Main is non-public and static, so it is found by reflection.
		MethodInfo main = typeof(ucAction).Assembly.GetType("BMFeedback.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
		// A background thread keeps a hung UI thread from holding the test process open.
		ui = new System.Threading.Thread(() => main.Invoke(null, new object[] { new[] { ini, "-CREATEINI" } })) { IsBackground = true };
		// WinForms needs a single-threaded apartment for its message loop.
		ui.SetApartmentState(System.Threading.ApartmentState.STA);
		ui.Start();
		Form frm = null;
		// Polls for a window other than the test's own with the standalone title; Invoke below
		// needs its handle created.
		BulkMailer.Tests.App.Wait(() => (frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Text == Res("C_DialogTitleStandalone"))) != null && frm.IsHandleCreated);
		// Once the message loop answers, Load has run.
		frm.Invoke((Action)(() => { }));
		return frm;
	}

	// Closes the message box that call opens and returns its text (Mono's MessageBoxForm keeps it in msgbox_text).
	static string Answer(Action call)
	{
		string text = null;
		// A WinForms timer ticks on the test thread's message loop, which the modal box keeps
		// pumping while call blocks.
		var t = new Timer { Interval = 50 };
		t.Tick += (s, e) =>
		{
			// ToList copies the modal forms first, since Close changes OpenForms during the loop.
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
				f.Close();
			}
		};
		t.Start();
		// The timer is disposed even if call throws; text stays null when no modal form opened.
		try { call(); } finally { t.Dispose(); }
		return text;
	}
}
