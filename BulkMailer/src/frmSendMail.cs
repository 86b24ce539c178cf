/*
 * Sends the outbox mails chosen in the main form's grid and shows each result in a status list.
 * StartQueued connects the transport, then starts a producer task and a consumer task that share a
 * three-slot blocking queue. The producer reads the chosen rows, applies the exclusion checks and
 * builds each message. The consumer sends each message over SMTP or the Graph API, logs the
 * result, updates its Mails row, and disconnects and pauses when needed. When the producer ends,
 * its continuation quits the queue; when the consumer ends, its continuation calls EndMailing,
 * which deletes sent mails and resets the form. The flags m_Running and m_Cancel and the counters
 * count and RecCount are shared by the UI thread, both tasks and the timers, and worker threads
 * update controls through SynchronizedInvoke.
 */
using BulkMailer.Outbox;
using BulkMailer.Options;
using KS.Common;
using VALSANO.Email;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using BorderStyle = System.Windows.Forms.BorderStyle;

namespace BulkMailer
{
	public class frmSendMail : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// FindExclude returns one of these. The producer and SendEmail show image index 3 for
		/// every excluded value, but each value gets its own message text and log status.
		/// </summary>
		private enum ExcludeResults
		{
			exclNotExcluded = 0,
			exclGlobal = 1,
			exclLocal = 2,
			exclBounce = 3
		}

		private enum MsgTypes
		{
			mtUnknown = 0,
			mtText = 1,
			mtText_Attachment = 2,
			mtHTML = 3,
			mtHTML_Attachment = 4,
			mtHTML_Bilder = 5,
			mtHTML_Attachment_Bilder = 6
		}

		private IContainer components;

		internal Label lblCurrent;

		internal Janus.Windows.EditControls.UIButton cmdClose;

		internal Janus.Windows.UI.StatusBar.UIStatusBar UiStatusBar1;

		internal ListView lvStatus;

		internal Janus.Windows.EditControls.UIProgressBar PBCurrent;

		internal Janus.Windows.EditControls.UIProgressBar PBTotal;

		internal System.Windows.Forms.Timer Timer1;

		internal ImageList ImageList1;

		internal Label lblTotal;

		internal ColumnHeader Email;

		internal ColumnHeader Status;

		internal Janus.Windows.EditControls.UIButton cmdHelp;

		internal Janus.Windows.EditControls.UIButton cmdStop;

		internal Janus.Windows.EditControls.UIButton cmdStart;

		internal Janus.Windows.EditControls.UICheckBox chkExcludeGlobal;

		internal Janus.Windows.EditControls.UICheckBox chkExcludeLocal;

		internal System.Windows.Forms.Timer TimerImmediate;

		private Janus.Windows.EditControls.UICheckBox chkExcludeBounce;

		private Label lblBounces;

		private Janus.Windows.GridEX.EditControls.IntegerUpDown txtBounceCount;

		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;

		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;

		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel1;

		private Janus.Windows.UI.Dock.UIPanel uiPanel2;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelGrid;

		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel3;

		private Janus.Windows.UI.Dock.UIPanel uiPanelButtons;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelButtons;

		private Janus.Windows.UI.Dock.UIPanel uiPanel5;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelOptions;

		private Janus.Windows.UI.Dock.UIPanel uiPanel6;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelProgress;

		private TableLayoutPanel tableLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel2;

		private System.Windows.Forms.Timer timerETA;

		private CancellationTokenSource m_TokenSource;

		/// <summary>
		/// Held for the length of a run; its continuation quits the queue once the producer
		/// returns, whether it ended normally, failed or was cancelled.
		/// </summary>
		private Task m_ProducerTask;

		/// <summary>
		/// Held for the length of a run; its continuation passes the consumer's result to
		/// EndMailing.
		/// </summary>
		private Task m_ConsumerTask;

		/// <summary>
		/// Builds the MIME or Graph JSON messages. InitMailer creates a new one on every connect,
		/// and its cache is cleared at start, in EndMailing and in Dispose.
		/// </summary>
		private MimeMessageProducer m_Producer;

		/// <summary>
		/// Created fresh for each run with room for three items. Enqueue in the producer waits
		/// while it is full, and Quit ends the consumer's Dequeue loop once the queue is drained.
		/// </summary>
		private BlockingQueue<QueuedEmail> m_Queue;

		/// <summary>
		/// Makes sure the timed-send setup in frmSendMail_Activated runs only the first time the
		/// form is activated.
		/// </summary>
		private bool m_Activated;

		/// <summary>
		/// Set by StopQueued, or by the consumer when an outbox update fails. The producer loop,
		/// the consumer loop, Pause and EndMailing all read it, and EndMailing clears it at the
		/// end.
		/// </summary>
		private bool m_Cancel;

		/// <summary>
		/// True from StartQueued until EndMailing, or until the initial connect gives up. While it
		/// is true, Close and Ctrl+T are refused and a second StartQueued returns at once.
		/// </summary>
		private bool m_Running;

		/// <summary>
		/// Seconds left in the current Pause; Timer1_Tick counts it down to zero.
		/// </summary>
		private int m_TimerCount;

		/// <summary>
		/// While true, Pause and Timer1_Tick show the countdown in the status bar; it is set before
		/// every pause for a reconnect or a retry.
		/// </summary>
		private bool m_DisplayTimer;

		/// <summary>
		/// Set once the transport is connected; timerETA_Tick measures elapsed time from here.
		/// </summary>
		private DateTime m_StartTime;

		private clsOutbox m_Outbox;

		private clsExclude m_Exclude;

		private clsLogDB m_LogDB;

		/// <summary>
		/// The mailing whose log database is open in m_LogDB. Setting it to 0 makes the next
		/// OpenLogDB call open the log again.
		/// </summary>
		private int m_LastMailingID = 0;

		private const string CSVDelimiter = ",";

		private IMailTransport m_SMTP;

		/// <summary>
		/// Upper bound for rows in lvStatus; frmSendMail_Load raises it for large BCC batches.
		/// </summary>
		private int m_MaxListEntries = 100;

		/// <summary>
		/// Last percentage shown on PBCurrent. It starts at -1, so the first report, even 0, gets
		/// through.
		/// </summary>
		private int LastProgressValue = -1;

		/// <summary>
		/// Number of selected outbox rows, set by the producer. It is the total for the progress
		/// bar, the status text and the ETA.
		/// </summary>
		private int RecCount = 0;

		/// <summary>
		/// Mails taken from the queue so far in this run; it feeds the progress bar, the ETA and
		/// the session-break modulo.
		/// </summary>
		private int count = 0;

		/// <summary>
		/// Toggled with Ctrl+T; InitMailer reads it to set or clear the transport's trace file.
		/// </summary>
		private bool m_traceFlag;

		/// <summary>
		/// Keeps the producer's attachment reads and the consumer's Mails updates from running on
		/// the shared outbox connection at the same time.
		/// </summary>
		private readonly object m_OutboxDBLock = new object();

		/// <summary>
		/// Set by the caller before the form is shown, for a timed send. Activation then starts the
		/// run by itself, and StartQueued retries a failed connect instead of giving up.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SendImmediate { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LogDBName { get; set; }

		/// <summary>
		/// Used after InitMailer to tell whether a usable connection exists, because InitMailer may
		/// fail with an exception that was caught.
		/// </summary>
		private bool IsMailerOK => m_SMTP != null && m_SMTP.Connected;

		/// <summary>
		/// Besides the designer components, clears the producer cache and disposes the log
		/// database; m_LogDB is set to null so a second call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RemoveStyles();
				if (m_Producer != null)
				{
					m_Producer.ClearCache();
				}
				if (components != null)
				{
					components.Dispose();
				}
				if (m_LogDB != null)
				{
					m_LogDB.Dispose();
					m_LogDB = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout of nested dock panels. The status bar panels are keyed Status, ETL,
		/// Trace and CodePage, which ShowStatus, ShowETL and the Ctrl+T handler look up by key.
		/// TimerImmediate fires after 250 ms and timerETA every 1000 ms.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSendMail));
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel4 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			lblCurrent = new Label();
			lblTotal = new Label();
			cmdStart = new Janus.Windows.EditControls.UIButton();
			cmdClose = new Janus.Windows.EditControls.UIButton();
			UiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			PBCurrent = new Janus.Windows.EditControls.UIProgressBar();
			PBTotal = new Janus.Windows.EditControls.UIProgressBar();
			lvStatus = new ListView();
			Email = new ColumnHeader();
			Status = new ColumnHeader();
			ImageList1 = new ImageList(components);
			Timer1 = new System.Windows.Forms.Timer(components);
			chkExcludeGlobal = new Janus.Windows.EditControls.UICheckBox();
			chkExcludeLocal = new Janus.Windows.EditControls.UICheckBox();
			cmdHelp = new Janus.Windows.EditControls.UIButton();
			cmdStop = new Janus.Windows.EditControls.UIButton();
			TimerImmediate = new System.Windows.Forms.Timer(components);
			uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(components);
			uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
			uiPanel1 = new Janus.Windows.UI.Dock.UIPanelGroup();
			uiPanel3 = new Janus.Windows.UI.Dock.UIPanelGroup();
			uiPanel5 = new Janus.Windows.UI.Dock.UIPanel();
			PanelOptions = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			tableLayoutPanel1 = new TableLayoutPanel();
			txtBounceCount = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			lblBounces = new Label();
			chkExcludeBounce = new Janus.Windows.EditControls.UICheckBox();
			uiPanel6 = new Janus.Windows.UI.Dock.UIPanel();
			PanelProgress = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			tableLayoutPanel2 = new TableLayoutPanel();
			uiPanelButtons = new Janus.Windows.UI.Dock.UIPanel();
			PanelButtons = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
			PanelGrid = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			timerETA = new System.Windows.Forms.Timer(components);
			((ISupportInitialize)uiPanelManager1).BeginInit();
			((ISupportInitialize)uiPanel0).BeginInit();
			uiPanel0.SuspendLayout();
			((ISupportInitialize)uiPanel1).BeginInit();
			uiPanel1.SuspendLayout();
			((ISupportInitialize)uiPanel3).BeginInit();
			uiPanel3.SuspendLayout();
			((ISupportInitialize)uiPanel5).BeginInit();
			uiPanel5.SuspendLayout();
			PanelOptions.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)uiPanel6).BeginInit();
			uiPanel6.SuspendLayout();
			PanelProgress.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)uiPanelButtons).BeginInit();
			uiPanelButtons.SuspendLayout();
			PanelButtons.SuspendLayout();
			((ISupportInitialize)uiPanel2).BeginInit();
			uiPanel2.SuspendLayout();
			PanelGrid.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(lblCurrent, "lblCurrent");
			lblCurrent.BackColor = Color.Transparent;
			lblCurrent.Name = "lblCurrent";
			lblCurrent.UseMnemonic = false;
			resources.ApplyResources(lblTotal, "lblTotal");
			lblTotal.BackColor = Color.Transparent;
			lblTotal.Name = "lblTotal";
			lblTotal.UseMnemonic = false;
			resources.ApplyResources(cmdStart, "cmdStart");
			cmdStart.Name = "cmdStart";
			cmdStart.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			cmdStart.Click += cmdStart_Click;
			resources.ApplyResources(cmdClose, "cmdClose");
			cmdClose.Name = "cmdClose";
			cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			cmdClose.Click += cmdClose_Click;
			resources.ApplyResources(UiStatusBar1, "UiStatusBar1");
			UiStatusBar1.Name = "UiStatusBar1";
			uiStatusBarPanel1.AutoSize = StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel1.BorderColor = Color.Empty;
			uiStatusBarPanel1.Key = "Status";
			resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
			uiStatusBarPanel2.AutoSize = StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel2.BorderColor = Color.Empty;
			uiStatusBarPanel2.Key = "ETL";
			resources.ApplyResources(uiStatusBarPanel2, "uiStatusBarPanel2");
			uiStatusBarPanel3.AutoSize = StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel3.BorderColor = Color.Empty;
			uiStatusBarPanel3.Key = "Trace";
			resources.ApplyResources(uiStatusBarPanel3, "uiStatusBarPanel3");
			uiStatusBarPanel4.AutoSize = StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel4.BorderColor = Color.Empty;
			uiStatusBarPanel4.Key = "CodePage";
			resources.ApplyResources(uiStatusBarPanel4, "uiStatusBarPanel4");
			UiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] { uiStatusBarPanel1, uiStatusBarPanel2, uiStatusBarPanel3, uiStatusBarPanel4 });
			UiStatusBar1.PanelsBorderColor = SystemColors.ControlDark;
			resources.ApplyResources(PBCurrent, "PBCurrent");
			PBCurrent.Name = "PBCurrent";
			PBCurrent.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			resources.ApplyResources(PBTotal, "PBTotal");
			PBTotal.Name = "PBTotal";
			PBTotal.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			lvStatus.BorderStyle = BorderStyle.None;
			lvStatus.Columns.AddRange(new ColumnHeader[] { Email, Status });
			resources.ApplyResources(lvStatus, "lvStatus");
			lvStatus.FullRowSelect = true;
			lvStatus.GridLines = true;
			lvStatus.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvStatus.HideSelection = false;
			lvStatus.LargeImageList = ImageList1;
			lvStatus.MultiSelect = false;
			lvStatus.Name = "lvStatus";
			lvStatus.SmallImageList = ImageList1;
			lvStatus.UseCompatibleStateImageBehavior = false;
			lvStatus.View = View.Details;
			resources.ApplyResources(Email, "Email");
			resources.ApplyResources(Status, "Status");
			ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
			ImageList1.TransparentColor = Color.Transparent;
			ImageList1.Images.SetKeyName(0, "");
			ImageList1.Images.SetKeyName(1, "");
			ImageList1.Images.SetKeyName(2, "");
			ImageList1.Images.SetKeyName(3, "");
			Timer1.Tick += Timer1_Tick;
			resources.ApplyResources(chkExcludeGlobal, "chkExcludeGlobal");
			chkExcludeGlobal.Checked = true;
			chkExcludeGlobal.CheckState = CheckState.Checked;
			tableLayoutPanel1.SetColumnSpan(chkExcludeGlobal, 3);
			chkExcludeGlobal.Name = "chkExcludeGlobal";
			resources.ApplyResources(chkExcludeLocal, "chkExcludeLocal");
			chkExcludeLocal.Checked = true;
			chkExcludeLocal.CheckState = CheckState.Checked;
			tableLayoutPanel1.SetColumnSpan(chkExcludeLocal, 3);
			chkExcludeLocal.Name = "chkExcludeLocal";
			resources.ApplyResources(cmdHelp, "cmdHelp");
			cmdHelp.Name = "cmdHelp";
			cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			cmdHelp.Click += cmdHelp_Click;
			resources.ApplyResources(cmdStop, "cmdStop");
			cmdStop.Name = "cmdStop";
			cmdStop.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			cmdStop.Click += cmdStop_Click;
			TimerImmediate.Interval = 250;
			TimerImmediate.Tick += TimerImmediate_Tick;
			uiPanelManager1.ContainerControl = this;
			uiPanelManager1.DefaultPanelSettings.CaptionVisible = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible");
			uiPanel0.Id = new Guid("bec11709-311f-4c2d-8ac5-473c3c73c574");
			uiPanel0.StaticGroup = true;
			uiPanel1.Id = new Guid("ed7b7c1a-b2b5-4e6b-8498-6305a647ed5e");
			uiPanel1.StaticGroup = true;
			uiPanel3.Id = new Guid("9bfd6522-fb92-4977-b132-8bee2f421580");
			uiPanel3.StaticGroup = true;
			uiPanel5.Id = new Guid("590175b7-1a74-47a8-8c3c-4cba4755a47a");
			uiPanel3.Panels.Add(uiPanel5);
			uiPanel6.Id = new Guid("01868104-c879-4ffa-95a8-f7b2e0bc4ee5");
			uiPanel3.Panels.Add(uiPanel6);
			uiPanel1.Panels.Add(uiPanel3);
			uiPanelButtons.Id = new Guid("23fe9533-61b6-47f5-83fc-e2309553ce2a");
			uiPanel1.Panels.Add(uiPanelButtons);
			uiPanel0.Panels.Add(uiPanel1);
			uiPanel2.Id = new Guid("01eca9e1-ff5b-42dc-ae4d-bfb0544abd62");
			uiPanel0.Panels.Add(uiPanel2);
			uiPanelManager1.Panels.Add(uiPanel0);
			uiPanelManager1.BeginPanelInfo();
			uiPanelManager1.AddDockPanelInfo(new Guid("bec11709-311f-4c2d-8ac5-473c3c73c574"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new Size(546, 423), true);
			uiPanelManager1.AddDockPanelInfo(new Guid("ed7b7c1a-b2b5-4e6b-8498-6305a647ed5e"), new Guid("bec11709-311f-4c2d-8ac5-473c3c73c574"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, 220, true);
			uiPanelManager1.AddDockPanelInfo(new Guid("9bfd6522-fb92-4977-b132-8bee2f421580"), new Guid("ed7b7c1a-b2b5-4e6b-8498-6305a647ed5e"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, 427, true);
			uiPanelManager1.AddDockPanelInfo(new Guid("590175b7-1a74-47a8-8c3c-4cba4755a47a"), new Guid("9bfd6522-fb92-4977-b132-8bee2f421580"), 102, true);
			uiPanelManager1.AddDockPanelInfo(new Guid("01868104-c879-4ffa-95a8-f7b2e0bc4ee5"), new Guid("9bfd6522-fb92-4977-b132-8bee2f421580"), 114, true);
			uiPanelManager1.AddDockPanelInfo(new Guid("23fe9533-61b6-47f5-83fc-e2309553ce2a"), new Guid("ed7b7c1a-b2b5-4e6b-8498-6305a647ed5e"), 115, true);
			uiPanelManager1.AddDockPanelInfo(new Guid("01eca9e1-ff5b-42dc-ae4d-bfb0544abd62"), new Guid("bec11709-311f-4c2d-8ac5-473c3c73c574"), 199, true);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("bec11709-311f-4c2d-8ac5-473c3c73c574"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("ed7b7c1a-b2b5-4e6b-8498-6305a647ed5e"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("9bfd6522-fb92-4977-b132-8bee2f421580"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("23fe9533-61b6-47f5-83fc-e2309553ce2a"), new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("01eca9e1-ff5b-42dc-ae4d-bfb0544abd62"), new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("590175b7-1a74-47a8-8c3c-4cba4755a47a"), new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.AddFloatingPanelInfo(new Guid("01868104-c879-4ffa-95a8-f7b2e0bc4ee5"), new Point(-1, -1), new Size(-1, -1), false);
			uiPanelManager1.EndPanelInfo();
			resources.ApplyResources(uiPanel0, "uiPanel0");
			uiPanel0.Name = "uiPanel0";
			uiPanel1.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles;
			resources.ApplyResources(uiPanel1, "uiPanel1");
			uiPanel1.Name = "uiPanel1";
			resources.ApplyResources(uiPanel3, "uiPanel3");
			uiPanel3.Name = "uiPanel3";
			uiPanel5.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			uiPanel5.InnerContainer = PanelOptions;
			resources.ApplyResources(uiPanel5, "uiPanel5");
			uiPanel5.Name = "uiPanel5";
			PanelOptions.Controls.Add(tableLayoutPanel1);
			resources.ApplyResources(PanelOptions, "PanelOptions");
			PanelOptions.Name = "PanelOptions";
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(chkExcludeGlobal, 0, 0);
			tableLayoutPanel1.Controls.Add(chkExcludeLocal, 0, 2);
			tableLayoutPanel1.Controls.Add(txtBounceCount, 1, 1);
			tableLayoutPanel1.Controls.Add(lblBounces, 2, 1);
			tableLayoutPanel1.Controls.Add(chkExcludeBounce, 0, 1);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(txtBounceCount, "txtBounceCount");
			txtBounceCount.Maximum = 10;
			txtBounceCount.Minimum = 1;
			txtBounceCount.Name = "txtBounceCount";
			txtBounceCount.Value = 1;
			txtBounceCount.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
			resources.ApplyResources(lblBounces, "lblBounces");
			lblBounces.BackColor = Color.Transparent;
			lblBounces.Name = "lblBounces";
			resources.ApplyResources(chkExcludeBounce, "chkExcludeBounce");
			chkExcludeBounce.BackColor = Color.Transparent;
			chkExcludeBounce.Checked = true;
			chkExcludeBounce.CheckState = CheckState.Checked;
			chkExcludeBounce.Name = "chkExcludeBounce";
			chkExcludeBounce.VisualStyle = Janus.Windows.UI.VisualStyle.VS2010;
			chkExcludeBounce.CheckedChanged += chkExcludeBounce_CheckedChanged;
			uiPanel6.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			resources.ApplyResources(uiPanel6, "uiPanel6");
			uiPanel6.InnerContainer = PanelProgress;
			uiPanel6.Name = "uiPanel6";
			PanelProgress.Controls.Add(tableLayoutPanel2);
			resources.ApplyResources(PanelProgress, "PanelProgress");
			PanelProgress.Name = "PanelProgress";
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(lblCurrent, 0, 0);
			tableLayoutPanel2.Controls.Add(PBTotal, 0, 3);
			tableLayoutPanel2.Controls.Add(PBCurrent, 0, 1);
			tableLayoutPanel2.Controls.Add(lblTotal, 0, 2);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			uiPanelButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			uiPanelButtons.InnerContainer = PanelButtons;
			resources.ApplyResources(uiPanelButtons, "uiPanelButtons");
			uiPanelButtons.Name = "uiPanelButtons";
			PanelButtons.Controls.Add(cmdStop);
			PanelButtons.Controls.Add(cmdHelp);
			PanelButtons.Controls.Add(cmdClose);
			PanelButtons.Controls.Add(cmdStart);
			resources.ApplyResources(PanelButtons, "PanelButtons");
			PanelButtons.Name = "PanelButtons";
			uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			uiPanel2.InnerContainer = PanelGrid;
			resources.ApplyResources(uiPanel2, "uiPanel2");
			uiPanel2.Name = "uiPanel2";
			PanelGrid.Controls.Add(lvStatus);
			resources.ApplyResources(PanelGrid, "PanelGrid");
			PanelGrid.Name = "PanelGrid";
			timerETA.Interval = 1000;
			timerETA.Tick += timerETA_Tick;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(uiPanel0);
			Controls.Add(UiStatusBar1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSendMail";
			ShowInTaskbar = false;
			Activated += frmSendMail_Activated;
			Load += frmSendMail_Load;
			KeyDown += frmSendMail_KeyDown;
			((ISupportInitialize)uiPanelManager1).EndInit();
			((ISupportInitialize)uiPanel0).EndInit();
			uiPanel0.ResumeLayout(false);
			((ISupportInitialize)uiPanel1).EndInit();
			uiPanel1.ResumeLayout(false);
			((ISupportInitialize)uiPanel3).EndInit();
			uiPanel3.ResumeLayout(false);
			((ISupportInitialize)uiPanel5).EndInit();
			uiPanel5.ResumeLayout(false);
			PanelOptions.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)uiPanel6).EndInit();
			uiPanel6.ResumeLayout(false);
			PanelProgress.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((ISupportInitialize)uiPanelButtons).EndInit();
			uiPanelButtons.ResumeLayout(false);
			PanelButtons.ResumeLayout(false);
			((ISupportInitialize)uiPanel2).EndInit();
			uiPanel2.ResumeLayout(false);
			PanelGrid.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Restores the exclusion choices saved by cmdClose_Click, with 1 as the default when a
		/// setting is missing.
		/// </summary>
		public frmSendMail()
		{
			InitializeComponent();
			DoubleBuffered = true;
			lvStatus.ShowItemToolTips = true;
			SendImmediate = false;
			m_Activated = false;
			m_Outbox = new clsOutbox();
			m_LastMailingID = 0;
			chkExcludeGlobal.Checked = Program.GetMySetting("SendMailExcludeGlobal", 1).SafeBool();
			chkExcludeLocal.Checked = Program.GetMySetting("SendMailExcludeLocal", 1).SafeBool();
			chkExcludeBounce.Checked = Program.GetMySetting("SendMailExcludeBounce", 1).SafeBool();
			try
			{
				// Any exception while setting the bounce count is ignored, and the designer value
				// of 1 stays.
				txtBounceCount.Value = Program.GetMySetting("SendMailExcludeBounceCount", 1).SafeInt(1);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resets the run flags and creates the log and exclusion helpers that FindExclude and
		/// AddLogLine use for the rest of the form's life.
		/// </summary>
		private void frmSendMail_Load(object sender, EventArgs e)
		{
			ShowStatus(Properties.Resources.SENDS1);
			m_Cancel = false;
			m_Running = false;
			m_MaxListEntries = 100;
			// The status list must hold a whole BCC batch plus two rows, so it grows with optBCC.
			if (m_MaxListEntries - 2 < Program.Project.optBCC)
			{
				// For example, optBCC 150 gives 152 rows, while optBCC 50 keeps the default of
				// 100.
				m_MaxListEntries = Program.Project.optBCC + 2;
			}
			cmdStop.Enabled = false;
			Text = Program.DialogTitle + Properties.Resources.SENDS2;
			m_LogDB = new clsLogDB();
			m_Exclude = new clsExclude();
			// The Trace and ETA panels stay hidden until Ctrl+T turns tracing on or timerETA_Tick
			// has an estimate.
			UiStatusBar1.Panels["Trace"].Visible = false;
			UiStatusBar1.Panels["ETL"].Visible = false;
			UiStatusBar1.Panels["CodePage"].Text = " " + Program.Project.optCodepage;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			uiPanel6.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			uiPanelButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
		}

		private void frmSendMail_Activated(object sender, EventArgs e)
		{
			// The timed-send setup runs only on the first activation; TimerImmediate starts the
			// send after 250 ms, once the form is shown.
			if (!m_Activated)
			{
				m_Activated = true;
				if (SendImmediate)
				{
					SendImmediate = false;
					SendImmediate = true;
					// For a timed send, the timer's own exclusion settings replace the saved ones
					// for this run.
					chkExcludeGlobal.Checked = Program.SendTimer.bExclude;
					chkExcludeLocal.Checked = Program.SendTimer.bProtocoll;
					chkExcludeBounce.Checked = Program.SendTimer.bBounce;
					try
					{
						txtBounceCount.Value = Program.SendTimer.BounceCount;
					}
					catch (Exception)
					{
					}
					TimerImmediate.Enabled = true;
				}
			}
		}

		/// <summary>
		/// The one-shot timer is disabled before the await, so it cannot fire again while the run
		/// starts.
		/// </summary>
		private async void TimerImmediate_Tick(object sender, EventArgs e)
		{
			TimerImmediate.Enabled = false;
			await StartQueued();
		}

		/// <summary>
		/// Saves the exclusion settings and closes only when no run is active; during a run the
		/// click does nothing.
		/// </summary>
		private void cmdClose_Click(object sender, EventArgs e)
		{
			if (!m_Running)
			{
				Program.SaveMySetting("SendMailExcludeGlobal", chkExcludeGlobal.Checked);
				Program.SaveMySetting("SendMailExcludeLocal", chkExcludeLocal.Checked);
				Program.SaveMySetting("SendMailExcludeBounce", chkExcludeBounce.Checked);
				Program.SaveMySetting("SendMailExcludeBounceCount", txtBounceCount.Value);
				Close();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing is refused while a run is active; the Close button is disabled then as well.
			if (m_Running)
			{
				e.Cancel = true;
			}
			NativeMethods.AllowSleep();
			base.OnClosing(e);
		}

		/// <summary>
		/// Marshals to the UI thread, so both worker tasks can call it. An empty string shows the
		/// ready text, and every text gets a leading space to match the other panels.
		/// </summary>
		public void ShowStatus(string Status)
		{
			if (Status == "")
			{
				Status = Properties.Resources.C_Ready;
			}
			Status = " " + Status;
			SynchronizedInvoke.Invoke(this, new Action(delegate
			{
				UiStatusBar1.Panels["Status"].Text = Status;
				UiStatusBar1.Panels["Status"].ToolTipText = Status;
				UiStatusBar1.Update();
			}));
		}

		/// <summary>
		/// Only called on the UI thread, from timerETA_Tick and from EndMailing. An empty string
		/// hides the panel.
		/// </summary>
		public void ShowETL(string ETL)
		{
			if (ETL == "")
			{
				UiStatusBar1.Panels["ETL"].Visible = false;
				return;
			}
			UiStatusBar1.Panels["ETL"].Visible = true;
			UiStatusBar1.Panels["ETL"].Text = " ETA: " + ETL;
		}

		/// <summary>
		/// Remaining time is the average time per mail times the mails left; for example 120 s for
		/// 40 of 200 mails gives 3 s × 160 = 480 s.
		/// </summary>
		private void timerETA_Tick(object sender, EventArgs e)
		{
			if (count != 0 && RecCount != 0)
			{
				// The check above keeps this from dividing by zero before the first mail and from
				// estimating before RecCount is known; a negative result is shown as zero.
				double seconds = Strings.SecondsDiff(m_StartTime, DateTime.Now) / (double)count * (double)(RecCount - count);
				if (seconds < 0.0)
				{
					seconds = 0.0;
				}
				ShowETL(Strings.FormatSekunden2hms(seconds));
			}
		}

		/// <summary>
		/// Blocks the caller while pumping messages until Timer1 has counted Sekunden ticks or
		/// cancel is set.
		/// </summary>
		private void Pause(int Sekunden)
		{
			m_TimerCount = Sekunden;
			if (m_DisplayTimer)
			{
				ShowStatus(string.Format(Properties.Resources.SENDS3, m_TimerCount));
			}
			Timer1.Interval = 1000;
			Timer1.Enabled = true;
			while (!m_Cancel && m_TimerCount > 0)
			{
				// Pause runs on the UI thread, so Timer1 ticks and a click on Stop that sets
				// m_Cancel are only handled through this message pumping.
				BulkMailerHelpers.DoEvents();
				HelperFunctions.Sleep(1);
			}
			Timer1.Enabled = false;
		}

		/// <summary>
		/// Each tick takes off one second; the wait loop in Pause ends when the count reaches zero.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			m_TimerCount--;
			if (m_DisplayTimer)
			{
				ShowStatus(string.Format(Properties.Resources.SENDS3, m_TimerCount));
			}
		}

		/// <summary>
		/// Opens the per-mailing log database only when the mailing changes; if the stored file is
		/// missing, creates a new one under a fresh unique name and saves that name in Projekte.
		/// </summary>
		private void OpenLogDB(int MailingID)
		{
			if (MailingID != m_LastMailingID)
			{
				string logDBPath = "";
				try
				{
					// The numeric ID is put directly into the SQL text; an empty or null result
					// becomes an empty string.
					logDBPath = Program.MailingsDB.ExecuteScalar("select LogDBPath from Projekte WHERE ID=" + MailingID.ToString()).SafeString();
				}
				catch (Exception ex)
				{
					throw new Exception(ex.Message + " (OpenLogDB)");
				}
				// Only the file name from the stored path is used; the file is always looked up in
				// the profile's LogFiles folder.
				logDBPath = Program.Project.ProfileDir + "LogFiles\\" + Strings.GetFilename(logDBPath);
				// A stored name whose file no longer exists is treated like no stored name, so a
				// new log database is created.
				if (!HelperFunctions.FileExists(logDBPath))
				{
					logDBPath = "";
				}
				if (logDBPath == "")
				{
					// Draws new GUID file names until one does not exist yet.
					do
					{
						logDBPath = Strings.BackSlash(Program.Project.ProfileDir, true) + "LogFiles\\" + Guid.NewGuid().ToString() + ".mdb";
					}
					while (HelperFunctions.FileExists(logDBPath));
					if (m_LogDB.Create(logDBPath))
					{
						try
						{
							Program.MailingsDB.ExecuteUpdateSQL("update Projekte set LogDBPath=" + Strings.ConvertNullSQL(Strings.GetFilename(logDBPath)) + " WHERE ID=" + MailingID.ToString());
						}
						catch (Exception ex)
						{
							throw new Exception(ex.Message + " (Updating LogDB-Path)");
						}
					}
					else
					{
						throw new Exception(Properties.Resources.SENDS4);
					}
				}
				// Both paths end here: an existing file or the one just created. m_LastMailingID
				// changes only after a successful open, so after an exception the next call tries
				// again.
				m_LogDB.Open(logDBPath);
				m_LastMailingID = MailingID;
			}
		}

		/// <summary>
		/// Checked in order global, bounce, then local log; MailingID 0 means no mailing, so
		/// nothing is excluded.
		/// </summary>
		private ExcludeResults FindExclude(string strEmail, int MailingID)
		{
			if (MailingID == 0)
			{
				return ExcludeResults.exclNotExcluded;
			}
			// The global list check takes only the address; the mailing ID does not matter for it.
			if (chkExcludeGlobal.Checked && m_Exclude.FindExclude(strEmail))
			{
				return ExcludeResults.exclGlobal;
			}
			// The bounce check is also given the bounce count from the form.
			if (chkExcludeBounce.Checked && m_Exclude.FindBounce(strEmail, txtBounceCount.Value))
			{
				return ExcludeResults.exclBounce;
			}
			if (chkExcludeLocal.Checked)
			{
				try
				{
					OpenLogDB(MailingID);
				}
				catch (Exception ex)
				{
					// The producer thread and SendEmail both reach this, so the error box is
					// marshalled to the UI thread.
					SynchronizedInvoke.Invoke(this, new Action(delegate
					{
						Program.ErrMsgBox(ex.Message);
					}));
					// When the log database cannot be opened, the address counts as not excluded,
					// so the mail is still sent.
					return ExcludeResults.exclNotExcluded;
				}
				if (m_LogDB.FindExclude(strEmail))
				{
					return ExcludeResults.exclLocal;
				}
			}
			return ExcludeResults.exclNotExcluded;
		}

		private bool AddLogLine(int MailingID, string Email, string Status, bool StatusOK)
		{
			// Mails without a mailing are not logged and count as logged successfully.
			if (MailingID == 0)
			{
				return true;
			}
			try
			{
				OpenLogDB(MailingID);
				m_LogDB.AddLogLine(Email, Status, StatusOK);
				return true;
			}
			catch (Exception ex)
			{
				// Failures are shown to the user and returned as false rather than thrown.
				SynchronizedInvoke.Invoke(this, new Action(delegate
				{
					Program.ErrMsgBox(ex.Message);
				}));
				return false;
			}
		}

		/// <summary>
		/// Drops any live connection, then makes a new producer and transport on every call, so a
		/// reconnect starts from fresh state. A failed connect throws, with the transport's error
		/// text when it has one.
		/// </summary>
		private void InitMailer()
		{
			ResetAllMailers();
			ShowStatus(Properties.Resources.SENDS23);
			m_Producer = new MimeMessageProducer();
			if (Program.Project.IsGraphAPI)
			{
				// The Graph transport uses the access token that cmdStart_Click stored in the
				// project.
				m_SMTP = new GraphMailer(Program.Project.OAuth2AccessToken);
			}
			else
			{
				m_SMTP = new SMTP();
				(m_SMTP as SMTP).Encryption = Program.Project.optSmtpEncryption;
			}
			m_SMTP.Progress += SMTP_Progress;
			m_SMTP.Timeout = Program.Project.optSmtpTimeout;
			if (m_traceFlag)
			{
				// Tracing takes effect only at connect time, so turning it on affects the next
				// connect.
				m_SMTP.TraceFilename = Program.Project.DataDir + "Trace.log";
			}
			else
			{
				m_SMTP.TraceFilename = "";
			}
			if (!m_SMTP.Connect(Program.Project.optSMTPServer, Convert.ToInt32(Program.Project.optSMTPPort), Program.Project.optSMTPAuth, Program.Project.optSMTPUser, Program.Project.optSMTPPW, Program.Project.optFQDN))
			{
				if (m_SMTP.LastErrorText.SafeString() != "")
				{
					throw new Exception(Properties.Resources.MailerInitError + ": " + m_SMTP.LastErrorText);
				}
				throw new Exception(Properties.Resources.MailerInitError + ".");
			}
		}

		/// <summary>
		/// Cancel and Reset each have their own try, so an error in one does not skip the other.
		/// </summary>
		private void KillMailer()
		{
			ShowStatus(Properties.Resources.MailerDisconnect);
			try
			{
				m_SMTP.Cancel();
			}
			catch (Exception)
			{
			}
			try
			{
				m_SMTP.Reset();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Does nothing when there is no transport or it is not connected; otherwise it works like
		/// KillMailer.
		/// </summary>
		private void ResetAllMailers()
		{
			if (m_SMTP != null && m_SMTP.Connected)
			{
				try
				{
					m_SMTP.Cancel();
				}
				catch (Exception)
				{
				}
				try
				{
					m_SMTP.Reset();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// With the Graph API, a token and the sender address from it are needed, and the PIN must
		/// validate for that address before the run starts. Each failure shows a message and leaves
		/// the form idle.
		/// </summary>
		private async void cmdStart_Click(object sender, EventArgs e)
		{
			if (Program.Project.IsGraphAPI)
			{
				string strSenderEmail = "";
				try
				{
					AuthenticationResult authenticationResult = await OAuth2Helper.AcquireOAuth2TokenAsync(Program.Project.ProfileDir, null);
					if (authenticationResult != null)
					{
						string accessToken = authenticationResult.AccessToken;
						Program.Project.OAuth2AccessToken = accessToken;
						strSenderEmail = await OAuth2Helper.GetEmailAddressAsync(accessToken);
					}
					else
					{
						Program.Project.OAuth2AccessToken = "";
					}
				}
				catch (Exception ex)
				{
					// The token is cleared on any error, so InitMailer cannot pick up an earlier
					// token.
					Program.Project.OAuth2AccessToken = "";
					Program.ErrMsgBox(ex.Message);
					return;
				}
				if (string.IsNullOrEmpty(Program.Project.OAuth2AccessToken))
				{
					Program.ErrMsgBox("OAuth2 token not available.");
				}
				else if (string.IsNullOrEmpty(strSenderEmail))
				{
					Program.ErrMsgBox("Cannot determine sender email address from OAuth2 token.");
				}
				else if (new clsPinValidate().ValidatePin(strSenderEmail, Program.Project.optPIN, this))
				{
					// Reached only when the token, the sender address and the PIN check all
					// succeeded.
					await StartQueued();
				}
			}
			else
			{
				await StartQueued();
			}
		}

		private void cmdStop_Click(object sender, EventArgs e)
		{
			StopQueued();
		}

		/// <summary>
		/// Runs on a worker thread: reads the selected outbox rows, builds each message and feeds
		/// the bounded queue; every UI access goes through SynchronizedInvoke.
		/// </summary>
		private void StartProducerTask()
		{
			Thread.CurrentThread.CurrentUICulture = Program.CurrentUICulture;
			DataRow dataRow = null;
			// Reads rows from the main form's outbox grid, limited to the selected records.
			clsGridRowEnumerator enumerator = new clsGridRowEnumerator();
			try
			{
				enumerator.InitRead(Program.fMainForm.ucOutbox1.grdOutbox, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
				RecCount = enumerator.RecordCount;
				// An empty selection is reported and the producer returns; its continuation then
				// quits the queue so the consumer finishes at once.
				if (RecCount == 0)
				{
					throw new Exception("No data.");
				}
			}
			catch (Exception ex)
			{
				SynchronizedInvoke.Invoke(this, new Action(delegate
				{
					Program.ErrMsgBox(ex.Message);
				}));
				return;
			}
			SynchronizedInvoke.Invoke(this, new Action(delegate
			{
				PBTotal.Minimum = 0;
				PBTotal.Maximum = RecCount;
				PBTotal.Value = 0;
			}));
			while (!enumerator.EOF && !m_Cancel)
			{
				// Every row gets a QueuedEmail with its ID, even when it is not sent, so the
				// consumer can update that row.
				dataRow = enumerator.Read();
				QueuedEmail item = new QueuedEmail
				{
					ErrorDescription = "",
					ID = dataRow["ID"].SafeInt()
				};
				string strEmail = dataRow["Email"].SafeString();
				// Rows with an empty address are skipped without being queued, so the consumer's
				// count can end below RecCount.
				if (strEmail != "")
				{
					string strTo = strEmail.Trim();
					string strName = dataRow["Name"].SafeString().Trim();
					string strSubject = dataRow["Betreff"].SafeString();
					int msgType = dataRow["MessageType"].SafeInt();
					item.BCC = dataRow["BCC"].SafeString();
					item.Mailing = dataRow["Mailing"].SafeString();
					item.MailingID = dataRow["MailingID"].SafeInt();
					item.ToAddress = strTo;
					// GetBody reports failure through LastError instead of throwing, so LastError
					// is checked after each call.
					string strBody = m_Outbox.GetBody(KS.Common.ObjectExtensions.SafeString(dataRow["BodyFilePath"]));
					if (m_Outbox.LastError != 0)
					{
						item.HasErrors = true;
						item.ImageIndex = 1;
						item.ErrorDescription = m_Outbox.LastErrorDescription;
						item.LogStatus = "Outbox Error: " + m_Outbox.LastErrorDescription;
						item.SendFlag = false;
					}
					else
					{
						string strPlainText = "";
						if (dataRow["PlaintextFilePath"].SafeString() != "")
						{
							strPlainText = m_Outbox.GetBody(KS.Common.ObjectExtensions.SafeString(dataRow["PlaintextFilePath"]));
							if (m_Outbox.LastError != 0)
							{
								item.HasErrors = true;
								item.ImageIndex = 2;
								item.ErrorDescription = m_Outbox.LastErrorDescription;
								item.LogStatus = "Outbox Error: " + m_Outbox.LastErrorDescription;
								item.SendFlag = false;
								// continue skips Enqueue, so this mail never reaches the consumer,
								// is not logged, and stays unsent in the outbox.
								continue;
							}
						}
						// BCC rows are not checked here; SendEmail checks each BCC recipient
						// separately.
						if (item.BCC == "")
						{
							// The outcome decides SendFlag and the list text. A local exclusion
							// gets an empty LogStatus, so the consumer writes no log line for it.
							switch (FindExclude(strTo, item.MailingID))
							{
							case ExcludeResults.exclGlobal:
								item.ImageIndex = 3;
								item.Excluded = true;
								item.ErrorDescription = Properties.Resources.SENDS7;
								item.LogStatus = "Excluded";
								item.SendFlag = false;
								break;
							case ExcludeResults.exclBounce:
								item.ImageIndex = 3;
								item.Excluded = true;
								item.ErrorDescription = Properties.Resources.SENDS7Bounce;
								item.LogStatus = "Excluded Bounce";
								item.SendFlag = false;
								break;
							case ExcludeResults.exclLocal:
								item.ImageIndex = 3;
								item.Excluded = true;
								item.ErrorDescription = Properties.Resources.SENDS8;
								item.LogStatus = "";
								item.SendFlag = false;
								break;
							case ExcludeResults.exclNotExcluded:
								item.SendFlag = true;
								break;
							}
						}
						else
						{
							item.SendFlag = true;
							item.LogStatus = "";
						}
						if (item.SendFlag)
						{
							List<string> list = new List<string>();
							// Only rows flagged as having attachments query the Attachments table.
							if (dataRow["HasAttachments"].SafeBool())
							{
								if (Program.License == Program.enuLicense.Full || Program.License == Program.enuLicense.UpgradeDemo)
								{
									OleDbDataReader oleDbDataReader = null;
									// finally disposes the reader before the lock is released, so
									// the consumer's UPDATE cannot use the connection while the
									// reader is open.
									Monitor.Enter(m_OutboxDBLock);
									try
									{
										// Attachments are matched to the mail by its outbox ID.
										oleDbDataReader = Program.ExecuteSQLDataReader(Program.OutboxDB.DBConn, "select * from Attachments WHERE MailID=" + dataRow["ID"]?.ToString());
										while (oleDbDataReader.Read())
										{
											string strAttachment = oleDbDataReader["Filename"].SafeString();
											if (strAttachment.Length > 0)
											{
												// One missing attachment file blocks the whole mail;
												// break leaves the reader loop but the mail is still
												// queued with SendFlag false.
												if (!HelperFunctions.FileExists(strAttachment))
												{
													item.ImageIndex = 3;
													item.ErrorDescription = Properties.Resources.SENDS10;
													item.LogStatus = "";
													item.SendFlag = false;
													break;
												}
												list.Add(strAttachment);
											}
										}
										oleDbDataReader.Close();
									}
									catch (Exception ex)
									{
										item.ImageIndex = 3;
										item.SendFlag = false;
										item.ErrorDescription = ex.Message;
										item.LogStatus = "";
										// As with plain text errors above, continue skips Enqueue
										// for this row.
										continue;
									}
									finally
									{
										oleDbDataReader?.Dispose();
										Monitor.Exit(m_OutboxDBLock);
									}
								}
								else
								{
									// Without a Full or UpgradeDemo license, mails that have
									// attachments are not sent at all.
									item.HasErrors = false;
									item.ImageIndex = 3;
									item.ErrorDescription = Properties.Resources.SENDS9;
									item.LogStatus = "";
									item.SendFlag = false;
								}
								item.Attachments = list.ToArray();
							}
							// Attachments are only attached with a qualifying license and at least
							// one file found.
							bool bWithAttachment = (Program.License == Program.enuLicense.Full || Program.License == Program.enuLicense.UpgradeDemo) && list.Count > 0;
							// Graph needs a JSON payload, SMTP a MIME message; the transport
							// chosen in InitMailer must match.
							if (Program.Project.IsGraphAPI)
							{
								item.Message = m_Producer.ComposeEmailGraphJson(strName, strTo, strSubject, strBody, strPlainText, list, msgType, bWithAttachment);
							}
							else
							{
								item.Message = m_Producer.ComposeEmail(strName, strTo, strSubject, strBody, strPlainText, list, msgType, bWithAttachment);
							}
						}
						// Enqueue waits while three items are waiting. Excluded and blocked mails
						// are queued too, so the consumer can show them, log them and mark their
						// rows.
						m_Queue.Enqueue(item);
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the queue is drained normally, and false when cancelled or when an
		/// outbox update fails; the continuation in StartQueued passes this to EndMailing.
		/// </summary>
		private async Task<bool> StartConsumerTask()
		{
			Thread.CurrentThread.CurrentUICulture = Program.CurrentUICulture;
			QueuedEmail QE = null;
			// Session pause is never shorter than 1 second, even when optDelay is 0 or negative.
			int iPause = Math.Max(1, Program.Project.optDelay);
			count = 0;
			// Dequeue returns false once the producer has called Quit and the queue is drained,
			// which ends the loop normally.
			while (!m_Cancel && m_Queue.Dequeue(out QE))
			{
				// count is shared with timerETA_Tick to estimate the remaining time.
				count++;
				bool bOK = false;
				ShowStatus(string.Format(Properties.Resources.SENDS6, count.ToString("n0"), RecCount.ToString("n0")));
				ListViewItem LI = null;
				// A row is added for every queued item, excluded ones included, showing the
				// producer's image and description until the send result replaces them.
				SynchronizedInvoke.Invoke(this, new Action(delegate
				{
					LI = new ListViewItem(QE.ToAddress);
					LI.ImageIndex = QE.ImageIndex;
					LI.SubItems.Add(QE.ErrorDescription);
					if (!string.IsNullOrEmpty(QE.ErrorDescription))
					{
						LI.ToolTipText = QE.ErrorDescription;
					}
					else
					{
						LI.ToolTipText = QE.ToAddress;
					}
					lvStatus.Items.Add(LI);
					// Keeps the list at most m_MaxListEntries - 1 rows by dropping the oldest.
					if (lvStatus.Items.Count >= m_MaxListEntries)
					{
						lvStatus.Items.RemoveAt(0);
					}
					lvStatus.EnsureVisible(lvStatus.Items.Count - 1);
				}));
				if (QE.SendFlag)
				{
					try
					{
						// SendEmail throws on any failure, so the lines after it run only after a
						// successful send.
						await SendEmail(QE);
						QE.SendFlag = true;
						bOK = true;
					}
					catch (Exception ex)
					{
						QE.SendFlag = false;
						QE.ErrorDescription = ex.Message;
						bOK = false;
					}
					// A failure caused by cancelling is recorded as "Canceled" instead of the
					// transport's error text.
					if (m_Cancel && !bOK)
					{
						QE.ErrorDescription = "Canceled";
						QE.SendFlag = false;
					}
					SynchronizedInvoke.Invoke(this, new Action(delegate
					{
						if (bOK)
						{
							LI.ImageIndex = 1;
							LI.SubItems[1].Text = "OK";
						}
						else
						{
							LI.ImageIndex = 2;
							LI.SubItems[1].Text = QE.ErrorDescription;
						}
						lvStatus.Update();
						// The log status is read from the list item text, so it is "OK" on success
						// and the error text otherwise.
						QE.LogStatus = LI.SubItems[1].Text;
					}));
				}
				// BCC batches log each recipient inside SendEmail, and local exclusions carry an
				// empty LogStatus, so only single-recipient mails with a status are logged here.
				if (QE.BCC == "" && QE.LogStatus != "")
				{
					try
					{
						AddLogLine(QE.MailingID, QE.ToAddress, QE.LogStatus, QE.SendFlag);
					}
					catch (Exception ex)
					{
						SynchronizedInvoke.Invoke(this, new Action(delegate
						{
							Program.ErrMsgBox(ex.Message);
						}));
					}
				}
				string cmdText = "UPDATE Mails SET ";
				// A failed, non-excluded mail stays in the outbox with its send count raised and
				// the error kept; sent and excluded mails are marked sent so DeleteFromOutbox
				// removes them afterwards.
				cmdText = ((!bOK && !QE.Excluded) ? (cmdText + "LastSent=Now, Sendcount=Sendcount+1, LastError=?") : (cmdText + "sent=True"));
				// For example, a failed mail with ID 17 gives "UPDATE Mails SET LastSent=Now,
				// Sendcount=Sendcount+1, LastError=? WHERE ID=17".
				cmdText += " WHERE ID=" + QE.ID.SafeString();
				using (OleDbCommand oleDbCommand = new OleDbCommand())
				{
					oleDbCommand.Connection = Program.OutboxDB.DBConn;
					oleDbCommand.CommandText = cmdText;
					if (!bOK && !QE.Excluded)
					{
						// LastError is cut to 255 characters and written as DBNull when empty so
						// the parameter fits the column.
						string lastError = Strings.StrLeft(QE.ErrorDescription.SafeString(), 255);
						oleDbCommand.Parameters.AddWithValue("@LastError", string.IsNullOrEmpty(lastError) ? DBNull.Value : (object)lastError);
					}
					try
					{
						// Uses the same lock as the producer's attachment reads on the shared
						// connection.
						lock (m_OutboxDBLock)
						{
							oleDbCommand.ExecuteNonQuery();
						}
					}
					catch (Exception ex)
					{
						// A failed outbox update stops the whole run, since the next start would
						// otherwise resend or lose track of this mail.
						SynchronizedInvoke.Invoke(this, new Action(delegate
						{
							Program.ErrMsgBox(ex.Message + "\r\n\r\n" + cmdText);
						}));
						QE.ErrorDescription = ex.Message;
						m_Cancel = true;
						return false;
					}
				}
				// The progress bar counts queued items handled, so rows with an empty address
				// never move it.
				SynchronizedInvoke.Invoke(this, new Action(delegate
				{
					PBTotal.Value = count;
					lblTotal.Text = string.Format(Properties.Resources.SENDS11, count.ToString("n0"), RecCount.ToString("n0"));
				}));
				// Reconnect after a failed send that was not an exclusion, or whenever the
				// transport has dropped; a send failure leaves SendFlag false, so this first
				// clause holds only if SendFlag is set again elsewhere, and in practice the
				// connection check drives it.
				bool reconnect = !bOK && !QE.Excluded && QE.SendFlag || !m_SMTP.Connected;
				if (!reconnect && Program.Project.optSessionBreak && Program.Project.optPause > 0)
				{
					// With session breaks on, reconnect after every optPause mails; for example
					// optPause 50 forces a disconnect and pause after mails 50, 100, 150 and so
					// on.
					reconnect = count % Program.Project.optPause == 0;
				}
				// Loops until the mailer is connected again, pausing before each attempt, and
				// leaves the whole consumer with false as soon as cancel is seen.
				do
				{
					if (m_Cancel)
					{
						return false;
					}
					if (!reconnect)
					{
						break;
					}
					// The order is disconnect, pause, then reconnect, so the pause always happens
					// with no open connection.
					m_SMTP.Disconnect();
					if (m_Cancel)
					{
						return false;
					}
					m_DisplayTimer = true;
					// Pause spins DoEvents on the UI thread while Timer1 counts down, so it is
					// marshalled there; a successful mail waits the configured delay, a failure
					// waits 3 seconds.
					SynchronizedInvoke.Invoke(this, new Action(delegate
					{
						if (bOK)
						{
							Pause(iPause);
						}
						else
						{
							Pause(3);
						}
					}));
					if (m_Cancel)
					{
						return false;
					}
					try
					{
						// A failed reconnect only shows its message; the loop condition then
						// repeats the same pause and tries again until the transport connects or
						// cancel is set.
						InitMailer();
					}
					catch (Exception ex)
					{
						ShowStatus(ex.Message);
					}
				}
				while (!IsMailerOK);
			}
			return true;
		}

		/// <summary>
		/// Runs the cleanup on the UI thread; sent mails are removed from the outbox whether the
		/// run finished, failed or was cancelled.
		/// </summary>
		private void EndMailing(bool ok)
		{
			SynchronizedInvoke.Invoke(this, new Action(delegate
			{
				timerETA.Enabled = false;
				if (ok)
				{
					ShowStatus(Properties.Resources.SENDS12);
					// Only a run that finished normally disconnects cleanly here.
					m_SMTP.Disconnect();
				}
				ShowStatus(Properties.Resources.SENDS13);
				cmdStop.Enabled = false;
				// A cancel or failure aborts the transport instead of a clean disconnect.
				if (m_Cancel || !ok)
				{
					KillMailer();
				}
				// Runs on every exit path, so mails marked sent before a cancel or failure also
				// leave the outbox.
				DeleteFromOutbox();
				m_Producer.ClearCache();
				PBTotal.Value = 0;
				PBCurrent.Value = 0;
				ShowStatus("");
				ShowETL("");
				m_LogDB.Close();
				m_Running = false;
				// After a completed run Start stays disabled and only Close is available; after a
				// cancel the form is ready to start again.
				if (!m_Cancel)
				{
					cmdStart.Enabled = false;
					cmdClose.Enabled = true;
					ShowStatus("");
					Program.InfoMsgBox(Properties.Resources.SENDS14);
				}
				else
				{
					cmdStart.Enabled = true;
					cmdClose.Enabled = true;
					chkExcludeGlobal.Enabled = true;
					chkExcludeLocal.Enabled = true;
					chkExcludeBounce.Enabled = true;
					txtBounceCount.Enabled = chkExcludeBounce.Checked;
					lblBounces.Enabled = chkExcludeBounce.Checked;
					lblTotal.Text = Properties.Resources.SENDS15;
					ShowStatus(Properties.Resources.SENDS1);
				}
				m_Running = false;
				// m_Cancel is cleared last, so the next StartQueued does not find a stale cancel.
				m_Cancel = false;
				NativeMethods.AllowSleep();
			}));
		}

		/// <summary>
		/// Guarded by m_Running so a second start, for example from the timer and a click, returns
		/// at once.
		/// </summary>
		public async Task StartQueued()
		{
			if (m_Running)
			{
				return;
			}
			// Prevents system sleep for the run; EndMailing allows it again.
			NativeMethods.PreventSleep();
			m_Running = true;
			m_Cancel = false;
			cmdStart.Enabled = false;
			cmdStop.Enabled = true;
			cmdClose.Enabled = false;
			chkExcludeGlobal.Enabled = false;
			chkExcludeLocal.Enabled = false;
			chkExcludeBounce.Enabled = false;
			txtBounceCount.Enabled = false;
			lblBounces.Enabled = false;
			ShowStatus(Properties.Resources.SENDS5);
			lvStatus.Items.Clear();
			// Refreshes the outbox grid before the producer reads its selection.
			Program.fMainForm.ucOutbox1.grdOutbox.Requery();
			// Counts the failed connects of a timed send; 20 retries with 30-second pauses wait
			// about ten minutes before giving up.
			int retries = 0;
			while (true)
			{
				// Forces OpenLogDB to open the log database again on the first mail of this run.
				m_LastMailingID = 0;
				try
				{
					InitMailer();
				}
				catch (Exception ex)
				{
					ShowStatus(ex.Message);
				}
				if (!IsMailerOK)
				{
					// Interactive starts give up on the first failed connect; timed sends retry
					// every 30 seconds, up to 20 times.
					if (!SendImmediate || (SendImmediate && retries >= 20))
					{
						cmdStart.Enabled = true;
						cmdStop.Enabled = false;
						cmdClose.Enabled = true;
						m_Running = false;
						SendImmediate = false;
						chkExcludeGlobal.Enabled = true;
						chkExcludeLocal.Enabled = true;
						chkExcludeBounce.Enabled = true;
						txtBounceCount.Enabled = chkExcludeBounce.Checked;
						lblBounces.Enabled = chkExcludeBounce.Checked;
						break;
					}
					retries++;
					m_DisplayTimer = true;
					// The pause pumps messages on the UI thread, so the form stays responsive
					// between connect attempts.
					Pause(30);
					continue;
				}
				// The producer starts from an empty message cache for each run.
				m_Producer.ClearCache();
				m_StartTime = DateTime.Now;
				timerETA.Enabled = true;
				// A small bounded queue keeps the producer only a few messages ahead of the
				// consumer.
				int queueSize = 3;
				m_Queue = new BlockingQueue<QueuedEmail>(queueSize);
				m_Queue.Start();
				m_ProducerTask = Task.Run(delegate
				{
					// The producer's continuation always quits the queue, even after a fault, so
					// the consumer's Dequeue cannot block forever.
					StartProducerTask();
				}).ContinueWith(delegate
				{
					m_Queue?.Quit();
				});
				// The consumer runs its async loop on a pool thread; a fault or cancellation of
				// this task makes t.Status something other than RanToCompletion.
				m_ConsumerTask = Task.Run(async delegate
				{
					return await StartConsumerTask();
				}).ContinueWith(delegate(Task<bool> t)
				{
					// A consumer that did not finish normally counts as a failed run, so
					// EndMailing always runs.
					EndMailing(t.Status == TaskStatus.RanToCompletion && t.Result);
				});
				// Returns once both tasks are started, so callers that await this method continue
				// before the mails are sent.
				break;
			}
		}

		/// <summary>
		/// Only sets flags and aborts the transport; the running tasks notice m_Cancel and end
		/// through EndMailing.
		/// </summary>
		public void StopQueued()
		{
			try
			{
				m_Cancel = true;
				SendImmediate = false;
				if (m_TokenSource != null)
				{
					m_TokenSource.Cancel();
				}
				if (m_SMTP != null)
				{
					try
					{
						// Cancel and Disconnect interrupt a send that is in progress, so the
						// consumer sees the failure and then m_Cancel.
						m_SMTP.Cancel();
						m_SMTP.Disconnect();
					}
					catch (Exception)
					{
					}
				}
				// Quitting the queue wakes a consumer or producer blocked on it.
				m_Queue?.Quit();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds the envelope in order: reset if needed, sender, the recipient or the BCC list,
		/// then the optional copy address, and then sends the message. Each rejected step resets
		/// the transport and throws with the transport's error text, which the consumer records as
		/// the mail's error.
		/// </summary>
		public async Task SendEmail(QueuedEmail QE)
		{
			string[] recipients = null;
			bool OK = true;
			SynchronizedInvoke.Invoke(this, new Action(delegate
			{
				PBCurrent.Minimum = 0;
				PBCurrent.Maximum = 100;
				PBCurrent.Value = 0;
			}));
			if (QE.BCC != "")
			{
				// For example, "a@x;b@x;" splits into "a@x", "b@x" and an empty entry; empty
				// entries are skipped below.
				recipients = QE.BCC.Split(';');
			}
			// After the first mail on a connection, the SMTP envelope is reset before the next
			// one.
			if (m_SMTP.MailCount > 0 && !m_SMTP.RSET())
			{
				QE.ErrorDescription = m_SMTP.LastErrorText;
				m_SMTP.Reset();
				throw new Exception(m_SMTP.LastErrorText);
			}
			// The envelope sender is the return path if one is set, otherwise the sender address.
			string sender = ((Program.Project.optReturnPath != "") ? Program.Project.optReturnPath : Program.Project.optSender);
			// A rejected sender fails the whole mail, including every BCC recipient.
			if (!m_SMTP.MailFrom(sender))
			{
				QE.ErrorDescription = m_SMTP.LastErrorText;
				m_SMTP.Reset();
				throw new Exception(m_SMTP.LastErrorText);
			}
			// A single-recipient mail uses the address that was already checked against the
			// exclusion lists by the producer.
			if (QE.BCC == "" && !m_SMTP.AddRecipient(QE.ToAddress.Trim()))
			{
				QE.ErrorDescription = m_SMTP.LastErrorText;
				m_SMTP.Reset();
				throw new Exception(m_SMTP.LastErrorText);
			}
			// When optBCCAllMails is set, it is added as an extra recipient of every mail; if it
			// is rejected, the whole mail fails.
			if (Program.Project.optBCCAllMails != "")
			{
				ShowStatus("BCC mail to " + Program.Project.optBCCAllMails);
				if (!m_SMTP.AddRecipient(Program.Project.optBCCAllMails))
				{
					QE.ErrorDescription = m_SMTP.LastErrorText;
					m_SMTP.Reset();
					throw new Exception(m_SMTP.LastErrorText);
				}
			}
			ListViewItem LI = null;
			// Collects the list rows of BCC recipients that were accepted, so they can be set to
			// OK or to the error after the send.
			List<ListViewItem> ARLI = new List<ListViewItem>(Program.Project.optBCC);
			bool bHasRecipients = false;
			if (QE.BCC == "")
			{
				bHasRecipients = true;
			}
			else
			{
				// Runs on the UI thread because it inserts list items; excluded or rejected BCC
				// recipients are blanked in the array so they get no "OK" log line later.
				SynchronizedInvoke.Invoke(this, new Action(() =>
				{
					for (int i = 0; i < recipients.Length; i++)
					{
						string strTo = recipients[i].Trim();
						if (strTo == "")
						{
							continue;
						}
						ShowStatus(string.Format(Properties.Resources.SENDS16, Convert.ToString(i + 1)));
						// BCC rows are inserted at the top, and the oldest row is trimmed from the
						// bottom.
						LI = lvStatus.Items.Insert(0, "BCC: " + strTo, 0);
						LI.SubItems.Add("");
						if (lvStatus.Items.Count >= m_MaxListEntries)
						{
							lvStatus.Items.Remove(lvStatus.Items[lvStatus.Items.Count - 1]);
							lvStatus.Update();
						}
						// In a BCC batch a local exclusion writes no log line, since the address
						// is already in the log.
						switch (FindExclude(strTo, QE.MailingID))
						{
						case ExcludeResults.exclGlobal:
						{
							LI.ImageIndex = 3;
							LI.SubItems[1].Text = Properties.Resources.SENDS7;
							AddLogLine(QE.MailingID, strTo, "Excluded", StatusOK: false);
							recipients[i] = "";
							continue;
						}
						case ExcludeResults.exclBounce:
						{
							LI.ImageIndex = 3;
							LI.SubItems[1].Text = Properties.Resources.SENDS7Bounce;
							AddLogLine(QE.MailingID, strTo, "Excluded Bounce", StatusOK: false);
							recipients[i] = "";
							continue;
						}
						case ExcludeResults.exclLocal:
						{
							LI.ImageIndex = 3;
							LI.SubItems[1].Text = Properties.Resources.SENDS8;
							recipients[i] = "";
							continue;
						}
						}
						// A recipient the server rejects is logged with the server's text, and the
						// rest of the batch goes on.
						if (!m_SMTP.AddRecipient(strTo))
						{
							LI.ImageIndex = 2;
							LI.SubItems[1].Text = m_SMTP.LastErrorText;
							AddLogLine(QE.MailingID, strTo, m_SMTP.LastErrorText, StatusOK: false);
							recipients[i] = "";
						}
						else
						{
							ARLI.Add(LI);
							bHasRecipients = true;
						}
					}
				}));
			}
			// When every BCC recipient was excluded or rejected, nothing is sent and OK stays
			// true.
			if (bHasRecipients)
			{
				if (QE.BCC.Length > 0)
				{
					ShowStatus(Properties.Resources.SENDS17);
				}
				if (m_TokenSource != null)
				{
					m_TokenSource.Dispose();
				}
				// Exactly one message is sent for the whole batch, so every accepted recipient
				// shares its result.
				if (!(await m_SMTP.SendMessage(QE.Message)))
				{
					OK = false;
					QE.ErrorDescription = m_SMTP.LastErrorText;
				}
			}
			// One send result applies to every remaining BCC recipient, so all are logged as OK or
			// all with the same error.
			if (QE.BCC != "")
			{
				// Entries that were blanked earlier because they were excluded or rejected are
				// skipped, so each address is logged once.
				for (int i = 0; i < recipients.Length; i++)
				{
					string strTo = recipients[i].Trim();
					if (!(strTo == ""))
					{
						if (OK)
						{
							AddLogLine(QE.MailingID, strTo, "OK", StatusOK: true);
						}
						else
						{
							AddLogLine(QE.MailingID, strTo, QE.ErrorDescription, StatusOK: false);
						}
					}
				}
				SynchronizedInvoke.Invoke(this, new Action(() =>
				{
					for (int i = 0; i < ARLI.Count; i++)
					{
						ListViewItem listViewItem = ARLI[i];
						if (OK)
						{
							listViewItem.ImageIndex = 1;
							listViewItem.SubItems[1].Text = "OK";
						}
						else
						{
							listViewItem.ImageIndex = 2;
							listViewItem.SubItems[1].Text = QE.ErrorDescription;
						}
					}
					ARLI.Clear();
				}));
			}
			SynchronizedInvoke.Invoke(this, new Action(delegate
			{
				PBCurrent.Value = 0;
			}));
			// The error is thrown only after the BCC log lines and rows are written, so a failed
			// batch is still recorded per recipient.
			if (!OK)
			{
				throw new Exception(QE.ErrorDescription);
			}
		}

		/// <summary>
		/// Deletes the body files of sent mails before deleting their rows, since the paths are
		/// read from those rows.
		/// </summary>
		private void DeleteFromOutbox()
		{
			// Runs on the UI thread from EndMailing and holds the wait cursor until the rows are
			// deleted.
			ShowStatus(Properties.Resources.SENDS18);
			Program.CursorWait();
			string cmdText = "select BodyFilePath, PlaintextFilePath From Mails WHERE sent=True";
			OleDbDataReader oleDbDataReader = null;
			try
			{
				oleDbDataReader = Program.ExecuteSQLDataReader(Program.OutboxDB.DBConn, cmdText);
				if (oleDbDataReader != null)
				{
					while (oleDbDataReader.Read())
					{
						m_Outbox.DeleteBody(KS.Common.ObjectExtensions.SafeString(oleDbDataReader["BodyFilePath"]));
						m_Outbox.DeleteBody(KS.Common.ObjectExtensions.SafeString(oleDbDataReader["PlaintextFilePath"]));
					}
					oleDbDataReader.Close();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				oleDbDataReader?.Dispose();
			}
			// Runs even when reading the body paths failed; the rows marked sent are then deleted
			// anyway.
			m_Outbox.CleanOutbox();
			OleDbConnection dBConn = Program.OutboxDB.DBConn;
			cmdText = "DELETE * FROM Mails WHERE sent=True";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, dBConn);
			// Allows up to 360 seconds for deleting a large number of sent rows.
			oleDbCommand.CommandTimeout = 360;
			try
			{
				oleDbCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			finally
			{
				oleDbCommand?.Dispose();
			}
			ShowStatus("");
			Program.CursorDefault();
		}

		/// <summary>
		/// Skips repeated percentages to save UI thread round trips.
		/// </summary>
		private void SMTP_Progress(int Percent)
		{
			// The comparison is made off the UI thread, and LastProgressValue is updated only
			// inside the marshalled call.
			if (Percent != LastProgressValue)
			{
				SynchronizedInvoke.Invoke(this, new Action(delegate
				{
					PBCurrent.Value = Percent;
					PBCurrent.Update();
					LastProgressValue = Percent;
				}));
			}
		}

		private void frmSendMail_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+T toggles SMTP tracing only while no run is active; it applies on the next
			// InitMailer.
			if (!m_Running && e.KeyCode == Keys.T && e.Control)
			{
				e.Handled = true;
				if (m_traceFlag)
				{
					m_traceFlag = false;
					Program.InfoMsgBox(Properties.Resources.SENDS19);
					UiStatusBar1.Panels["Trace"].Visible = false;
				}
				else if (Program.QuestionMsgBox(Properties.Resources.SENDS20) == DialogResult.Yes)
				{
					m_traceFlag = true;
					UiStatusBar1.Panels["Trace"].Visible = true;
					UiStatusBar1.Panels["Trace"].Text = " Trace on";
				}
			}
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_SendMail);
		}

		private void chkExcludeBounce_CheckedChanged(object sender, EventArgs e)
		{
			// The bounce count and its label are enabled only while bounce exclusion is checked.
			txtBounceCount.Enabled = chkExcludeBounce.Checked;
			lblBounces.Enabled = chkExcludeBounce.Checked;
		}
	}
}
