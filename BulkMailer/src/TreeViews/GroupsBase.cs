/*
 * A checkbox grid base control: toolbar commands check or uncheck every row or call the
 * overridable EditList, and each change raises CheckedChanged. Subclasses override LoadData,
 * GetSQL and EditList, and AddCheckboxColumn adds a selector column at position 0. BeginRefresh
 * and EndRefresh must bracket a reload. BeginRefresh saves the IDs of checked records and mutes
 * cell-change events. EndRefresh rechecks rows whose ID matches and unmutes events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using KS.Common;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;

namespace BulkMailer.TreeViews;

public partial class GroupsBase : KS.VisualStyles.VistaControl
{

    public delegate void CheckedChangedEventHandler(Control sender);
    private CheckedChangedEventHandler CheckedChangedEvent;
    public event CheckedChangedEventHandler CheckedChanged
    {
        add
        {
            CheckedChangedEvent += value;
        }
        remove
        {
            CheckedChangedEvent -= value;
        }
    }

    /// <summary>
    /// When false, GRD_CellValueChanged raises nothing, but the toolbar's all/none clicks still
    /// raise CheckedChanged.
    /// </summary>
    public bool FireEvents = true;
    public GroupsBase() : base()
    {

        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // Add any initialization after the InitializeComponent() call

    }
    public virtual void LoadData(DataSet DS)
    {
    }

    public virtual string GetSQL()
    {
        return "";
    }
    internal virtual void AddCheckboxColumn()
    {
        GridEXColumn C;
        C = new GridEXColumn("Check");
        C.ColumnType = ColumnType.CheckBox;
        C.EditType = EditType.CheckBox;
        C.CheckBoxAlignment = CheckBoxAlignment.Center;
        C.ActAsSelector = true;
        GRD.RootTable.Columns.Add(C);
        C.Visible = true;
        C.Width = 18;
        C.AllowSize = false;
        C.Position = 0;
    }

    /// <summary>
    /// Holds the checked record IDs, keyed by the "ID" cell as converted by SafeInt. BeginRefresh
    /// fills it and EndRefresh empties it.
    /// </summary>
    private Dictionary<int, bool> htChecked;
    private void cmdAll_Click(object sender, CommandEventArgs e)
    {
        GRD.CheckAllRecords();
        if (CheckedChangedEvent is not null)
        {
            CheckedChangedEvent(this);
        }
    }

    private void cmdNone_Click(object sender, CommandEventArgs e)
    {
        GRD.UnCheckAllRecords();
        if (CheckedChangedEvent is not null)
        {
            CheckedChangedEvent(this);
        }
    }


    public void ClearChecked()
    {
        GRD.UnCheckAllRecords();
    }

    private void cmdEdit_Click(object sender, CommandEventArgs e)
    {
        EditList();
    }
    public virtual void EditList()
    {

    }

    private void GRD_CellValueChanged(object sender, ColumnActionEventArgs e)
    {
        if (FireEvents == false)
            return;
        if (CheckedChangedEvent is not null)
        {
            CheckedChangedEvent(this);
        }
    }

    public void Clear()
    {
        GRD.DataSource = null;
        GRD.ClearStructure();
    }

    public virtual void BeginRefresh()
    {
        FireEvents = false;
        if (htChecked == null)
        {
            htChecked = new Dictionary<int, bool>();
        }
        else
        {
            htChecked.Clear();
        }
        foreach (GridEXRow R in GRD.GetCheckedRows())
        {

            if (R.RowType == RowType.Record)
            {
                // Add throws if two checked records convert to the same ID.
                htChecked.Add(R.Cells["ID"].Value.SafeInt(), true);
            }
        }
    }

    public virtual void EndRefresh()
    {
        // Even when nothing was saved, events are re-enabled here, so every BeginRefresh needs a
        // matching EndRefresh or FireEvents stays false.
        if (htChecked == null || htChecked.Count == 0)
        {
            FireEvents = true;
            return;
        }
        int ID;
        foreach (GridEXRow R in GRD.GetRows())
        {
            if (R.RowType == RowType.Record)
            {
                ID = R.Cells["ID"].Value.SafeInt();
                if (htChecked.ContainsKey(ID))
                {
                    // FireEvents is still false here, so any CellValueChanged raised by restoring
                    // checks is ignored.
                    R.IsChecked = true;
                }
            }
        }
        htChecked.Clear();
        FireEvents = true;
    }
}
