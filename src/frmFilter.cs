/*
 * Dialog that builds DataView row-filter expressions and a sort order for a DataTable's default
 * view. The caller sets Table before the form loads. On load, the column names fill the column
 * list and the sort combo. Double-clicking a column loads its distinct values into a combo and
 * shows the option group for its type (int, string, decimal or DateTime). Add Filter turns the
 * chosen option into an expression string, kept both in the visible list and in a StringCollection
 * used for duplicate checks. OK joins the stored expressions into RowFilter, sets Sort if asked
 * and records in HasFilters whether anything was applied.
 */
#region

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace UniverseReport
{
  public class frmFilter : Form
  {
    /// <summary>
    /// Set by OK: true when at least one filter or a sort was applied, false when neither was.
    /// Cancel also sets it to false.
    /// </summary>
    public bool HasFilters;
    private CheckBox chkAnyNumber;
    private CheckBox chkNumberEqual;
    private CheckBox chkNumberRange;
    private ComboBox cbxChoices;
    private IContainer components;
    /// <summary>
    /// Source table whose DefaultView this dialog changes; it must be set through Table before the
    /// form loads or the column lists stay empty.
    /// </summary>
    private DataTable table;
    private GroupBox grpNumbers;
    private GroupBox grpString;
    private GroupBox grpDecimal;
    private GroupBox grpCurrentFilters;
    private GroupBox grpCreateFilter;
    private CheckBox chkStringEqual;
    private CheckBox chkStringAny;
    private Label label3;
    private Label label4;
    private CheckBox chkDecimalRange;
    private Label label2;
    private Label label1;
    private NumericUpDown nuDecimalFrom;
    private NumericUpDown nuDecimalTo;
    private CheckBox chkDecimalEqual;
    private CheckBox chkDecimalAny;
    private ListBox lbxFilters;
    private ThemedButton btnTRemove = new ThemedButton();
    private ThemedButton btnTRemoveAll = new ThemedButton();
    private ThemedButton btnTOK = new ThemedButton();
    private ThemedButton btnTAddFilter = new ThemedButton();
    private ListBox lbxSelectedFilters;
    private NumericUpDown nuFrom;
    private NumericUpDown nuTo;
    private GroupBox grpDate;
    private Button btnAddFilter;
    private Button btnOK;
    private Button btnRemoveAll;
    private Button btnRemoveFilter;
    private ToolTip tt;
    private CheckBox chkDateEqual;
    private CheckBox chkDateRange;
    private CheckBox chkDateAny;
    private DateTimePicker dtpTo;
    private DateTimePicker dtpFrom;
    private Label label5;
    private Label label6;
    private Button btnCancel;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    /// <summary>
    /// Holds the same expression strings as lbxSelectedFilters, so duplicates are found by exact
    /// text. A second filter on the same column with a different value is therefore accepted.
    /// </summary>
    private StringCollection filteredColumns = new StringCollection();
    private CheckBox chkSort;
    private Panel pnlSort;
    private Label label7;
    private Label label8;
    private ComboBox cbxSortOrder;
    private ComboBox cbxSort;

    /// <summary>
    /// InitializeComponent must run first, because Init sets the selection on a combo that the
    /// designer code creates.
    /// </summary>
    public frmFilter()
    {
      InitializeComponent();

      Init();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The four type groups sit at the same point inside grpCreateFilter and start
    /// hidden, so they overlay each other and the double-click handler shows at most one.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilter));
      this.lbxFilters = new System.Windows.Forms.ListBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.grpNumbers = new System.Windows.Forms.GroupBox();
      this.chkNumberEqual = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.chkNumberRange = new System.Windows.Forms.CheckBox();
      this.chkAnyNumber = new System.Windows.Forms.CheckBox();
      this.nuFrom = new System.Windows.Forms.NumericUpDown();
      this.nuTo = new System.Windows.Forms.NumericUpDown();
      this.lbxSelectedFilters = new System.Windows.Forms.ListBox();
      this.cbxChoices = new System.Windows.Forms.ComboBox();
      this.grpString = new System.Windows.Forms.GroupBox();
      this.chkStringEqual = new System.Windows.Forms.CheckBox();
      this.chkStringAny = new System.Windows.Forms.CheckBox();
      this.grpDecimal = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.chkDecimalRange = new System.Windows.Forms.CheckBox();
      this.nuDecimalFrom = new System.Windows.Forms.NumericUpDown();
      this.nuDecimalTo = new System.Windows.Forms.NumericUpDown();
      this.chkDecimalEqual = new System.Windows.Forms.CheckBox();
      this.chkDecimalAny = new System.Windows.Forms.CheckBox();
      this.grpCurrentFilters = new System.Windows.Forms.GroupBox();
      this.btnRemoveAll = new System.Windows.Forms.Button();
      this.btnRemoveFilter = new System.Windows.Forms.Button();
      this.grpCreateFilter = new System.Windows.Forms.GroupBox();
      this.btnAddFilter = new System.Windows.Forms.Button();
      this.grpDate = new System.Windows.Forms.GroupBox();
      this.dtpTo = new System.Windows.Forms.DateTimePicker();
      this.dtpFrom = new System.Windows.Forms.DateTimePicker();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.chkDateEqual = new System.Windows.Forms.CheckBox();
      this.chkDateRange = new System.Windows.Forms.CheckBox();
      this.chkDateAny = new System.Windows.Forms.CheckBox();
      this.tt = new System.Windows.Forms.ToolTip(this.components);
      this.btnCancel = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.cbxSort = new System.Windows.Forms.ComboBox();
      this.cbxSortOrder = new System.Windows.Forms.ComboBox();
      this.pnlSort = new System.Windows.Forms.Panel();
      this.chkSort = new System.Windows.Forms.CheckBox();
      this.label7 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.grpNumbers.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nuFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuTo)).BeginInit();
      this.grpString.SuspendLayout();
      this.grpDecimal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nuDecimalFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuDecimalTo)).BeginInit();
      this.grpCurrentFilters.SuspendLayout();
      this.grpCreateFilter.SuspendLayout();
      this.grpDate.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.pnlSort.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbxFilters
      // 
      this.lbxFilters.Location = new System.Drawing.Point(8, 16);
      this.lbxFilters.Name = "lbxFilters";
      this.lbxFilters.Size = new System.Drawing.Size(184, 160);
      this.lbxFilters.TabIndex = 0;
      this.lbxFilters.DoubleClick += new System.EventHandler(this.lbxFilters_DoubleClick);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(412, 353);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // grpNumbers
      // 
      this.grpNumbers.Controls.Add(this.chkNumberEqual);
      this.grpNumbers.Controls.Add(this.label2);
      this.grpNumbers.Controls.Add(this.label1);
      this.grpNumbers.Controls.Add(this.chkNumberRange);
      this.grpNumbers.Controls.Add(this.chkAnyNumber);
      this.grpNumbers.Controls.Add(this.nuFrom);
      this.grpNumbers.Controls.Add(this.nuTo);
      this.grpNumbers.Location = new System.Drawing.Point(200, 16);
      this.grpNumbers.Name = "grpNumbers";
      this.grpNumbers.Size = new System.Drawing.Size(336, 119);
      this.grpNumbers.TabIndex = 4;
      this.grpNumbers.TabStop = false;
      this.grpNumbers.Text = "Numbers";
      this.grpNumbers.Visible = false;
      // 
      // chkNumberEqual
      // 
      this.chkNumberEqual.Location = new System.Drawing.Point(16, 40);
      this.chkNumberEqual.Name = "chkNumberEqual";
      this.chkNumberEqual.Size = new System.Drawing.Size(104, 24);
      this.chkNumberEqual.TabIndex = 6;
      this.chkNumberEqual.Text = "Equal to:";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(208, 88);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(24, 23);
      this.label2.TabIndex = 1;
      this.label2.Text = "To:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(80, 96);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(40, 8);
      this.label1.TabIndex = 0;
      this.label1.Text = "From:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkNumberRange
      // 
      this.chkNumberRange.Location = new System.Drawing.Point(16, 64);
      this.chkNumberRange.Name = "chkNumberRange";
      this.chkNumberRange.Size = new System.Drawing.Size(88, 24);
      this.chkNumberRange.TabIndex = 5;
      this.chkNumberRange.Text = "Range";
      // 
      // chkAnyNumber
      // 
      this.chkAnyNumber.Checked = true;
      this.chkAnyNumber.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkAnyNumber.Location = new System.Drawing.Point(16, 16);
      this.chkAnyNumber.Name = "chkAnyNumber";
      this.chkAnyNumber.Size = new System.Drawing.Size(104, 24);
      this.chkAnyNumber.TabIndex = 4;
      this.chkAnyNumber.Text = "Any";
      // 
      // nuFrom
      // 
      this.nuFrom.Location = new System.Drawing.Point(128, 88);
      this.nuFrom.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
      this.nuFrom.Name = "nuFrom";
      this.nuFrom.Size = new System.Drawing.Size(72, 21);
      this.nuFrom.TabIndex = 8;
      // 
      // nuTo
      // 
      this.nuTo.Location = new System.Drawing.Point(232, 88);
      this.nuTo.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
      this.nuTo.Name = "nuTo";
      this.nuTo.Size = new System.Drawing.Size(64, 21);
      this.nuTo.TabIndex = 7;
      // 
      // lbxSelectedFilters
      // 
      this.lbxSelectedFilters.Location = new System.Drawing.Point(8, 16);
      this.lbxSelectedFilters.Name = "lbxSelectedFilters";
      this.lbxSelectedFilters.Size = new System.Drawing.Size(472, 82);
      this.lbxSelectedFilters.TabIndex = 6;
      // 
      // cbxChoices
      // 
      this.cbxChoices.Location = new System.Drawing.Point(295, 64);
      this.cbxChoices.Name = "cbxChoices";
      this.cbxChoices.Size = new System.Drawing.Size(234, 21);
      this.cbxChoices.TabIndex = 7;
      this.cbxChoices.Visible = false;
      this.cbxChoices.ValueMemberChanged += new System.EventHandler(this.cbxChoices_ValueMemberChanged);
      this.cbxChoices.BackColorChanged += new System.EventHandler(this.cbxChoices_BackColorChanged);
      // 
      // grpString
      // 
      this.grpString.Controls.Add(this.chkStringEqual);
      this.grpString.Controls.Add(this.chkStringAny);
      this.grpString.Location = new System.Drawing.Point(200, 16);
      this.grpString.Name = "grpString";
      this.grpString.Size = new System.Drawing.Size(336, 119);
      this.grpString.TabIndex = 7;
      this.grpString.TabStop = false;
      this.grpString.Text = "String";
      this.grpString.Visible = false;
      // 
      // chkStringEqual
      // 
      this.chkStringEqual.Location = new System.Drawing.Point(16, 40);
      this.chkStringEqual.Name = "chkStringEqual";
      this.chkStringEqual.Size = new System.Drawing.Size(80, 24);
      this.chkStringEqual.TabIndex = 8;
      this.chkStringEqual.Text = "Equal to:";
      // 
      // chkStringAny
      // 
      this.chkStringAny.Location = new System.Drawing.Point(16, 16);
      this.chkStringAny.Name = "chkStringAny";
      this.chkStringAny.Size = new System.Drawing.Size(104, 24);
      this.chkStringAny.TabIndex = 5;
      this.chkStringAny.Text = "Any";
      // 
      // grpDecimal
      // 
      this.grpDecimal.Controls.Add(this.label3);
      this.grpDecimal.Controls.Add(this.label4);
      this.grpDecimal.Controls.Add(this.chkDecimalRange);
      this.grpDecimal.Controls.Add(this.nuDecimalFrom);
      this.grpDecimal.Controls.Add(this.nuDecimalTo);
      this.grpDecimal.Controls.Add(this.chkDecimalEqual);
      this.grpDecimal.Controls.Add(this.chkDecimalAny);
      this.grpDecimal.Location = new System.Drawing.Point(200, 16);
      this.grpDecimal.Name = "grpDecimal";
      this.grpDecimal.Size = new System.Drawing.Size(338, 119);
      this.grpDecimal.TabIndex = 8;
      this.grpDecimal.TabStop = false;
      this.grpDecimal.Text = "Decimal";
      this.grpDecimal.Visible = false;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(208, 96);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(24, 23);
      this.label3.TabIndex = 11;
      this.label3.Text = "To:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(80, 104);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(40, 8);
      this.label4.TabIndex = 10;
      this.label4.Text = "From:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkDecimalRange
      // 
      this.chkDecimalRange.Location = new System.Drawing.Point(16, 72);
      this.chkDecimalRange.Name = "chkDecimalRange";
      this.chkDecimalRange.Size = new System.Drawing.Size(88, 24);
      this.chkDecimalRange.TabIndex = 12;
      this.chkDecimalRange.Text = "Range";
      // 
      // nuDecimalFrom
      // 
      this.nuDecimalFrom.Location = new System.Drawing.Point(128, 96);
      this.nuDecimalFrom.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
      this.nuDecimalFrom.Name = "nuDecimalFrom";
      this.nuDecimalFrom.Size = new System.Drawing.Size(72, 21);
      this.nuDecimalFrom.TabIndex = 14;
      // 
      // nuDecimalTo
      // 
      this.nuDecimalTo.Location = new System.Drawing.Point(232, 96);
      this.nuDecimalTo.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
      this.nuDecimalTo.Name = "nuDecimalTo";
      this.nuDecimalTo.Size = new System.Drawing.Size(64, 21);
      this.nuDecimalTo.TabIndex = 13;
      // 
      // chkDecimalEqual
      // 
      this.chkDecimalEqual.Location = new System.Drawing.Point(16, 48);
      this.chkDecimalEqual.Name = "chkDecimalEqual";
      this.chkDecimalEqual.Size = new System.Drawing.Size(80, 24);
      this.chkDecimalEqual.TabIndex = 9;
      this.chkDecimalEqual.Text = "Equal to:";
      // 
      // chkDecimalAny
      // 
      this.chkDecimalAny.Checked = true;
      this.chkDecimalAny.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkDecimalAny.Location = new System.Drawing.Point(16, 24);
      this.chkDecimalAny.Name = "chkDecimalAny";
      this.chkDecimalAny.Size = new System.Drawing.Size(104, 24);
      this.chkDecimalAny.TabIndex = 6;
      this.chkDecimalAny.Text = "Any";
      // 
      // grpCurrentFilters
      // 
      this.grpCurrentFilters.Controls.Add(this.btnRemoveAll);
      this.grpCurrentFilters.Controls.Add(this.btnRemoveFilter);
      this.grpCurrentFilters.Controls.Add(this.lbxSelectedFilters);
      this.grpCurrentFilters.Location = new System.Drawing.Point(9, 202);
      this.grpCurrentFilters.Name = "grpCurrentFilters";
      this.grpCurrentFilters.Size = new System.Drawing.Size(544, 112);
      this.grpCurrentFilters.TabIndex = 10;
      this.grpCurrentFilters.TabStop = false;
      this.grpCurrentFilters.Text = "Current Filters";
      // 
      // btnRemoveAll
      // 
      this.btnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAll.Image")));
      this.btnRemoveAll.Location = new System.Drawing.Point(488, 40);
      this.btnRemoveAll.Name = "btnRemoveAll";
      this.btnRemoveAll.Size = new System.Drawing.Size(32, 23);
      this.btnRemoveAll.TabIndex = 8;
      this.tt.SetToolTip(this.btnRemoveAll, "Remove all filters");
      this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
      // 
      // btnRemoveFilter
      // 
      this.btnRemoveFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFilter.Image")));
      this.btnRemoveFilter.Location = new System.Drawing.Point(488, 16);
      this.btnRemoveFilter.Name = "btnRemoveFilter";
      this.btnRemoveFilter.Size = new System.Drawing.Size(32, 23);
      this.btnRemoveFilter.TabIndex = 7;
      this.tt.SetToolTip(this.btnRemoveFilter, "Remove selected filter");
      this.btnRemoveFilter.Click += new System.EventHandler(this.btnRemoveFilter_Click);
      // 
      // grpCreateFilter
      // 
      this.grpCreateFilter.Controls.Add(this.btnAddFilter);
      this.grpCreateFilter.Controls.Add(this.lbxFilters);
      this.grpCreateFilter.Controls.Add(this.grpDate);
      this.grpCreateFilter.Controls.Add(this.grpDecimal);
      this.grpCreateFilter.Controls.Add(this.grpNumbers);
      this.grpCreateFilter.Controls.Add(this.grpString);
      this.grpCreateFilter.Location = new System.Drawing.Point(9, 7);
      this.grpCreateFilter.Name = "grpCreateFilter";
      this.grpCreateFilter.Size = new System.Drawing.Size(544, 189);
      this.grpCreateFilter.TabIndex = 11;
      this.grpCreateFilter.TabStop = false;
      this.grpCreateFilter.Text = "Create Filter";
      // 
      // btnAddFilter
      // 
      this.btnAddFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAddFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFilter.Image")));
      this.btnAddFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAddFilter.Location = new System.Drawing.Point(434, 158);
      this.btnAddFilter.Name = "btnAddFilter";
      this.btnAddFilter.Size = new System.Drawing.Size(86, 25);
      this.btnAddFilter.TabIndex = 21;
      this.btnAddFilter.Text = "Add Filter";
      this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
      // 
      // grpDate
      // 
      this.grpDate.Controls.Add(this.dtpTo);
      this.grpDate.Controls.Add(this.dtpFrom);
      this.grpDate.Controls.Add(this.label5);
      this.grpDate.Controls.Add(this.label6);
      this.grpDate.Controls.Add(this.chkDateEqual);
      this.grpDate.Controls.Add(this.chkDateRange);
      this.grpDate.Controls.Add(this.chkDateAny);
      this.grpDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpDate.Location = new System.Drawing.Point(200, 16);
      this.grpDate.Name = "grpDate";
      this.grpDate.Size = new System.Drawing.Size(336, 119);
      this.grpDate.TabIndex = 9;
      this.grpDate.TabStop = false;
      this.grpDate.Text = "Date";
      this.grpDate.Visible = false;
      // 
      // dtpTo
      // 
      this.dtpTo.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtpTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpTo.Location = new System.Drawing.Point(214, 88);
      this.dtpTo.Name = "dtpTo";
      this.dtpTo.Size = new System.Drawing.Size(106, 21);
      this.dtpTo.TabIndex = 20;
      this.dtpTo.Value = new System.DateTime(2005, 10, 13, 6, 23, 49, 975);
      // 
      // dtpFrom
      // 
      this.dtpFrom.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtpFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpFrom.Location = new System.Drawing.Point(86, 88);
      this.dtpFrom.Name = "dtpFrom";
      this.dtpFrom.Size = new System.Drawing.Size(99, 21);
      this.dtpFrom.TabIndex = 19;
      this.dtpFrom.Value = new System.DateTime(2005, 10, 13, 6, 23, 50, 15);
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.Location = new System.Drawing.Point(191, 88);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(24, 23);
      this.label5.TabIndex = 18;
      this.label5.Text = "To:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label6
      // 
      this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label6.Location = new System.Drawing.Point(40, 85);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(40, 24);
      this.label6.TabIndex = 17;
      this.label6.Text = "From:";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkDateEqual
      // 
      this.chkDateEqual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkDateEqual.Location = new System.Drawing.Point(16, 40);
      this.chkDateEqual.Name = "chkDateEqual";
      this.chkDateEqual.Size = new System.Drawing.Size(104, 24);
      this.chkDateEqual.TabIndex = 9;
      this.chkDateEqual.Text = "Equal to:";
      // 
      // chkDateRange
      // 
      this.chkDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkDateRange.Location = new System.Drawing.Point(16, 64);
      this.chkDateRange.Name = "chkDateRange";
      this.chkDateRange.Size = new System.Drawing.Size(88, 24);
      this.chkDateRange.TabIndex = 8;
      this.chkDateRange.Text = "Range";
      // 
      // chkDateAny
      // 
      this.chkDateAny.Checked = true;
      this.chkDateAny.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkDateAny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkDateAny.Location = new System.Drawing.Point(16, 16);
      this.chkDateAny.Name = "chkDateAny";
      this.chkDateAny.Size = new System.Drawing.Size(104, 24);
      this.chkDateAny.TabIndex = 7;
      this.chkDateAny.Text = "Any";
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(493, 353);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 12;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Location = new System.Drawing.Point(1, 1);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(571, 350);
      this.tabControl1.TabIndex = 13;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.cbxChoices);
      this.tabPage1.Controls.Add(this.grpCreateFilter);
      this.tabPage1.Controls.Add(this.grpCurrentFilters);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(563, 324);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Filter";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.chkSort);
      this.tabPage2.Controls.Add(this.pnlSort);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(563, 324);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Sort";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // cbxSort
      // 
      this.cbxSort.FormattingEnabled = true;
      this.cbxSort.Location = new System.Drawing.Point(57, 8);
      this.cbxSort.Name = "cbxSort";
      this.cbxSort.Size = new System.Drawing.Size(121, 21);
      this.cbxSort.TabIndex = 0;
      // 
      // cbxSortOrder
      // 
      this.cbxSortOrder.FormattingEnabled = true;
      this.cbxSortOrder.Items.AddRange(new object[] {
            "Ascending",
            "Descending"});
      this.cbxSortOrder.Location = new System.Drawing.Point(245, 8);
      this.cbxSortOrder.Name = "cbxSortOrder";
      this.cbxSortOrder.Size = new System.Drawing.Size(121, 21);
      this.cbxSortOrder.TabIndex = 1;
      // 
      // pnlSort
      // 
      this.pnlSort.Controls.Add(this.cbxSort);
      this.pnlSort.Controls.Add(this.cbxSortOrder);
      this.pnlSort.Controls.Add(this.label8);
      this.pnlSort.Controls.Add(this.label7);
      this.pnlSort.Enabled = false;
      this.pnlSort.Location = new System.Drawing.Point(16, 41);
      this.pnlSort.Name = "pnlSort";
      this.pnlSort.Size = new System.Drawing.Size(479, 57);
      this.pnlSort.TabIndex = 2;
      // 
      // chkSort
      // 
      this.chkSort.AutoSize = true;
      this.chkSort.Location = new System.Drawing.Point(16, 18);
      this.chkSort.Name = "chkSort";
      this.chkSort.Size = new System.Drawing.Size(130, 17);
      this.chkSort.TabIndex = 3;
      this.chkSort.Text = "Sort report by column";
      this.chkSort.UseVisualStyleBackColor = true;
      this.chkSort.CheckedChanged += new System.EventHandler(this.chkSort_CheckedChanged);
      // 
      // label7
      // 
      this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label7.Location = new System.Drawing.Point(9, 4);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(56, 24);
      this.label7.TabIndex = 18;
      this.label7.Text = "Column:";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label8
      // 
      this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.Location = new System.Drawing.Point(184, 6);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(73, 24);
      this.label8.TabIndex = 19;
      this.label8.Text = "Sort Order:";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // frmFilter
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(575, 384);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmFilter";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Filter Report...";
      this.Load += new System.EventHandler(this.frmFilter_Load);
      this.grpNumbers.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.nuFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuTo)).EndInit();
      this.grpString.ResumeLayout(false);
      this.grpDecimal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.nuDecimalFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nuDecimalTo)).EndInit();
      this.grpCurrentFilters.ResumeLayout(false);
      this.grpCreateFilter.ResumeLayout(false);
      this.grpDate.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.pnlSort.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Selects "Ascending" so index 0 is current, which OK maps to ASC.
    /// </summary>
    private void Init()
    {
      this.cbxSortOrder.SelectedIndex = 0;
    }

    /// <summary>
    /// Empties both the visible filter list and the duplicate set, keeping them in step. Only the
    /// view's Sort is reset here; RowFilter is left for the next OK to replace.
    /// </summary>
    public void ClearFilters()
    {
      lbxSelectedFilters.Items.Clear();
      filteredColumns.Clear();

      if (table != null)
        table.DefaultView.Sort = string.Empty;
    }

    /// <summary>
    /// Refills both column lists from scratch on each load, with updates suspended while the items
    /// are added.
    /// </summary>
    private void frmFilter_Load(object sender, EventArgs e)
    {
      lbxFilters.BeginUpdate();
      cbxSort.BeginUpdate();
      lbxFilters.Items.Clear();
      cbxSort.Items.Clear();
      if (table != null)
      {
        foreach (DataColumn Col in table.Columns)
        {
          lbxFilters.Items.Add(Col.ColumnName);
          cbxSort.Items.Add(Col.ColumnName);
        }
      }
      lbxFilters.EndUpdate();
      cbxSort.EndUpdate();
    }

    private void lstChoices_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private bool ColumnEqual(object A, object B)
    {
      // Compares two values to see if they are equal. Also compares DBNULL.Value.
      // Note: If your DataTable contains object fields, then you must extend this
      // function to handle them in a meaningful way if you intend to group on them.

      if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
        return true;
      // Reached only when at most one value is DBNull, so a true test here means exactly one is.
      if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
        return false;
      return (A.Equals(B));  // value type standard comparison
    }

    /// <summary>
    /// Builds a one-column table with the distinct values of FieldName. It sorts the source by that
    /// field so equal values sit next to each other, then keeps a row only when its value differs
    /// from the previous one. Example: values 3, 1, 3 sort to 1, 3, 3 and yield the rows 1 and 3.
    /// </summary>
    public DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName)
    {
      DataTable dt = new DataTable(TableName);
      dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);
      object lastValue = null;
      foreach (DataRow dr in SourceTable.Select("", FieldName))
      {
        // lastValue is null only before the first row, so the first value is always added.
        if (lastValue == null || !(ColumnEqual(lastValue, dr[FieldName])))
        {
          lastValue = dr[FieldName];
          dt.Rows.Add(new object[] { lastValue });
        }
      }
      return dt;
    }

    /// <summary>
    /// Prepares the filter editor for the double-clicked column. It loads that column's distinct
    /// values into cbxChoices and shows the option group matching the column's type.
    /// </summary>
    private void lbxFilters_DoubleClick(object sender, EventArgs e)
    {            
      Utility.WaitCursor();

      // Nothing is selected, so nothing changes; the choices combo and groups keep their state.
      if (lbxFilters.SelectedIndex == -1)
        return;

      cbxChoices.Visible = true;
      string filter = lbxFilters.Items[lbxFilters.SelectedIndex].ToString();

      // The row filter is cleared while the choices are taken, so that the distinct list offered in
      // cbxChoices comes from every row, not only the rows that survived an earlier filter; it is
      // put back after, so Cancel leaves the view as it was.
      string rowFilter = table.DefaultView.RowFilter;
      table.DefaultView.RowFilter = string.Empty;
      // The true argument makes ToTable return distinct rows, holding only the named column.
      cbxChoices.DataSource = table.DefaultView.ToTable("DISTINCT", true, filter);
      table.DefaultView.RowFilter = rowFilter;
      cbxChoices.DisplayMember = filter;
      cbxChoices.ValueMember = filter;

      
      // All groups are hidden first. A column whose type is none of the four (for example long or
      // double) then shows no group, and Add Filter builds nothing for it.
      grpNumbers.Visible = false;
      grpString.Visible = false;
      grpDecimal.Visible = false;
      grpDate.Visible = false;
      if (table.Columns[filter].DataType == typeof(int))
      {
        grpNumbers.Text = filter;
        grpNumbers.Visible = true;
      }
      else if (table.Columns[filter].DataType == typeof(string))
      {
        grpString.Text = filter;
        grpString.Visible = true;
      }
      else if (table.Columns[filter].DataType == typeof(decimal))
      {
        grpDecimal.Text = filter;
        grpDecimal.Visible = true;
      }
      else if (table.Columns[filter].DataType == typeof(System.DateTime))
      {
        grpDate.Text = filter;
        grpDate.Visible = true;
      }
    }

    /// <summary>
    /// Applies the stored expressions to the table's default view and closes.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      Utility.WaitCursor();

      string result = string.Empty;

      if (lbxSelectedFilters.Items.Count > 0)
      {
        foreach (string str in lbxSelectedFilters.Items)
        {
          result += "AND " + str;
        }

        if (result != string.Empty)
        {
          // Each expression was prefixed with "AND ", so cutting three characters drops the
          // leading AND. Example: one filter "[Qty]=5" becomes "AND [Qty]=5", then " [Qty]=5".
          result = result.Substring(3);
        }

        table.DefaultView.RowFilter = result;
        HasFilters = true;
      }
      else
      {
        HasFilters = false;
        table.DefaultView.RowFilter = string.Empty;
      }

      // A sort needs both the check box and a chosen column; a sort alone also counts as
      // HasFilters.
      if (chkSort.Checked && cbxSort.SelectedItem != null)
      {
        // Example: column "Price" with the second order entry gives "Price DESC".
        table.DefaultView.Sort = cbxSort.SelectedItem.ToString() + " " + (cbxSortOrder.SelectedIndex == 0 ? "ASC" : "DESC");
        HasFilters = true;
      }

      this.Close();
    }

    /// <summary>
    /// Turns the selected column and checked option into a DataView expression and stores it. If no
    /// option of the column's group is checked (for example only "Any"), result stays empty and
    /// nothing is added.
    /// </summary>
    private void btnAddFilter_Click(object sender, EventArgs e)
    {
      Utility.WaitCursor();

      if (lbxFilters.SelectedIndex == -1)
        return;

      string result = string.Empty;

      // The column list's Text is the selected item's name; the SelectedIndex check above ensures
      // one is selected.
      string filter = lbxFilters.Text;

      try
      {
        if (table.Columns[filter].DataType == typeof(int))
        {
          if (chkNumberEqual.Checked)
          {
            result = "[" + filter + "]=" + cbxChoices.Text;
            // Select throws for a value that makes no valid condition, such as a blank or a word
            // in a number column, so it is refused here and not stored for OK to apply.
            table.Select(result);
            if (!filteredColumns.Contains(result))
            {
              filteredColumns.Add(result);
              lbxSelectedFilters.Items.Add(result);
            }
            else
            {
              MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
            }
          }
          else
            if (chkNumberRange.Checked)
            {
              // Range bounds come from the up-down controls and are inclusive. Example: From 5, To
              // 10 on column Qty gives "[Qty]>=5 and [Qty]<=10". Nothing orders the bounds, so
              // From above To matches no row.
              result = "[" + filter + "]>=" + nuFrom.Value + " and [" + filter + "]<=" + nuTo.Value;
              if (!filteredColumns.Contains(result))
              {
                filteredColumns.Add(result);
                lbxSelectedFilters.Items.Add(result);
              }
              else
              {
                MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
              }
            }
        }
        
        else if (table.Columns[filter].DataType == typeof(string))
        {
          if (chkStringEqual.Checked)
          {
            // Single quotes in the value are doubled so it stays one string literal. Example:
            // O'Neil gives "[Name]='O''Neil'". This branch runs no test Select before storing.
            result = "[" + filter + "]=" + "'" + cbxChoices.Text.Replace("'", "''") + "'";
            if (!filteredColumns.Contains(result))
            {
              filteredColumns.Add(result);
              lbxSelectedFilters.Items.Add(result);
            }
            else
            {
              MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
            }
          }
        }
        else if (table.Columns[filter].DataType == typeof(decimal))
        {
          if (chkDecimalEqual.Checked)
          {
            // The decimal value is quoted, and the Select test below rejects text that cannot be
            // compared with the column.
            result = "[" + filter + "]=" + "'" + cbxChoices.Text.Replace("'", "''") + "'";
            table.Select(result);
            if (!filteredColumns.Contains(result))
            {
              filteredColumns.Add(result);
              lbxSelectedFilters.Items.Add(result);
            }
            else
              MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
          }
          else
          {
            if (chkDecimalRange.Checked)
            {
              result = "[" + filter + "]>=" + nuDecimalFrom.Value + " and [" + filter + "]<=" + nuDecimalTo.Value;
              if (!filteredColumns.Contains(result))
              {
                filteredColumns.Add(result);
                lbxSelectedFilters.Items.Add(result);
              }
              else
                MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
          }
        }
        else if (table.Columns[filter].DataType == typeof(System.DateTime))
        {
          if (chkDateEqual.Checked)
          {
            // The chosen value is used as displayed in the combo, quoted, and tested with Select
            // before being stored.
            result = "[" + filter + "]=" + "'" + cbxChoices.Text.Replace("'", "''") + "'";
            table.Select(result);
            if (!filteredColumns.Contains(result))
            {
              filteredColumns.Add(result);
              lbxSelectedFilters.Items.Add(result);
            }
            else
              MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
          }
          else
          {
            if (chkDateRange.Checked)
            {
              // The dates are turned into text with DateTime's default string form. The range is
              // whole days: from the From day's midnight up to the midnight after the To day, so the
              // pickers' time of day cuts off no row and From and To may be the same day.
              result = "[" + filter + "]>=" + "'" + dtpFrom.Value.Date + "'" + " and [" + filter + "]<" + "'" + dtpTo.Value.Date.AddDays(1) + "'";
              if (!filteredColumns.Contains(result))
              {
                filteredColumns.Add(result);
                lbxSelectedFilters.Items.Add(result);
              }
              else
                MessageBox.Show("A filter has already been created for this column!", "Filter Alreader Created", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
          }
        }
      }
      catch (System.ArgumentException exception)
      {
        // Reports ArgumentException thrown while building or testing a filter, and stores nothing.
        MessageBox.Show("Argument Exception:\n\nDetails:\n" + exception.Message, "Star Report", MessageBoxButtons.OK,
             MessageBoxIcon.Error);
      }
      catch (System.Data.InvalidExpressionException exception)
      {
        // Syntax and evaluation errors from Select derive from InvalidExpressionException, so both
        // are reported here, and nothing is stored.
        MessageBox.Show("Invalid Filter:\n\nDetails:\n" + exception.Message, "Star Report", MessageBoxButtons.OK,
             MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Removes the selected expression from both the visible list and the duplicate set so they
    /// stay in step.
    /// </summary>
    private void btnRemoveFilter_Click(object sender, EventArgs e)
    {
      Utility.WaitCursor();

      if (lbxSelectedFilters.Items.Count == 0)
        MessageBox.Show("There are no filters to delete", "No Filters", MessageBoxButtons.OK, MessageBoxIcon.Information);
      else
      {
        if (lbxSelectedFilters.SelectedIndex != -1)
        {
          // The text is read before RemoveAt, because removing the item changes the selection.
          string selectedFilter = lbxSelectedFilters.Text;
          lbxSelectedFilters.Items.RemoveAt(lbxSelectedFilters.SelectedIndex);
          filteredColumns.Remove(selectedFilter);
        }
        else
          MessageBox.Show("Please select a filter to delete", "No Filter Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Only a Yes answer clears; No and Cancel leave every filter. The view itself changes only
    /// when OK is pressed.
    /// </summary>
    private void btnRemoveAll_Click(object sender, EventArgs e)
    {
      Utility.WaitCursor();

      if (lbxSelectedFilters.Items.Count > 0)
      {
        if (MessageBox.Show("Are you sure you want to remove all filters from this report?", "Confirm", MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question) == DialogResult.Yes)
        {
          filteredColumns.Clear();
          lbxSelectedFilters.Items.Clear();
        }
      }
    }

    /// <summary>
    /// Must be assigned before the form is shown, because the load handler and every filter action
    /// read it.
    /// </summary>
    public DataTable Table
    {
      get { return table; }
      set { table = value; }
    }

    /// <summary>
    /// Closes without touching the view's RowFilter or Sort.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      HasFilters = false;
      Close();
    }

    private void cbxChoices_BackColorChanged(object sender, EventArgs e)
    {
    }

    private void cbxChoices_ValueMemberChanged(object sender, EventArgs e)
    {
    }

    private void chkSort_CheckedChanged(object sender, EventArgs e)
    {
      // The sort controls are usable only while the box is checked; the panel starts disabled to
      // match the unchecked box.
      pnlSort.Enabled = chkSort.Checked;
    }
  }
}
