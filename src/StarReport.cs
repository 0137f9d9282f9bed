/*
 * Renders a report described by a Report object from a DataTable's rows, either to a printer
 * through PrintDocument page events or as one bitmap per page shown on screen, inside a user
 * control with page navigation, zoom and page thumbnails. Printing runs PrintPage, then Print and
 * PrintGroup, PrintGeneralListReport or PrintFreeForm on e.Graphics. The screen path runs
 * GenerateReport, whose PrintPage2 loops Print2 and the matching "2" helpers until hasMorePages is
 * false. Both paths resume each page at recordIndex and keep the last group keys in deltaText and
 * deltaText2 across pages. They also share one brush, pen and StringFormat that every draw call
 * reconfigures.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;

namespace UniverseReport 
{
	/// <summary>
	/// A user control that holds the toolbar, the page-thumbnail panel, the display surface and the
	/// status bar. It keeps the layout in report and the data in currentTable. The attributes give
	/// it a toolbox image, a custom designer and serializability.
	/// </summary>
	[Serializable()]
	[ToolboxBitmap(typeof(StarReport), "StarReport.png")]
	[Designer(typeof(StarReportDesigner))]
	public class StarReport : System.Windows.Forms.UserControl
	{		
		
		#region Constants

		/// <summary>
		/// Free-form layouts store positions and sizes in centimetres. The free-form routines set
		/// Graphics.PageUnit to Inch and multiply by this factor, so a point at X = 5 cm is drawn
		/// at 5 × 0.3937 ≈ 1.97 inches.
		/// </summary>
		private const float CENTIMETER_TO_INCH = 0.3937f;

		#endregion

		#region Components

        /// <summary>
        /// Container for the components created with it, the context menu and the tooltip, which
        /// Dispose releases with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UniverseReport.ThemedButton btnNextPage;
        private UniverseReport.ThemedButton btnPreviousPage;
        private UniverseReport.ThemedButton btnFirst;
        private UniverseReport.ThemedButton btnLast;
        private UniverseReport.ThemedButton btnZoomIn;
        private UniverseReport.ThemedButton btnZoomOut;
        private UniverseReport.ThemedButton btnFilter;
        private UniverseReport.ThemedButton btnPrint;
        private System.Windows.Forms.Button btnSample;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.StatusBar sb;
        private System.Windows.Forms.StatusBarPanel sbpCurrentPage;
        private System.Windows.Forms.StatusBarPanel sbpTotalPages;
        private System.Windows.Forms.StatusBarPanel sbpZoomFactor;
        private System.Windows.Forms.ToolTip tt;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.GroupBox grmMain;
        private System.Windows.Forms.NumericUpDown neColumns;
        private System.Windows.Forms.NumericUpDown neRows;
        private System.Windows.Forms.ComboBox cbxZoom;
        /// <summary>
        /// Holds the 1-based page number on show. Every navigation path (buttons, menu, thumbnails)
        /// only changes its Value, and its ValueChanged handler moves both the preview control and
        /// the display to that page. InitNumPagesControl sets its Maximum to the last run's page
        /// count.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nePages;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip cmStrip;
        private System.Windows.Forms.ToolStripMenuItem mnNextPage;
        private System.Windows.Forms.ToolStripMenuItem mnPreviousPage;
        private System.Windows.Forms.ToolStripMenuItem mnPrint;
        private System.Windows.Forms.ToolStripMenuItem mnFilter;
        private System.Windows.Forms.ToolStripMenuItem mnZoom;
        private System.Windows.Forms.ToolStripMenuItem mnAuto;
        private System.Windows.Forms.ToolStripMenuItem mn500;
        private System.Windows.Forms.ToolStripMenuItem mn200;
        private System.Windows.Forms.ToolStripMenuItem mn150;
        private System.Windows.Forms.ToolStripMenuItem mn100;
        private System.Windows.Forms.ToolStripMenuItem mn90;
        private System.Windows.Forms.ToolStripMenuItem mn80;
        private System.Windows.Forms.ToolStripMenuItem mn75;
        private System.Windows.Forms.ToolStripMenuItem mn70;
        private System.Windows.Forms.ToolStripMenuItem mnMultiplePages;
        private System.Windows.Forms.ToolStripMenuItem mn60;
        private System.Windows.Forms.ToolStripMenuItem mn50;
        private System.Windows.Forms.ToolStripMenuItem mn40;
        private System.Windows.Forms.ToolStripMenuItem mn30;
        private System.Windows.Forms.ToolStripMenuItem mn1x1;
        private System.Windows.Forms.ToolStripMenuItem mn1x2;
        private System.Windows.Forms.ToolStripMenuItem mn1x3;
        private System.Windows.Forms.ToolStripMenuItem mn2x1;
        private System.Windows.Forms.ToolStripMenuItem mn2x2;
        private System.Windows.Forms.ToolStripMenuItem mn2x3;
        /// <summary>
        /// Preview control whose StartPage, Rows, Columns and Zoom follow nePages, neRows,
        /// neColumns and the zoom combo. It starts hidden, so the display that fills the same group
        /// box shows the bitmap pages instead.
        /// </summary>
        private System.Windows.Forms.PrintPreviewControl pp;
		/// <summary>
		/// Shared brush, the same object as report.Settings.MyBrush after Init. Fill and text
		/// routines set its Color first, so no caller can rely on its color after any draw call.
		/// </summary>
		private System.Drawing.SolidBrush myBrush;
		private System.Windows.Forms.Button btnTablePicker;
		/// <summary>
		/// Screen surface for rendered pages: Print2 adds one PictureBox per page to
		/// display.PageImages, and nePages_ValueChanged asks it for a page by 0-based index.
		/// </summary>
		private Display display;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private UniverseReport.ThemedButton btnPrintPreview;
		/// <summary>
		/// Shared pen, the same object as report.Settings.LinePen after Init. Routines overwrite
		/// its width and color for each use, and the grand-total rule widens it by 2 and then
		/// narrows it back.
		/// </summary>
		private System.Drawing.Pen linePen;
		#endregion Components
		
		/// <summary>
		/// Loop flag for PrintPage2. GenerateReport sets it true, Print2 or PrintFreeForm2 clears
		/// it once the final page is drawn, and PrintPage2 stops calling Print2 when it is false.
		/// </summary>
		private bool hasMorePages = true;
		/// <summary>
		/// Page geometry the screen renderer uses in place of PrintPageEventArgs bounds. In
		/// portrait the left and top margins are 48, so 48 + 720 = 768 is the right edge and 48 +
		/// 960 = 1008 the bottom edge of an 816 × 1056 bitmap. Print2 rewrites these for each
		/// orientation, and Reset restores the values set here.
		/// </summary>
		private int marginBounds_Left = 48;
		private int marginBounds_Width = 720;
		private int marginBounds_Right = 768;
		private int marginBounds_Top = 48;
		private int marginBounds_Bottom = 1008;
		private int marginBounds_Height = 960;
		private	int	marginBounds_X = 48;
		private	int marginBounds_Y = 49;
		
		private int pageBounds_Width = 816;
		private int pageBounds_Height = 1056;
		private int leftMargin = 48; 

		/// <summary>
		/// Last group key and subgroup key printed by the grouped routines. They are fields so that
		/// a group running onto the next page is not headed again. Both are cleared before the
		/// grand totals and by Reset, so the next run prints its first group heading.
		/// </summary>
		private string deltaText = string.Empty;
		private string deltaText2 = string.Empty;

		#region Objects
		/// <summary>
		/// One filter dialog is reused for every filter request, so its choices remain until Reset
		/// clears them.
		/// </summary>
		private frmFilter filter = new frmFilter();
		/// <summary>
		/// Scratch rectangle passed by ref to the text-section drawers, which overwrite all four of
		/// its fields.
		/// </summary>
		private Rectangle rect = new Rectangle(0,0,0,0);
		/// <summary>
		/// Init attaches PrintPage and QueryPageSettings to the instance held here at that moment.
		/// document.Print and the preview dialog both render through those handlers.
		/// </summary>
		private PrintDocument document = new PrintDocument();
		private PrintPreviewDialog printPreview = new PrintPreviewDialog();
		private PrintDialog printDialog = new PrintDialog();
		private PrinterSettings printerSettings = new PrinterSettings();
		private PageSettings pageSettings = new PageSettings();
		/// <summary>
		/// Table being reported. Its DefaultView (filter and sort) decides which rows are drawn and
		/// in what order. PrintPage and PrintPage2 clear the view's RowFilter after the last page,
		/// so a filter lasts for one run.
		/// </summary>
		private DataTable currentTable = null;
		/// <summary>
		/// One StringFormat shared by all cell and section drawing. Each draw call sets alignment,
		/// line alignment, flags and trimming from the item's CellFormat just before DrawString.
		/// </summary>
		private StringFormat defaultStringFormat  = new StringFormat();
		#endregion Objects

		#region Fields
		/// <summary>
		/// 1-based number of the page being rendered. It rises after each non-final page; on the
		/// final page it is copied to numPages and then set back to 1 for the next run.
		/// </summary>
		private int currentPage = 1;
		/// <summary>
		/// Page count of the last finished run. InitNumPagesControl turns it into nePages.Maximum,
		/// and the status bar shows it.
		/// </summary>
		private int numPages = 1;
		private string reportName = string.Empty;
		private Report report = new Report();
		/// <summary>
		/// Index into currentTable.DefaultView where the next page starts. Each page routine
		/// returns the index after its last drawn record and the caller stores it back here. 0
		/// marks the start of a run, which is also how Print and Print2 recognise the first page.
		/// </summary>
		private int recordIndex = 0;
		/// <summary>
		/// X offset inside pnlPage for every page-thumbnail button.
		/// </summary>
		private int pageButtonX = 8;
		#endregion

		#region public
		/// <summary>
		/// InitializeComponent must run first, because Init selects a zoom item and uses controls
		/// that it creates.
		/// </summary>
		public StarReport()
		{
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// Builds the child controls and wires their events, with layout suspended until the end.
		/// The Fill-docked group box is added to the control before the Top toolbar and the Bottom
		/// status bar, so docking gives those two their edges and the group box the space left
		/// over. The zoom combo's 13 items run from "Auto" at index 0 to "30%" at index 12, the
		/// order that cbxZoom_SelectedIndexChanged and ZoomItemsClicked rely on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StarReport));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.display = new Display();
			this.pnlPage = new System.Windows.Forms.Panel();
			this.btnSample = new System.Windows.Forms.Button();
			this.pp = new System.Windows.Forms.PrintPreviewControl();
			this.cmStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnNextPage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPreviousPage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.mn500 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn200 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn150 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn100 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn90 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn80 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn75 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn70 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn60 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn50 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn40 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn30 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnMultiplePages = new System.Windows.Forms.ToolStripMenuItem();
			this.mn1x1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn1x2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn1x3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn2x1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn2x2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mn2x3 = new System.Windows.Forms.ToolStripMenuItem();
			this.sb = new System.Windows.Forms.StatusBar();
			this.sbpCurrentPage = new System.Windows.Forms.StatusBarPanel();
			this.sbpTotalPages = new System.Windows.Forms.StatusBarPanel();
			this.sbpZoomFactor = new System.Windows.Forms.StatusBarPanel();
			this.tt = new System.Windows.Forms.ToolTip(this.components);
			this.btnTablePicker = new System.Windows.Forms.Button();
			this.btnPrintPreview = new UniverseReport.ThemedButton();
			this.btnNextPage = new UniverseReport.ThemedButton();
			this.btnPreviousPage = new UniverseReport.ThemedButton();
			this.btnFirst = new UniverseReport.ThemedButton();
			this.btnLast = new UniverseReport.ThemedButton();
			this.btnZoomIn = new UniverseReport.ThemedButton();
			this.btnZoomOut = new UniverseReport.ThemedButton();
			this.btnFilter = new UniverseReport.ThemedButton();
			this.btnPrint = new UniverseReport.ThemedButton();
			this.grmMain = new System.Windows.Forms.GroupBox();
			this.nePages = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.neColumns = new System.Windows.Forms.NumericUpDown();
			this.neRows = new System.Windows.Forms.NumericUpDown();
			this.cbxZoom = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.groupBox2.SuspendLayout();
			this.pnlPage.SuspendLayout();
			this.cmStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbpCurrentPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalPages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpZoomFactor)).BeginInit();
			this.grmMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nePages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.neColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.neRows)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.display);
			this.groupBox2.Controls.Add(this.pnlPage);
			this.groupBox2.Controls.Add(this.pp);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 59);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(616, 319);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// display
			// 
			this.display.BackColor = System.Drawing.Color.White;
			this.display.Dock = System.Windows.Forms.DockStyle.Fill;
			this.display.Location = new System.Drawing.Point(115, 17);
			this.display.Name = "display";
			this.display.Size = new System.Drawing.Size(498, 299);
			this.display.TabIndex = 1;
			// 
			// pnlPage
			// 
			this.pnlPage.AutoScroll = true;
			this.pnlPage.BackColor = System.Drawing.SystemColors.Control;
			this.pnlPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPage.Controls.Add(this.btnSample);
			this.pnlPage.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlPage.Location = new System.Drawing.Point(3, 17);
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = new System.Drawing.Size(112, 299);
			this.pnlPage.TabIndex = 1;
			this.tt.SetToolTip(this.pnlPage, "Pages Tab");
			this.pnlPage.Click += new System.EventHandler(this.pnlPage_Click);
			// 
			// btnSample
			// 
			this.btnSample.BackColor = System.Drawing.Color.White;
			this.btnSample.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSample.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSample.Image = global::UniverseReport.Properties.Resources.Report;
			this.btnSample.Location = new System.Drawing.Point(6, 8);
			this.btnSample.Name = "btnSample";
			this.btnSample.Size = new System.Drawing.Size(63, 72);
			this.btnSample.TabIndex = 0;
			this.btnSample.Text = "Page 1";
			this.btnSample.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSample.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.tt.SetToolTip(this.btnSample, "Page 1");
			this.btnSample.UseVisualStyleBackColor = false;
			this.btnSample.Visible = false;
			// 
			// pp
			// 
			this.pp.BackColor = System.Drawing.Color.White;
			this.pp.ContextMenuStrip = this.cmStrip;
			this.pp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pp.Location = new System.Drawing.Point(3, 17);
			this.pp.Name = "pp";
			this.pp.Size = new System.Drawing.Size(610, 299);
			this.pp.TabIndex = 2;
			this.pp.Visible = false;
			// 
			// cmStrip
			// 
			this.cmStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnNextPage,
				this.mnPreviousPage,
				this.mnPrint,
				this.mnFilter,
				this.mnZoom,
				this.mnMultiplePages});
			this.cmStrip.Name = "cmStrip";
			this.cmStrip.Size = new System.Drawing.Size(158, 136);
			this.cmStrip.Opening += new System.ComponentModel.CancelEventHandler(this.cmStrip_Opening);
			this.cmStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmStrip_ItemClicked);
			// 
			// mnNextPage
			// 
			this.mnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("mnNextPage.Image")));
			this.mnNextPage.Name = "mnNextPage";
			this.mnNextPage.Size = new System.Drawing.Size(157, 22);
			this.mnNextPage.Text = "Next Page";
			// 
			// mnPreviousPage
			// 
			this.mnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("mnPreviousPage.Image")));
			this.mnPreviousPage.Name = "mnPreviousPage";
			this.mnPreviousPage.Size = new System.Drawing.Size(157, 22);
			this.mnPreviousPage.Text = "Previous Page";
			// 
			// mnPrint
			// 
			this.mnPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnPrint.Image")));
			this.mnPrint.Name = "mnPrint";
			this.mnPrint.Size = new System.Drawing.Size(157, 22);
			this.mnPrint.Text = "Print...";
			// 
			// mnFilter
			// 
			this.mnFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnFilter.Image")));
			this.mnFilter.Name = "mnFilter";
			this.mnFilter.Size = new System.Drawing.Size(157, 22);
			this.mnFilter.Text = "Filter Report...";
			// 
			// mnZoom
			// 
			this.mnZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnAuto,
				this.mn500,
				this.mn200,
				this.mn150,
				this.mn100,
				this.mn90,
				this.mn80,
				this.mn75,
				this.mn70,
				this.mn60,
				this.mn50,
				this.mn40,
				this.mn30});
			this.mnZoom.Image = ((System.Drawing.Image)(resources.GetObject("mnZoom.Image")));
			this.mnZoom.Name = "mnZoom";
			this.mnZoom.Size = new System.Drawing.Size(157, 22);
			this.mnZoom.Text = "Zoom";
			// 
			// mnAuto
			// 
			this.mnAuto.Name = "mnAuto";
			this.mnAuto.Size = new System.Drawing.Size(114, 22);
			this.mnAuto.Text = "Auto";
			this.mnAuto.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn500
			// 
			this.mn500.Name = "mn500";
			this.mn500.Size = new System.Drawing.Size(114, 22);
			this.mn500.Text = "500%";
			this.mn500.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn200
			// 
			this.mn200.Name = "mn200";
			this.mn200.Size = new System.Drawing.Size(114, 22);
			this.mn200.Text = "200%";
			this.mn200.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn150
			// 
			this.mn150.Name = "mn150";
			this.mn150.Size = new System.Drawing.Size(114, 22);
			this.mn150.Text = "150%";
			this.mn150.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn100
			// 
			this.mn100.Name = "mn100";
			this.mn100.Size = new System.Drawing.Size(114, 22);
			this.mn100.Text = "100%";
			this.mn100.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn90
			// 
			this.mn90.Name = "mn90";
			this.mn90.Size = new System.Drawing.Size(114, 22);
			this.mn90.Text = "  90%";
			this.mn90.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn80
			// 
			this.mn80.Name = "mn80";
			this.mn80.Size = new System.Drawing.Size(114, 22);
			this.mn80.Text = "  80%";
			this.mn80.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn75
			// 
			this.mn75.Name = "mn75";
			this.mn75.Size = new System.Drawing.Size(114, 22);
			this.mn75.Text = "  75%";
			this.mn75.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn70
			// 
			this.mn70.Name = "mn70";
			this.mn70.Size = new System.Drawing.Size(114, 22);
			this.mn70.Text = "  70%";
			this.mn70.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn60
			// 
			this.mn60.Name = "mn60";
			this.mn60.Size = new System.Drawing.Size(114, 22);
			this.mn60.Text = "  60%";
			this.mn60.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn50
			// 
			this.mn50.Name = "mn50";
			this.mn50.Size = new System.Drawing.Size(114, 22);
			this.mn50.Text = "  50%";
			this.mn50.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn40
			// 
			this.mn40.Name = "mn40";
			this.mn40.Size = new System.Drawing.Size(114, 22);
			this.mn40.Text = "  40%";
			this.mn40.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mn30
			// 
			this.mn30.Name = "mn30";
			this.mn30.Size = new System.Drawing.Size(114, 22);
			this.mn30.Text = "  30%";
			this.mn30.Click += new System.EventHandler(this.ZoomItemsClicked);
			// 
			// mnMultiplePages
			// 
			this.mnMultiplePages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mn1x1,
				this.mn1x2,
				this.mn1x3,
				this.mn2x1,
				this.mn2x2,
				this.mn2x3});
			this.mnMultiplePages.Image = ((System.Drawing.Image)(resources.GetObject("mnMultiplePages.Image")));
			this.mnMultiplePages.Name = "mnMultiplePages";
			this.mnMultiplePages.Size = new System.Drawing.Size(157, 22);
			this.mnMultiplePages.Text = "Multiple Pages";
			// 
			// mn1x1
			// 
			this.mn1x1.Name = "mn1x1";
			this.mn1x1.Size = new System.Drawing.Size(109, 22);
			this.mn1x1.Text = "1 x 1";
			this.mn1x1.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// mn1x2
			// 
			this.mn1x2.Name = "mn1x2";
			this.mn1x2.Size = new System.Drawing.Size(109, 22);
			this.mn1x2.Text = "1 x 2";
			this.mn1x2.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// mn1x3
			// 
			this.mn1x3.Name = "mn1x3";
			this.mn1x3.Size = new System.Drawing.Size(109, 22);
			this.mn1x3.Text = "1 x 3";
			this.mn1x3.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// mn2x1
			// 
			this.mn2x1.Name = "mn2x1";
			this.mn2x1.Size = new System.Drawing.Size(109, 22);
			this.mn2x1.Text = "2 x 1";
			this.mn2x1.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// mn2x2
			// 
			this.mn2x2.Name = "mn2x2";
			this.mn2x2.Size = new System.Drawing.Size(109, 22);
			this.mn2x2.Text = "2 x 2";
			this.mn2x2.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// mn2x3
			// 
			this.mn2x3.Name = "mn2x3";
			this.mn2x3.Size = new System.Drawing.Size(109, 22);
			this.mn2x3.Text = "2 x 3";
			this.mn2x3.Click += new System.EventHandler(this.MultiplyItemsClicked);
			// 
			// sb
			// 
			this.sb.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sb.Location = new System.Drawing.Point(0, 378);
			this.sb.Name = "sb";
			this.sb.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.sbpCurrentPage,
				this.sbpTotalPages,
				this.sbpZoomFactor});
			this.sb.ShowPanels = true;
			this.sb.Size = new System.Drawing.Size(616, 22);
			this.sb.SizingGrip = false;
			this.sb.TabIndex = 10;
			// 
			// sbpCurrentPage
			// 
			this.sbpCurrentPage.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpCurrentPage.Icon")));
			this.sbpCurrentPage.Name = "sbpCurrentPage";
			this.sbpCurrentPage.Text = "Current Page No.:";
			this.sbpCurrentPage.ToolTipText = "The current page number";
			this.sbpCurrentPage.Width = 170;
			// 
			// sbpTotalPages
			// 
			this.sbpTotalPages.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpTotalPages.Icon")));
			this.sbpTotalPages.Name = "sbpTotalPages";
			this.sbpTotalPages.Text = "Total Pages:";
			this.sbpTotalPages.Width = 120;
			// 
			// sbpZoomFactor
			// 
			this.sbpZoomFactor.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpZoomFactor.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpZoomFactor.Icon")));
			this.sbpZoomFactor.Name = "sbpZoomFactor";
			this.sbpZoomFactor.Text = "Zoom Factor:";
			this.sbpZoomFactor.Width = 326;
			// 
			// tt
			// 
			this.tt.IsBalloon = true;
			// 
			// btnTablePicker
			// 
			this.btnTablePicker.Location = new System.Drawing.Point(128, 43);
			this.btnTablePicker.Name = "btnTablePicker";
			this.btnTablePicker.Size = new System.Drawing.Size(104, 10);
			this.btnTablePicker.TabIndex = 35;
			this.tt.SetToolTip(this.btnTablePicker, "Select Rows and Columns");
			this.btnTablePicker.UseVisualStyleBackColor = true;
			this.btnTablePicker.Visible = false;
			this.btnTablePicker.Click += new System.EventHandler(this.btnTablePicker_Click);
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintPreview.Image")));
			this.btnPrintPreview.Location = new System.Drawing.Point(550, 16);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(25, 25);
			this.btnPrintPreview.TabIndex = 37;
			this.tt.SetToolTip(this.btnPrintPreview, "Preview Report");
			this.btnPrintPreview.UseVisualStyleBackColor = true;
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			// 
			// btnNextPage
			// 
			this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
			this.btnNextPage.Location = new System.Drawing.Point(302, 16);
			this.btnNextPage.Name = "btnNextPage";
			this.btnNextPage.Size = new System.Drawing.Size(25, 25);
			this.btnNextPage.TabIndex = 3;
			this.tt.SetToolTip(this.btnNextPage, "Go to Next Page");
			this.btnNextPage.UseVisualStyleBackColor = true;
			this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
			// 
			// btnPreviousPage
			// 
			this.btnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.Image")));
			this.btnPreviousPage.Location = new System.Drawing.Point(278, 16);
			this.btnPreviousPage.Name = "btnPreviousPage";
			this.btnPreviousPage.Size = new System.Drawing.Size(25, 25);
			this.btnPreviousPage.TabIndex = 3;
			this.tt.SetToolTip(this.btnPreviousPage, "Go to Previous Page");
			this.btnPreviousPage.UseVisualStyleBackColor = true;
			this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
			this.btnFirst.Location = new System.Drawing.Point(253, 16);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(25, 25);
			this.btnFirst.TabIndex = 3;
			this.tt.SetToolTip(this.btnFirst, "Go to First Page");
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// btnLast
			// 
			this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
			this.btnLast.Location = new System.Drawing.Point(326, 16);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(25, 25);
			this.btnLast.TabIndex = 31;
			this.tt.SetToolTip(this.btnLast, "Go to Last Page");
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomIn.Image")));
			this.btnZoomIn.Location = new System.Drawing.Point(375, 16);
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Size = new System.Drawing.Size(25, 25);
			this.btnZoomIn.TabIndex = 30;
			this.tt.SetToolTip(this.btnZoomIn, "Zoom In");
			this.btnZoomIn.UseVisualStyleBackColor = true;
			this.btnZoomIn.Visible = false;
			this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomOut.Image")));
			this.btnZoomOut.Location = new System.Drawing.Point(400, 16);
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new System.Drawing.Size(25, 25);
			this.btnZoomOut.TabIndex = 29;
			this.tt.SetToolTip(this.btnZoomOut, "Zoom Out");
			this.btnZoomOut.UseVisualStyleBackColor = true;
			this.btnZoomOut.Visible = false;
			this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
			// 
			// btnFilter
			// 
			this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
			this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFilter.Location = new System.Drawing.Point(440, 16);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(101, 25);
			this.btnFilter.TabIndex = 28;
			this.btnFilter.Text = "Filter Table";
			this.tt.SetToolTip(this.btnFilter, "Filter Records in table");
			this.btnFilter.UseVisualStyleBackColor = true;
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
			this.btnPrint.Location = new System.Drawing.Point(576, 16);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(25, 25);
			this.btnPrint.TabIndex = 27;
			this.tt.SetToolTip(this.btnPrint, "Print Report");
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// grmMain
			// 
			this.grmMain.Controls.Add(this.nePages);
			this.grmMain.Controls.Add(this.btnPrintPreview);
			this.grmMain.Controls.Add(this.btnTablePicker);
			this.grmMain.Controls.Add(this.label4);
			this.grmMain.Controls.Add(this.label3);
			this.grmMain.Controls.Add(this.label2);
			this.grmMain.Controls.Add(this.label1);
			this.grmMain.Controls.Add(this.btnNextPage);
			this.grmMain.Controls.Add(this.btnPreviousPage);
			this.grmMain.Controls.Add(this.btnFirst);
			this.grmMain.Controls.Add(this.btnLast);
			this.grmMain.Controls.Add(this.btnZoomIn);
			this.grmMain.Controls.Add(this.btnZoomOut);
			this.grmMain.Controls.Add(this.btnFilter);
			this.grmMain.Controls.Add(this.btnPrint);
			this.grmMain.Controls.Add(this.neColumns);
			this.grmMain.Controls.Add(this.neRows);
			this.grmMain.Controls.Add(this.cbxZoom);
			this.grmMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.grmMain.Location = new System.Drawing.Point(0, 0);
			this.grmMain.Name = "grmMain";
			this.grmMain.Size = new System.Drawing.Size(616, 59);
			this.grmMain.TabIndex = 12;
			this.grmMain.TabStop = false;
			// 
			// nePages
			// 
			this.nePages.Location = new System.Drawing.Point(8, 22);
			this.nePages.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.nePages.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nePages.Name = "nePages";
			this.nePages.Size = new System.Drawing.Size(48, 21);
			this.nePages.TabIndex = 20;
			this.nePages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nePages.Value = new decimal(new int[] {1, 0, 0, 0});
			this.nePages.ValueChanged += new System.EventHandler(this.nePages_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(188, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(22, 11);
			this.label4.TabIndex = 34;
			this.label4.Text = "Col:";
			this.label4.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(130, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 11);
			this.label3.TabIndex = 34;
			this.label3.Text = "Row:";
			this.label3.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 11);
			this.label2.TabIndex = 33;
			this.label2.Text = "Page:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(73, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 11);
			this.label1.TabIndex = 32;
			this.label1.Text = "Zoom:";
			this.label1.Visible = false;
			// 
			// neColumns
			// 
			this.neColumns.Location = new System.Drawing.Point(184, 19);
			this.neColumns.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.neColumns.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.neColumns.Name = "neColumns";
			this.neColumns.Size = new System.Drawing.Size(48, 21);
			this.neColumns.TabIndex = 21;
			this.neColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.neColumns.Value = new decimal(new int[] {1, 0, 0, 0});
			this.neColumns.Visible = false;
			this.neColumns.ValueChanged += new System.EventHandler(this.neColumns_ValueChanged);
			// 
			// neRows
			// 
			this.neRows.Location = new System.Drawing.Point(128, 19);
			this.neRows.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.neRows.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.neRows.Name = "neRows";
			this.neRows.Size = new System.Drawing.Size(48, 21);
			this.neRows.TabIndex = 22;
			this.neRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.neRows.Value = new decimal(new int[] {1, 0, 0, 0});
			this.neRows.Visible = false;
			this.neRows.ValueChanged += new System.EventHandler(this.neRows_ValueChanged);
			// 
			// cbxZoom
			// 
			this.cbxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxZoom.Items.AddRange(new object[] {
				"Auto",
				"500%",
				"200%",
				"150%",
				"100%",
				"90%",
				"80%",
				"75%",
				"70%",
				"60%",
				"50%",
				"40%",
				"30%"});
			this.cbxZoom.Location = new System.Drawing.Point(70, 23);
			this.cbxZoom.Name = "cbxZoom";
			this.cbxZoom.Size = new System.Drawing.Size(51, 21);
			this.cbxZoom.TabIndex = 19;
			this.cbxZoom.Visible = false;
			this.cbxZoom.SelectedIndexChanged += new System.EventHandler(this.cbxZoom_SelectedIndexChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(100, 50);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(100, 50);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(0, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(100, 50);
			this.pictureBox3.TabIndex = 0;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.InitialImage")));
			this.pictureBox4.Location = new System.Drawing.Point(0, 0);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(100, 50);
			this.pictureBox4.TabIndex = 0;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.InitialImage")));
			this.pictureBox5.Location = new System.Drawing.Point(0, 0);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(100, 50);
			this.pictureBox5.TabIndex = 0;
			this.pictureBox5.TabStop = false;
			// 
			// StarReport
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grmMain);
			this.Controls.Add(this.sb);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "StarReport";
			this.Size = new System.Drawing.Size(616, 400);
			this.Resize += new System.EventHandler(this.StarReport_Resize);
			this.groupBox2.ResumeLayout(false);
			this.pnlPage.ResumeLayout(false);
			this.cmStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sbpCurrentPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalPages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpZoomFactor)).EndInit();
			this.grmMain.ResumeLayout(false);
			this.grmMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nePages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.neColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.neRows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// When called from Dispose(), releases the container's components (the context menu and
		/// the tooltip). The base call then disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hooks the document's page events, points the preview dialog at the document, and selects
		/// zoom index 4, which fires cbxZoom_SelectedIndexChanged (zoom 1.0, status bar refresh).
		/// It then creates the shared brush and pen from the row-separator settings and stores each
		/// in both the settings and the fields, so LoadLayout can hand the same objects to a newly
		/// loaded Report. Every call adds the two event handlers again.
		/// </summary>
		public void Init()
		{
			document.PrintPage += new PrintPageEventHandler(this.PrintPage);
			document.QueryPageSettings	+= new QueryPageSettingsEventHandler(this.QueryPageSettings);
			printPreview.Document = document;
			cbxZoom.SelectedIndex = 4;

			report.Settings.MyBrush = new System.Drawing.SolidBrush(report.Settings.RowSeparatorLine.Color);
			myBrush = report.Settings.MyBrush;

			report.Settings.LinePen = new Pen(myBrush,report.Settings.RowSeparatorLine.Thickness);
			linePen = report.Settings.LinePen;
		}
		/// <summary>
		/// The designer writes the contents of this Report into the form's code rather than
		/// assigning a new object. There is no setter; LoadLayout replaces the object behind it.
		/// </summary>
		[Category("Report Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Report Report
		{
			get{return report;}
		}
		/// <summary>
		/// Table used by the filter button, the context menu and the grouped last-row checks.
		/// Setting it draws nothing until a print or generate call.
		/// </summary>
		[Browsable(false)]
		public DataTable DataTable
		{
			get{return currentTable;}
			set{currentTable = value;}
		}
		/// <summary>
		/// A dialog assigned here is pointed at this control's document, so it previews through
		/// PrintPage like the built-in one.
		/// </summary>
		[Browsable(false)]
		public PrintPreviewDialog PrintPreviewDialog
		{
			get{return printPreview;}
			set
			{
				printPreview = value;
				printPreview.Document = document;
			}
		}
		/// <summary>
		/// Replacing the document does not move the PrintPage and QueryPageSettings handlers that
		/// Init attached to the earlier one.
		/// </summary>
		[Browsable(false)]
		public PrintDocument PrintDocument
		{
			get{return document;}
			set{document = value;}
		}
		[Browsable(false)]
		public PrinterSettings PrinterSettings
		{
			get{return printerSettings;}
			set
			{
				printerSettings = value;
			}
		}
		/// <summary>
		/// QueryPageSettings hands these settings to every printed page, and their Landscape flag
		/// picks the bitmap orientation in Print2.
		/// </summary>
		[Browsable(false)]
		public PageSettings PageSettings
		{
			get{return pageSettings;}
			set
			{
				pageSettings = value;
			}
		}
		[Browsable(false)]
		public PrintPreviewControl PrintPreviewControl
		{
			get{return pp;}
			set
			{
				pp = value;
			}
		}
		/// <summary>
		/// Writes the page, the page count and the zoom into the status panels. It reads
		/// cbxZoom.SelectedItem, so a zoom item must be selected first, which Init does.
		/// </summary>
		private void UpdateStatusbar()
		{
			sbpCurrentPage.Text = "Current Page No.: " + nePages.Value.ToString();
			sbpTotalPages.Text = "Total Pages: " + numPages.ToString();
			sbpZoomFactor.Text = "Zoom Factor: " + cbxZoom.SelectedItem.ToString();
		}

		/// <summary>
		/// Designer convention: a ShouldSerialize method named after a property that returns false
		/// keeps that property out of the code the designer writes. This one covers
		/// PrinterSettings; the next method does the same for PrintDocument.
		/// </summary>
		public bool ShouldSerializePrinterSettings()
		{
			return false;
		}
		public bool ShouldSerializePrintDocument()
		{
			return false;
		}
		/// <summary>
		/// Opens the preview dialog only when a printer exists. Otherwise PrinterInstalled has
		/// already shown its message, so the empty branch has nothing left to do.
		/// </summary>
		public void ShowPreviewDialog()
		{
			if(!PrinterInstalled())
			{
			}
			else printPreview.ShowDialog();
		}
		/// <summary>
		/// Returns the control to a blank layout: empties the layout collections, sets portrait
		/// orientation and the portrait page geometry, clears group keys and filters, and puts the
		/// settings back to their defaults.
		/// </summary>
		public void Reset()
		{
			report.Data.Group.RowCellInfos.Clear();
			report.Data.SubGroup.Columns.Clear();
			report.Data.SubGroup.RowCellInfos.Clear();
			report.Data.SubGroup.SkipPageOnChange = false;
			report.Data.SubGroup2.Columns.Clear();
			report.Data.SubGroup2.RowCellInfos.Clear();
			report.Data.ColumnCellCollection.Clear();
			report.Data.TextSections.Clear();
			report.Data.Lines.Clear();
			report.Data.FreeFormCells.Clear();
			report.Data.Rectangles.Clear();
			report.Data.Images.Clear();
		
			// Portrait makes the next Print2 take its portrait branch, which keeps the left and
			// top margin fields as restored below.
			PageSettings.Landscape = false;
			
			deltaText = string.Empty;
			deltaText2 = string.Empty;
			marginBounds_Left = 48;
			marginBounds_Width = 720;
			marginBounds_Right = 768;
			marginBounds_Top = 48;
			marginBounds_Bottom = 1008;
			marginBounds_Height = 960;
			marginBounds_X = 48;
			marginBounds_Y = 49;
			pageBounds_Width = 816;
			pageBounds_Height = 1056;
			leftMargin = 48; 

			report.Settings.OutlineTable = true;
			report.Settings.CalculatedField = string.Empty;
			report.Settings.PrintHeading = PrintHeading.OnFirstPage;
			report.Settings.ReportType = ReportType.GeneralList;
			report.Settings.UseTableInFreeForm = false;
			report.Settings.PrintRowSeparator = true;
		
			report.Settings.ReportDate = PrintReportDateLocation.RightTop;
		
		
			// A fresh StringFormat drops whatever alignment and flags the last drawn cell left
			// behind.
			defaultStringFormat = new StringFormat();

			report.Settings.PrintPageNumbers = true;
			report.Settings.SumText = "Total:";
			report.Settings.AverageText = "Average:";
			report.Settings.CountText = "Count:";
			report.Settings.MaximumText = "Max:";
			report.Settings.MinimumText = "Min:";
			// Clears the criteria kept in the reused filter dialog.
			if(filter!=null)filter.ClearFilters();
			report.Settings.PrintTotalRecords = false;
			report.Settings.RowSeparatorLine.Thickness = 1;
			report.Settings.RowSeparatorLine.Color = Color.Black;
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Runs before each printed page and gives it the shared pageSettings object, so
		/// orientation and margins set through the PageSettings property apply to every page.
		/// </summary>
		private void QueryPageSettings(object sender,QueryPageSettingsEventArgs e)
		{
			e.PageSettings = pageSettings;
		}
		/// <summary>
		/// Steps the zoom down by 0.1 only while the result stays above zero, so from 0.15 it goes
		/// to about 0.05 and then stops. The status text is zoom × 100 truncated to an integer,
		/// e.g. 0.75 shows as 75.
		/// </summary>
		private void btnZoomOut_Click(object sender, System.EventArgs e)
		{
			if(pp.Zoom - .1 > 0)
				pp.Zoom -= .1;
			sbpZoomFactor.Text = "Zoom Factor: " + ((int)(pp.Zoom * 100)).ToString();
		}
		/// <summary>
		/// Zooming in has no upper bound; each click adds 0.1.
		/// </summary>
		private void btnZoomIn_Click(object sender, System.EventArgs e)
		{
			pp.Zoom += .1;
			sbpZoomFactor.Text = "Zoom Factor: " + ((int)(pp.Zoom * 100)).ToString();
		}
		/// <summary>
		/// Only a positive page count changes the maximum. Setting Maximum below the current Value
		/// makes the NumericUpDown clamp Value down to it, which fires nePages_ValueChanged.
		/// </summary>
		private void InitNumPagesControl()
		{
			if(numPages > 0)
				nePages.Maximum = numPages;
		}
		private void cm_Popup(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Moves one page forward through nePages, whose ValueChanged handler shows the page. At
		/// the last page it only disables the menu item.
		/// </summary>
		private void NextPage()
		{
			if(nePages.Value < nePages.Maximum)
			{
				mnNextPage.Enabled = true;
				nePages.Value++;
			}
			else mnNextPage.Enabled = false;
		}
		private void btnPreviousPage_Click(object sender, System.EventArgs e)
		{
			PreviousPage();
		}
		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			FirstPage();
		}
		private void btnLast_Click(object sender, System.EventArgs e)
		{
			LastPage();
		}
		private void btnNextPage_Click(object sender, System.EventArgs e)
		{
			NextPage();
		}
		/// <summary>
		/// Setting Value to Minimum moves to page 1; any exception raised by the change handlers is
		/// swallowed.
		/// </summary>
		private void FirstPage()
		{
			try
			{
				nePages.Value = nePages.Minimum;
			}
			catch{;}
		}
		/// <summary>
		/// Jumps to nePages.Maximum, which InitNumPagesControl keeps equal to the page count of the
		/// last run.
		/// </summary>
		private void LastPage()
		{
			try
			{
				nePages.Value = nePages.Maximum;	
			}
			catch{;}
		}
		/// <summary>
		/// At page 1 this disables Previous and re-enables Next; otherwise it steps back one page
		/// through nePages.
		/// </summary>
		private void PreviousPage()
		{			
			if(nePages.Value > nePages.Minimum)
			{
				mnPreviousPage.Enabled = true;
				nePages.Value--;
			}
			else
			{
				mnPreviousPage.Enabled = false;
				mnNextPage.Enabled = true;
			}
		}
		/// <summary>
		/// Thumbnail buttons carry their 1-based page number in Tag, which AddPageButtons sets. A
		/// Button sender whose Tag parses as an int moves nePages to that page; e.g. Tag 3 shows
		/// the bitmap at index 2.
		/// </summary>
		private void PageButtons_Click(object sender, System.EventArgs e)
		{
			int pageIndex = 0;
			if(sender != null && sender is Button)
			{
				if(((Button)sender).Tag == null)return ;
				if(int.TryParse(((Button)sender).Tag.ToString(), out pageIndex))
				{
					nePages.Value = pageIndex;
				}
			}
		}
		/// <summary>
		/// Needs a table with at least one row. After the modal filter dialog closes, it rebuilds
		/// every screen page through GenerateReport.
		/// </summary>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			if(this.DataTable == null || this.DataTable.Rows.Count <=0)
			{
				MessageBox.Show("No records to filter", "Reports");
				return;
			}
			filter.Table = DataTable;
			filter.ShowDialog();
			GenerateReport(this.DataTable, PrintPageDisplay.PREVIEW);
		}	
		/// <summary>
		/// Sets how many page columns the preview control places side by side; the next handler
		/// does the same for rows.
		/// </summary>
		private void neColumns_ValueChanged(object sender, System.EventArgs e)
		{
			pp.Columns = (int)neColumns.Value;
			UpdateStatusbar();
		}
		private void neRows_ValueChanged(object sender, System.EventArgs e)
		{
			pp.Rows = (int)neRows.Value;
			UpdateStatusbar();
		}
		/// <summary>
		/// nePages is 1-based while the preview control's StartPage and the display's page index
		/// are 0-based, so Value 3 selects index 2 in both.
		/// </summary>
		private void nePages_ValueChanged(object sender, System.EventArgs e)
		{
			pp.StartPage = (int)nePages.Value - 1;
			display.ShowPage(Convert.ToInt32(nePages.Value-1));
			UpdateStatusbar();
		}
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print();			
		}
		/// <summary>
		/// Prints only when a printer is installed. document.Print raises PrintPage once per page
		/// until a page sets HasMorePages to false.
		/// </summary>
		private void Print()
		{
			if(PrinterInstalled())
			{
				document.Print();	
			}
		}
		/// <summary>
		/// Maps the combo index to a zoom factor: 0 turns on automatic zoom, 4 is 1.0 and 12 is
		/// 0.30. Setting Zoom turns AutoZoom off, so picking a fixed value after Auto takes effect.
		/// </summary>
		private void cbxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(cbxZoom.SelectedIndex)
			{
				case 0:
					pp.AutoZoom = true;
					break;
				case 1:
					pp.Zoom = 5;
					break;
				case 2:
					pp.Zoom = 2;
					break;
				case 3:
					pp.Zoom = 1.5;
					break;
				case 4:
					pp.Zoom = 1;
					break;
				case 5:
					pp.Zoom = .9;
					break;
				case 6:
					pp.Zoom = .8;
					break;
				case 7:
					pp.Zoom = .75;
					break;
				case 8:
					pp.Zoom = .70;
					break;
				case 9:
					pp.Zoom = .60;
					break;
				case 10:
					pp.Zoom = .50;
					break;
				case 11:
					pp.Zoom = .40;
					break;
				case 12:
					pp.Zoom = .30;
					break;
				case 13:
					pp.Zoom = .25;
					break;
				case 14:
					pp.Zoom = .20;
					break;
				case 15:
					pp.Zoom = .10;
					break;
			}
			UpdateStatusbar();
		}
		#endregion

		#region save/load functions
		/// <summary>
		/// Writes the whole Report object graph with BinaryFormatter, so every type reachable from
		/// it must be marked serializable. The stream is left open for the caller.
		/// </summary>
		public void SaveLayout(System.IO.Stream stream)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Serialize(stream, report);
		}
		/// <summary>
		/// FileMode.Create replaces any existing file. Errors appear in message boxes, with the
		/// inner exception when there is one, instead of being thrown. The finally block closes the
		/// stream whether or not serialization succeeded.
		/// </summary>
		public void SaveLayout(string path)
		{
			System.IO.Stream stream = null;
			try
			{

				stream = System.IO.File.Open(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

				SaveLayout(stream);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message);
				if(ex.InnerException != null)MessageBox.Show(ex.InnerException.Message);

			}
			finally
			{
				if(stream != null)stream.Close();
			}
		}
		/// <summary>
		/// Reads a Report through LayoutBinder and makes it the current layout. Pens and brushes
		/// are then re-attached: a new 1-wide black summary pen, plus the control's own brush and
		/// line pen, so the settings and the draw routines share the same objects again.
		/// Deserialization errors reach the caller.
		/// </summary>
		public void LoadLayout(System.IO.Stream stream)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Binder = new LayoutBinder();
			report = (Report)formatter.Deserialize(stream);
			report.Settings.SummaryLinePen = new Pen(Color.Black,1.0f);
			report.Settings.MyBrush = myBrush;
			report.Settings.LinePen = linePen;
		}
		/// <summary>
		/// Lets a layout file name only the types that a layout holds: this library's own, and the
		/// values, collections, fonts, images and lookup tables they keep. Any other type is refused
		/// before an object of it is made.
		/// </summary>
		private sealed class LayoutBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Allowed types from outside this assembly. Generic ones are listed as open
			/// definitions and compared only after their arguments pass, so List&lt;Color&gt; is
			/// accepted because both List&lt;&gt; and Color are here.
			/// </summary>
			private static readonly Type[] layoutTypes = {typeof(System.Collections.ObjectModel.Collection<>),
				typeof(System.Collections.Generic.List<>), typeof(Font), typeof(Color), typeof(Bitmap),
				typeof(RectangleF), typeof(DataTable), typeof(Version)};

			/// <summary>
			/// Resolves the name as typeName plus assembly. Because throwOnError is false, an
			/// unknown name comes back null and is refused like a disallowed one. Throwing here
			/// stops Deserialize before any instance of that type is created.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if(type == null || !IsLayoutType(type))
					throw new System.Runtime.Serialization.SerializationException("A layout holds no " + typeName + ".");
				return type;
			}

			private static bool IsLayoutType(Type type)
			{
				// Arrays are judged by their element type; e.g. int[] passes because int is
				// primitive.
				if(type.IsArray)return IsLayoutType(type.GetElementType());
				// Every generic argument must pass on its own before the open definition itself is
				// checked. A Dictionary<,> of allowed types is still refused because Dictionary<,>
				// is not listed.
				if(type.IsGenericType)
				{
					foreach(Type argument in type.GetGenericArguments())
					{
						if(!IsLayoutType(argument))return false;
					}
					type = type.GetGenericTypeDefinition();
				}
				// Accepted when the type is defined in this assembly, is primitive or an enum, or
				// appears in layoutTypes.
				return type.Assembly == typeof(StarReport).Assembly || type.IsPrimitive || type.IsEnum ||
					Array.IndexOf(layoutTypes, type) >= 0;
			}
		}
		#endregion

		#region non public
		/// <summary>
		/// Counts installed printers by enumerating them. With none it tells the user and returns
		/// false, which the printing entry points use to stop early.
		/// </summary>
		private bool PrinterInstalled()
		{
			int count = 0;
			foreach(string printer in PrinterSettings.InstalledPrinters)
			{
				count++;
			}				
			if(count==0)
			{
				MessageBox.Show("Reports requires a printer\nThere are currently no printers installed on this computer.\n Please add a printer", "No Printer Installed");
				return false;
			}
			return true;
		}

		public void ShowPagedd()
		{
		}
		/// <summary>
		/// Stores the table, then either sends it to the printer (PRINT) or points the preview
		/// control at the document and invalidates it, which makes the preview render through
		/// PrintPage. A null table is accepted only for free-form reports. An invalid printer is
		/// reported in a message box rather than thrown.
		/// </summary>
		public void PrintReport(DataTable table, PrintPageDisplay pageDisplay)
		{
			if(!PrinterInstalled())
			{
				return;
			}
			
			currentTable = table;
			if(table == null && report.Settings.ReportType != ReportType.FreeForm)
			{
				MessageBox.Show("No records to print", "Report");
			}
			else
			{
				if(pageDisplay == PrintPageDisplay.PRINT)
				{
					try
					{
						document.Print();
					}
					catch(InvalidPrinterException ex)
					{
						MessageBox.Show("InvalidPrinterException\n\nDetails\n" + ex.Message,"Reports");
					}
				}
				else
				{
					pp.Document = document;
					pp.InvalidatePreview();
				}
			}
		}
		/// <summary>
		/// Screen rendering: resets the record position and the loop flag, disposes the previous
		/// page bitmaps and their picture boxes, and clears the display and the thumbnails.
		/// PrintPage2 then draws every page synchronously.
		/// </summary>
		public void GenerateReport(DataTable table, PrintPageDisplay pageDisplay)
		{
		
			currentTable = table;
			if(table == null && report.Settings.ReportType != ReportType.FreeForm)
			{
				MessageBox.Show("No records to print", "Report");
			}
			else
			{
				recordIndex = 0;
				hasMorePages = true;

				foreach(PictureBox page in display.PageImages)
				{
					// Each page's bitmap is disposed along with its picture box, and the list is
					// emptied before new pages are drawn.
					page.Image.Dispose();
					page.Dispose();
				}
				display.PageImages.Clear();
				display.ClearImages();
				ClearPanelControls();
				display.Invalidate();

				PrintPage2();
				this.Invalidate();
			}
		}	
		public void PrintReport(PrintPageDisplay pageDisplay)
		{
			if(!PrinterInstalled())return;
			
			PrintReport(currentTable,pageDisplay);
		}
		/// <summary>
		/// PrintDocument handler for one printer page. Print draws the page and sets
		/// e.HasMorePages, and the index it returns is where the next page begins. After the last
		/// page, the page spinner's maximum is updated and the table's RowFilter cleared. Errors
		/// are shown instead of thrown.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{				
			try
			{			
				recordIndex = Print(currentTable, recordIndex,e);					
				if(!e.HasMorePages)
				{
					InitNumPagesControl();
					if(currentTable != null)currentTable.DefaultView.RowFilter = string.Empty;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show("Report Error\n\nDetails:\n" + ex.Message, "Report");
			}
		}

		/// <summary>
		/// Draws all screen pages in one loop, each Print2 call adding one bitmap. Afterwards it
		/// goes to page 1. Setting nePages raises ValueChanged only if the value changes, so
		/// display.ShowPage(0) and the status refresh are also called directly. An exception ends
		/// the loop and skips this step.
		/// </summary>
		private void PrintPage2()
		{	
			try
			{		
				while(hasMorePages)
				{
					recordIndex = Print2(currentTable, recordIndex);					
					if(!hasMorePages)
					{
						InitNumPagesControl();
						if(currentTable != null)currentTable.DefaultView.RowFilter = string.Empty;
					}
				}
				nePages.Value = nePages.Minimum;
				display.ShowPage(0);
				UpdateStatusbar();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show("Report Error\n\nDetails:\n" + ex.Message, "Report");
			}
		}
		/// <summary>
		/// Centres the company name in SubHeaderFont across the full page width at the top margin,
		/// then the report title in HeaderFont one line lower. Each SkipLine lowers yPos by one
		/// HeaderFont height and takes one line from the page's budget. With no header object
		/// nothing is drawn and no lines are used.
		/// </summary>
		private void PrintHeader(ref int yPos, ref int numLines, PrintPageEventArgs e)
		{
			StringFormat format = null;
			
			if(report.Settings.Header == null)return;

			try
			{		
				format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;	
				Rectangle rect = new Rectangle(e.PageBounds.X, e.MarginBounds.Top,
					e.PageBounds.Width,(int)report.Settings.HeaderFont.GetHeight(e.Graphics));
				e.Graphics.DrawString(report.Settings.Header.CompanyName, report.Settings.SubHeaderFont, Brushes.Black, rect,format);
				SkipLine(ref yPos, ref numLines);
				rect.Y = yPos;
				Debug.WriteLine("Drawing Header");	
				e.Graphics.DrawString(report.Settings.Header.ReportTitle, report.Settings.HeaderFont, Brushes.Black, rect,format);
				SkipLine(ref yPos, ref numLines);
			}
			finally
			{
				format.Dispose();
			}
		}
		/// <summary>
		/// Draws a group aggregate so that it ends at x, or at the right margin when the value cell
		/// extends to it. The label-plus-sum string is measured in the cell's font and its width
		/// subtracted; e.g. x 500 and width 60 start the text at 440. The text itself is drawn in
		/// SummaryLineFont.
		/// </summary>
		private void PrintTotals(RowCellInfo cellInfo, SolidBrush myBrush, int x,float y, PrintPageEventArgs e)
		{
			System.Drawing.SizeF  size = e.Graphics.MeasureString(cellInfo.SummaryText + cellInfo.NumberCollection.GetSum().ToString(cellInfo.SummaryFormatString.Trim()), cellInfo.RowCell.Font);

			if(cellInfo.RowCell.ExtendToMargin)
			{
				int right = e.MarginBounds.Right;
				x = right - (int)size.Width;
			}
			else x -= (int)size.Width;
			
			Debug.WriteLine("Printing Totals");	
			switch(cellInfo.FunctionType)
			{
				case FunctionType.Average:
					e.Graphics.DrawString(cellInfo.AverageText + cellInfo.NumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
				case FunctionType.Summary:
					e.Graphics.DrawString(cellInfo.SummaryText + cellInfo.NumberCollection.GetSum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
					break;
				case FunctionType.Maximum:
					e.Graphics.DrawString(cellInfo.MaximumText + cellInfo.NumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
					break;
				case FunctionType.Minimum:
					e.Graphics.DrawString(cellInfo.MinimumText +cellInfo.NumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
					break;
				case FunctionType.Count:
					e.Graphics.DrawString(cellInfo.CountText + cellInfo.NumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
					break;
			}//switch
		}
		/// <summary>
		/// Adds the cell's current text to two accumulators: NumberCollection for the current
		/// group, cleared when that group's total prints, and TotalNumberCollection for the whole
		/// run, cleared by the grand totals. Count adds one empty Number per non-null value. Other
		/// functions parse the text as a double in the current culture and add a Number of 0 for a
		/// null value; a parse failure is reported and nothing is added. Values "5", null and "7"
		/// add Numbers of 5, 0 and 7.
		/// </summary>
		private void ConfigureFunction(RowCellInfo cellInfo)
		{					
			double val;
			// Both collections are created together on first use.
			if(cellInfo.NumberCollection == null)
			{
				cellInfo.NumberCollection = new NumberCollection();
				cellInfo.TotalNumberCollection = new NumberCollection();
			}
			if(cellInfo.FunctionType == FunctionType.Count)
			{
				if(cellInfo.RowCell.Text != report.Settings.NullValue)
				{
					cellInfo.NumberCollection.Add(new Number());
					cellInfo.TotalNumberCollection.Add(new Number());
				}
			}//if
			else
			{
				if(cellInfo.RowCell.Text != report.Settings.NullValue)
				{

					try
					{
						val = Double.Parse(cellInfo.RowCell.Text.Trim());
						cellInfo.NumberCollection.Add(new Number(val));
						cellInfo.TotalNumberCollection.Add(new Number(val));
					}
					catch(System.Exception ex)
					{
						MessageBox.Show("Error:Configure Function for:" + cellInfo.DatabaseField + ":"   + ex.Message);
					}
				}
				else
				{
					cellInfo.NumberCollection.Add(new Number(0));
					cellInfo.TotalNumberCollection.Add(new Number(0));
				}
			}//else
		}

		#region Print 2
		/// <summary>
		/// Renders the next screen page into a new bitmap and returns the record index where the
		/// following page starts. It sets page geometry from the orientation, reserves one line of
		/// budget, and draws the header, date, record total, text sections and body. It then either
		/// finishes the run (grand totals, page count, thumbnails, currentPage and recordIndex
		/// reset) or advances currentPage. The bitmap passes to a PictureBox in display.PageImages,
		/// and GenerateReport disposes it on the next run.
		/// </summary>
		private int Print2(DataTable table, int recordIndex)
		{
			int width = 816;
			int height = 1056;
			// Landscape switches the bitmap to 1056 × 816 and moves the right and bottom edges: 48
			// + 960 = 1008 and 48 + 720 = 768.
			if(PageSettings.Landscape == true)
			{
				width = 1056;
				height = 816;
				marginBounds_Left = 48;
				marginBounds_Width = 960;
				marginBounds_Right = 1008;
				marginBounds_Top = 48;
				marginBounds_Bottom = 768;
				marginBounds_Height = 720;
				marginBounds_X = 48;
				marginBounds_Y = 48;
				pageBounds_Width = 1056;
				pageBounds_Height = 816;
				leftMargin = 48;
			}
			else
			{
				// Portrait keeps whatever left and top margins are already set; Reset and the
				// landscape branch both leave them at 48.
				width = 816;
				height = 1056;
				marginBounds_Width = 720;
				marginBounds_Right = 768;
				marginBounds_Bottom = 1008;
				marginBounds_Height = 960;
				marginBounds_Y = 49;
				pageBounds_Width = 816;
				pageBounds_Height = 1056;
			}
			Bitmap bmp = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(bmp);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			// Drawing on the bitmap starts at its top edge rather than at marginBounds_Top; only
			// the date uses the top margin.
			int yPos = 0;

			// Line budget for the page: margin height divided by the header font height, less one.
			// E.g. 960 / 16 = 60 gives 59 lines.
			int numLines = marginBounds_Height /  report.Settings.HeaderFont.Height;
			numLines--;
			Debug.WriteLine("Number of Lines:" + numLines.ToString());
			Debug.WriteLine("Top Margins:" + yPos.ToString());
			Debug.WriteLine("Font Height:" +  report.Settings.HeaderFont.Height);
			
			// recordIndex 0 means the first page of the run, the only page that gets the heading
			// under OnFirstPage.
			if(recordIndex == 0 && report.Settings.PrintHeading == PrintHeading.OnFirstPage)
			{
				PrintHeader2(ref yPos, ref numLines, g);	

			}
			else if(report.Settings.PrintHeading == PrintHeading.OnAllPages)
			{
				PrintHeader2(ref yPos, ref numLines, g);	
			}
			
			// A free-form layout is a single page. Its bitmap is registered before drawing, which
			// works because the picture box holds the same Bitmap that PrintFreeForm2 draws on
			// next. With numPages 1, AddPageButtons hides the thumbnail panel.
			if(report.Settings.ReportType == ReportType.FreeForm)
			{
				PictureBox freeFormPage = new PictureBox();
				freeFormPage.Size = new Size(width, height);
				freeFormPage.Image = bmp;
				display.PageImages.Add(freeFormPage);
				numPages = 1;
				AddPageButtons(this.numPages, bmp);
				recordIndex = PrintFreeForm2(table, numLines, recordIndex, yPos, g);
				g.Dispose();
				return recordIndex;
			}

			// A view with no rows gives a single NO RECORDS page and ends the run. The table is
			// not null here, because GenerateReport lets a null table through only for free-form
			// layouts, which are handled above.
			if(table != null && table.DefaultView.Count == 0)
			{
				g.DrawString("NO RECORDS", new Font(report.Settings.SubscriptFont, FontStyle.Bold), this.myBrush, leftMargin, yPos);
				hasMorePages = false;
				PictureBox p = new PictureBox();
				p.Size = new Size(width, height);
				p.Image = bmp;
				display.PageImages.Add(p);
				numPages = 1;
				AddPageButtons(this.numPages, bmp);
				g.Dispose();
				return 0;
			}
			Debug.WriteLine("Number of Lines:" + numLines.ToString());
			Debug.WriteLine("Top Margins:" + yPos.ToString());				
			
			// A date at the top takes one line from the budget. A date at the bottom is drawn on
			// the bottom margin and costs nothing.
			if(report.Settings.ReportDate != PrintReportDateLocation.None)
			{
				PrintDate2(report.Settings.ReportDate, g);
				if(report.Settings.ReportDate == PrintReportDateLocation.LeftTop ||
					report.Settings.ReportDate == PrintReportDateLocation.RightTop)
					SkipLine(ref yPos, ref numLines);
			}
			
			// The count is table.Rows.Count, the full table, not the rows left by the view's
			// filter. It is right-aligned to the right margin.
			if(report.Settings.PrintTotalRecords)
			{
				SizeF size = g.MeasureString(report.Settings.TotalText + ":" + table.Rows.Count.ToString(), report.Settings.SubHeaderFont);
				g.DrawString(report.Settings.TotalText + ":" + table.Rows.Count.ToString(), report.Settings.SubHeaderFont,  System.Drawing.Brushes.Black, marginBounds_Right- (int)size.Width, yPos);
			}		
			// Each text section takes one line whatever its height, and one blank line follows
			// them all before the body.
			foreach(TextSection textSection in report.Data.TextSections)
			{
				DrawTextSection2(textSection,leftMargin, yPos, ref rect, myBrush, g);			
				SkipLine(ref yPos, ref numLines);
			}
			SkipLine(ref yPos, ref numLines);
			
			// The grouped routine moves yPos by ref, so the caller sees how far it drew; the list
			// routine gets a copy.
			if(report.Settings.ReportType == ReportType.Hierachy)
			{
				recordIndex = PrintGroup2(table,numLines,recordIndex, ref yPos, g);
			}
			else if(report.Settings.ReportType == ReportType.GeneralList)
			{
				recordIndex = PrintGeneralListReport2(table, numLines, recordIndex, yPos, g);
			}
			if(report.Settings.PrintPageNumbers)
			{				
				// The page number starts at half the page width (408 in portrait), on the
				// bottom-margin line.
				g.DrawString("[ " + currentPage.ToString() + " ]", report.Settings.SubscriptFont, System.Drawing.Brushes.Black,(pageBounds_Width / 2), marginBounds_Bottom);
			}			
			// The run ends once the body has consumed every row of the view.
			int count = table.DefaultView.Count;
			if(recordIndex >= count)
			{

				SkipLine(ref yPos, ref numLines);
				// Group keys are cleared before the grand totals so the next run starts with fresh
				// group headings.
				deltaText = string.Empty;
				deltaText2 = string.Empty;
				PrintGrandTotals2(myBrush, linePen, leftMargin,ref yPos, g);

				hasMorePages = false;
				recordIndex = 0;
				// The last page number becomes the page count. The page buttons are then built,
				// and currentPage goes back to 1 for the next run.
				numPages = currentPage;
				PictureBox pb = new PictureBox();
				pb.Size = new Size(width, height);
				pb.Image = bmp;
				display.PageImages.Add(pb);
				AddPageButtons(this.numPages, bmp);
				currentPage = 1;
			}
			else 
			{		
				// Not the last page: the bitmap is kept, the loop flag stays on, and the next
				// Print2 call resumes at the returned index.
				currentPage++;
				hasMorePages = true;
				PictureBox p = new PictureBox();
				p.Size = new Size(width, height);
				p.Image = bmp;
				display.PageImages.Add(p);
			}			
			g.Dispose();
			UpdateStatusbar();	
			return recordIndex;
		}

		/// <summary>
		/// Screen version of PrintHeader. Its first line is centred across pageBounds_Width,
		/// starting at the bitmap's top edge rather than at a margin.
		/// </summary>
		private void PrintHeader2(ref int yPos, ref int numLines, Graphics g)
		{
			StringFormat format = null;
			
			if(report.Settings.Header == null)return;

			try
			{		
				format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;	
				Rectangle rect = new Rectangle(0, 0,
					pageBounds_Width,(int)report.Settings.HeaderFont.GetHeight(g));
				g.DrawString(report.Settings.Header.CompanyName, report.Settings.SubHeaderFont, Brushes.Black, rect,format);
				SkipLine(ref yPos, ref numLines);
				rect.Y = yPos;
				Debug.WriteLine("Drawing Header");	
				g.DrawString(report.Settings.Header.ReportTitle, report.Settings.HeaderFont, Brushes.Black, rect,format);
				SkipLine(ref yPos, ref numLines);
			}
			finally
			{
				format.Dispose();
			}
		}

		/// <summary>
		/// Screen free-form page. It switches the bitmap's unit to inches, then draws lines,
		/// images, rectangles and cells at their centimetre positions times CENTIMETER_TO_INCH.
		/// With UseTableInFreeForm, each table row fills the same cells at the same positions,
		/// drawn over the previous row's text. It always ends the run and returns recordIndex
		/// unchanged.
		/// </summary>
		private int PrintFreeForm2(DataTable table, int numLines, int recordIndex, float yPos, Graphics g)
		{
			Debug.WriteLine("Free Form Report");	
			
			RectangleF rect = new RectangleF(0,0,0,0);
			this.linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			// From here on every coordinate and pen width is in inches; the header drawn earlier
			// used the bitmap's default units.
			g.PageUnit = GraphicsUnit.Inch;

			Debug.WriteLine("Drawing Lines");	
			foreach(LineInfo lineInfo in report.Data.Lines)
			{
				DrawLine2(lineInfo, this.linePen, g);
			}

			Debug.WriteLine("Drawing Images");	
			foreach(ReportImage reportImage in report.Data.Images)
			{
				g.DrawImage(reportImage.Image, reportImage.X * CENTIMETER_TO_INCH, reportImage.Y * CENTIMETER_TO_INCH);
			}
			Debug.WriteLine("Drawing Rectangles");	
			// DrawRectangle sets the pen's width for each rectangle; the width in effect before
			// the loop is put back after it.
			float width = this.linePen.Width;
			foreach(ReportRectangle reportRectangle in report.Data.Rectangles)
			{
				DrawRectangle(reportRectangle, this.linePen, g);
			}
			this.linePen.Width = width;

			if(report.Settings.UseTableInFreeForm && table != null)
			{
				foreach(DataRow row in table.Rows)
				{
					foreach(RowCellInfo rowCellInfo in report.Data.FreeFormCells)
					{
						try
						{
							// A cell with no field name keeps its fixed text. Otherwise the row's
							// value, or NullValue for DBNull, replaces it, so afterwards the cells
							// hold the last row's values.
							if(rowCellInfo.DatabaseField.Trim() != string.Empty)
							{
								rowCellInfo.RowCell.Text = row.IsNull(rowCellInfo.DatabaseField)?report.Settings.NullValue:row[rowCellInfo.DatabaseField].ToString();
							}
							DrawCell(rowCellInfo.RowCell,rowCellInfo.X * CENTIMETER_TO_INCH,  rowCellInfo.Y * CENTIMETER_TO_INCH, ref rect, myBrush, g);
						}
						catch(System.Exception ex)
						{
							// A failing cell is reported and the rest of the row still draws.
							MessageBox.Show("Report Error\n\nDetails:\n" + ex.Message, "Reports");
						}
					}//foreach
				}//foreach
			}//if
			else 
			{
				foreach(RowCellInfo rowCellInfo in report.Data.FreeFormCells)
				{
					DrawCell(rowCellInfo.RowCell,rowCellInfo.X*CENTIMETER_TO_INCH,rowCellInfo.Y*CENTIMETER_TO_INCH, ref rect, myBrush, g);
				}
				Debug.WriteLine("Finish Drawing Cells");	
			}
			hasMorePages = false;
			return recordIndex;
		}	
		/// <summary>
		/// Line thickness is divided by 96 because the unit here is inches, so thickness 2 gives a
		/// pen about 0.021 inch wide. The endpoints are converted from centimetres to inches.
		/// </summary>
		private void DrawLine2(LineInfo lineInfo, System.Drawing.Pen pen, Graphics g)
		{
			pen.Width = lineInfo.Thickness/96f;
			pen.Color = lineInfo.Color;
			g.DrawLine(pen, lineInfo.X * CENTIMETER_TO_INCH, lineInfo.Y  * CENTIMETER_TO_INCH, lineInfo.X1  * CENTIMETER_TO_INCH, lineInfo.Y1  * CENTIMETER_TO_INCH);
		}
		/// <summary>
		/// Draws a row of column headings from position rightwards, each set to the HeaderFont
		/// height, advancing by each heading's width. yPos is taken by ref but not moved.
		/// </summary>
		private void PrintColumns2(ColumnCellCollection columns, int position, ref int yPos, ref System.Drawing.Rectangle rect, System.Drawing.SolidBrush myBrush, System.Drawing.Pen linePen, System.Drawing.Graphics g)
		{			
			foreach(ColumnCell columnCell in columns)
			{
				columnCell.Height = report.Settings.HeaderFont.Height;
				DrawColumn2(columnCell,position,yPos,ref rect, myBrush, linePen, g);
				position += columnCell.Width;
			}
		}
		/// <summary>
		/// Overload for the main list headings, starting at the left margin. rect is a copy, so the
		/// caller's rectangle is unchanged.
		/// </summary>
		private void PrintColumns2(SolidBrush myBrush, Pen linePen, Rectangle rect, float yPos, Graphics g)
		{			
			int position = marginBounds_Left;

			foreach(ColumnCell columnCell in report.Data.ColumnCellCollection)
			{
				columnCell.Height = report.Settings.HeaderFont.Height;
				DrawColumn2(columnCell,position, (int)yPos,ref rect, myBrush, linePen, g);
				position += columnCell.Width;
			}
		}
		/// <summary>
		/// Draws today's short date (current culture) at one corner of the margins. Right-hand
		/// positions subtract the measured width from the right margin, e.g. 768 − 60 = 708, so the
		/// text ends on the margin. None draws nothing.
		/// </summary>
		private void PrintDate2(PrintReportDateLocation location, Graphics g)
		{
			switch(location)
			{
				case PrintReportDateLocation.LeftTop:
					g.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, marginBounds_Left, marginBounds_Top);					
					break;
				case PrintReportDateLocation.LeftBottom:
					g.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, marginBounds_Left, marginBounds_Bottom);					
					break;
				case PrintReportDateLocation.RightTop:
					System.Drawing.SizeF size2 = g.MeasureString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont);
					g.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, marginBounds_Right - (int)size2.Width, marginBounds_Top);					
					break;
				case PrintReportDateLocation.RightBottom:
					size2 = g.MeasureString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont);
					g.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, marginBounds_Right - (int)size2.Width, marginBounds_Bottom);					
					break;
			}//switch		
		}

		/// <summary>
		/// Draws a text section as a filled, optionally outlined box at (x, y). ExtendToMargin
		/// stretches it to the right margin, and a zero height becomes the HeaderFont height; both
		/// are written back into the section, so later pages reuse them. The caller's rect ends up
		/// holding the drawn bounds.
		/// </summary>
		private void DrawTextSection2(TextSection textSection,int x, int y, ref Rectangle rect, SolidBrush brush, Graphics g)
		{
			if(textSection.ExtendToMargin)
			{
				textSection.Width = marginBounds_Right - x;
				rect.Width = marginBounds_Right - x;


			}
			else rect.Width = textSection.Width;
			
			if(textSection.Height == 0)textSection.Height = report.Settings.HeaderFont.Height;
			rect.Height = textSection.Height;
			rect.X = x;
			rect.Y = y;
			brush.Color = textSection.BackgroundColor;
			g.FillRectangle(brush, rect);
			defaultStringFormat.Alignment = (StringAlignment)textSection.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)textSection.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = textSection.CellFormat.FormatFlags;			
			defaultStringFormat.Trimming = (StringTrimming)textSection.CellFormat.Trimming;
			brush.Color = textSection.ForeColor;
			g.DrawString(textSection.Text,textSection.Font, brush, rect, defaultStringFormat);
			if(textSection.Outline)
			{
				g.DrawRectangle(System.Drawing.Pens.Black, rect);
			}
		}

		/// <summary>
		/// Full-width rule across the margins at y, drawn with the pen as the caller has set it.
		/// </summary>
		private void DrawRowSeparatorLine2(LineInfo lineInfo,int y, Pen pen, Graphics g)
		{
			g.DrawLine(pen, marginBounds_X, y, marginBounds_Right,y);
		}
		/// <summary>
		/// Draws grouped records for one screen page and returns where the next page starts. Fields
		/// marked Delta form the group key (Group) and the subgroup key (SubGroup). A key that
		/// differs from deltaText or deltaText2 prints that level's row and headings, while
		/// SubGroup2 rows print once per record. numLines counts down the budget, and the loop
		/// stops at 0 or when the rows run out.
		/// </summary>
		private int PrintGroup2(DataTable table, int numLines, int recordIndex, ref int yPos, Graphics g)
		{	
			linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			Rectangle rect = new Rectangle(0,0,0,0);

			// One more line is held back, so at most numLines − 1 lines are printed from here.
			numLines--;
			Debug.WriteLine("Print Group Num Lines:" + numLines);
			// Budget before anything is drawn. While numLines still equals it the page is empty,
			// which decides both the early page break and the blank line before a new group.
			int tempNumLines = numLines;
			int level1left = leftMargin;
			// Both indents are measured from the left margin, not added together: with margin 48
			// and indents 20 and 40, level 2 starts at 68 and level 3 at 88.
			int level2left = leftMargin + report.Data.Group.Indent;
			int level3left = leftMargin + report.Data.SubGroup.Indent;

			StringCollection databaseFields = new StringCollection();
			StringCollection databaseFields2 = new StringCollection();

			foreach(RowCellInfo rowCellInfo in report.Data.Group.RowCellInfos)
			{
				if(rowCellInfo.Delta)
				{
					databaseFields.Add(rowCellInfo.DatabaseField);
					Debug.WriteLine(rowCellInfo.DatabaseField);
				}
			}//foreach
			foreach(RowCellInfo rowCellInfo in report.Data.SubGroup.RowCellInfos)
			{
				if(rowCellInfo.Delta)
				{
					databaseFields2.Add(rowCellInfo.DatabaseField);					
				}
			}//foreach
			try
			{
				int count = table.DefaultView.Count;
				while(numLines > 0 && recordIndex < count)
				{
					Debug.WriteLine("Record Index:" + recordIndex.ToString());
					DataRow row = table.DefaultView[recordIndex].Row;
					Debug.WriteLine("Level 1 Printing");
					
					// The key is the Delta fields' text run together without separators, with
					// NullValue in place of DBNull; e.g. Country "US" and City "Boston" give
					// "USBoston".
					string groupKey = string.Empty;
					foreach(string field in databaseFields)
					{
						try
						{
							groupKey += row.IsNull(field)?report.Settings.NullValue:row[field].ToString();
						}
						catch(System.Exception ex)
						{
							throw new System.Exception("Field '" + field + "' does not exist in table\n\nDetails:\n" + ex.Message) ;
						}
					}
					// A new group: the previous group's rows are done.
					if(groupKey != deltaText)
					{					
						// SkipPageOnChange starts a new group on a fresh page once this page has
						// content. The totals collected so far are drawn and cleared, and the
						// current index is returned. deltaText still holds the old key, so the
						// next page begins with this record and prints its group heading.
						if(tempNumLines != numLines && report.Data.Group.SkipPageOnChange)
						{
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							PrintGrandTotals2(myBrush, linePen, marginBounds_Left,ref yPos, g);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							return recordIndex;

						}
						// The subgroup key is blanked so the first subgroup of the new group
						// always prints its heading.
						deltaText = groupKey;
						deltaText2 = "";
						if(tempNumLines != numLines)
						{
							SkipLine(ref yPos, ref numLines);
						}
						PrintRowCells2(report.Data.Group,row,level1left,ref yPos,ref rect,myBrush, g,
							recordIndex,ref numLines, deltaText, databaseFields);							
						SkipLine(ref yPos, ref numLines);
						
						// Out of lines right after the group row. A postfix increment returns the
						// index before it rises, so the next page starts with this same record.
						// Its group row is not repeated there, because deltaText already matches.
						if(numLines<=0)
						{
							return recordIndex++;
						}//if
						// Separator under the group row when row separators are on.
						if(report.Settings.PrintRowSeparator)DrawRowSeparatorLine2(report.Settings.RowSeparatorLine,yPos,linePen,g);
						//print level2 colums
						if(report.Data.SubGroup.Columns.Count > 0)
						{
							{		
								SkipLine(ref yPos, ref numLines);
								// Two connector lines form an elbow: one from the line above down
								// to mid-line at the margin, then one across to the subgroup
								// indent before the subgroup headings.
								g.DrawLine(linePen, leftMargin,
									yPos - report.Settings.HeaderFont.Height,
									leftMargin,
									yPos + report.Settings.HeaderFont.Height/2);
								g.DrawLine(linePen, leftMargin,
									yPos + report.Settings.HeaderFont.Height/2,
									leftMargin + report.Data.SubGroup.Indent,
									yPos + report.Settings.HeaderFont.Height/2);
							
								PrintColumns2(report.Data.SubGroup.Columns,
									leftMargin + report.Data.Group.Indent,
									ref yPos,ref rect,myBrush, linePen, g);
								
								// Without a third level, the headings are followed by a blank
								// line, which can also use up the page.
								if(report.Data.SubGroup2.RowCellInfos.Count==0)
								{
									SkipLine(ref yPos, ref numLines);
									
									if(numLines <= 0)
									{
										return recordIndex++;
									}//if
								}
							}
						}
					}
					string subGroupKey = string.Empty;
					StringCollection concatFields = new StringCollection();
					// No subgroup key fields: each record prints one SubGroup row, and the group
					// key alone decides when its totals are due.
					if(databaseFields2.Count == 0)
					{
						Debug.WriteLine("No Level 3");					
						Debug.WriteLine("Current record Index:" + recordIndex.ToString());	
						PrintRowCells2(report.Data.SubGroup,row,level2left,
							ref yPos,ref rect,myBrush, g,
							recordIndex,ref numLines,deltaText, databaseFields);
					}
					else 
					{
						// With subgroup keys, the combined field list (group fields, then subgroup
						// fields) lets IsLastRow detect the end of a subgroup. E.g. "USBoston"
						// followed by "USDenver" closes the Boston subgroup.
						foreach(string field in databaseFields2)
						{
							subGroupKey += row.IsNull(field)?report.Settings.NullValue:row[field].ToString();
						}
						foreach(string field in databaseFields)
						{
							concatFields.Add(field);
						}
						foreach(string field in databaseFields2)
						{
							concatFields.Add(field);
						}
						// A new subgroup: its row is printed, then the connector lines and the
						// SubGroup2 headings at the third-level indent.
						if(subGroupKey != deltaText2)
						{
							deltaText2 = subGroupKey;						
							SkipLine(ref yPos, ref numLines);						
							PrintRowCells2(report.Data.SubGroup,
								row,level2left,
								ref yPos,ref rect,myBrush, g,
								recordIndex,ref numLines,
								deltaText + deltaText2,
								concatFields);						
							SkipLine(ref yPos, ref numLines);
							if(numLines<=0)
							{
								return recordIndex++;
							}//if

							SkipLine(ref yPos, ref numLines);
							g.DrawLine(linePen, level1left + report.Data.Group.Indent,
								yPos - report.Settings.HeaderFont.Height,
								leftMargin + report.Data.Group.Indent,yPos + report.Settings.HeaderFont.Height/2);
							g.DrawLine(linePen, level1left + report.Data.Group.Indent,
								yPos + report.Settings.HeaderFont.Height/2,
								leftMargin + report.Data.SubGroup2.Indent,
								yPos + report.Settings.HeaderFont.Height/2);
							PrintColumns2(report.Data.SubGroup2.Columns,
								level3left,
								ref yPos, ref rect,myBrush, linePen, g);
							
								SkipLine(ref yPos, ref numLines);
						}
					}//else			
					// With two levels, the record is finished and a line is skipped. With three
					// levels, the record's SubGroup2 row prints at level3left and then the index
					// advances.
					if(report.Data.SubGroup2.RowCellInfos.Count == 0)	
					{
						//go to next record
						Debug.WriteLine("CONTINUE: Increase record Index");					
						recordIndex++;
						SkipLine(ref yPos, ref numLines);

					}
					else
					{
						Debug.WriteLine("Level3:"+deltaText+deltaText2);
						
						PrintRowCells2(report.Data.SubGroup2,row,level3left,
							ref yPos,ref rect,myBrush, g,
							recordIndex,ref numLines,
							deltaText + deltaText2,	concatFields					
							);
						
						SkipLine(ref yPos, ref numLines);
						Debug.WriteLine("Increase record Index");					
						recordIndex++;
					}
				}//while
			}
			catch(System.Exception ex)
			{
				// Any failure, such as a missing field, is shown once. The index then jumps to the
				// row count, so the caller treats the report as finished.
				MessageBox.Show(ex.Message, "Report Error");
				recordIndex = table.DefaultView.Count;
			}
			Debug.WriteLine("END Print Group Num Lines:" + numLines);
			return recordIndex;
		}
		/// <summary>
		/// Draws the run's grand totals at y: a rule 2 wider than the line pen, then one entry per
		/// cell with a function, level by level, each entry 10 units right of the last. Level 1
		/// draws only Summary as a heading-and-value pair and the other functions as plain text.
		/// Level 2 uses pairs for Summary and Count, and level 3 for every function. Each
		/// TotalNumberCollection is cleared after use, so the next run starts from zero.
		/// </summary>
		private void PrintGrandTotals2(System.Drawing.SolidBrush myBrush, Pen linePen, int x, ref int y, Graphics g)
		{
			linePen.Width = linePen.Width + 2;
			// The rule ends at page width minus marginBounds_Y: 816 − 49 = 767 in portrait and
			// 1056 − 48 = 1008 in landscape.
			g.DrawLine(linePen, marginBounds_Left,y,pageBounds_Width - marginBounds_Y, y);
			Rectangle rect = new Rectangle(0,0,0,0);
			linePen.Width = linePen.Width - 2;
			decimal balanceDue = new decimal(0);
			decimal balanceDue2 = new decimal(0);

			// Summary values whose field name occurs in CalculatedField are pushed here for the
			// balance line at the end.
			Stack calculatedFields = new Stack(2);
			y = y + 5;
			//Print level1
			foreach(RowCellInfo cellInfo in report.Data.Group.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							g.DrawString(cellInfo.AverageText + cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
							break;
						case FunctionType.Summary:
							double sumValue = cellInfo.TotalNumberCollection.GetSum();
							// Containment test on the text: CalculatedField "Amount,Paid" matches
							// the fields Amount and Paid.
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());

							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
						case FunctionType.Maximum:

							g.DrawString(cellInfo.MaximumText + cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Minimum:

							g.DrawString(cellInfo.MinimumText +cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Count:
							
							g.DrawString(cellInfo.CountText + cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
					}//switch
					// Entries are laid out left to right, each taking its value cell's width plus
					// 10.
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach


			
			//Print level2
			foreach(RowCellInfo cellInfo in report.Data.SubGroup.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							g.DrawString(cellInfo.AverageText + cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
							break;
						case FunctionType.Summary:

							
							double sumValue = cellInfo.TotalNumberCollection.GetSum();
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());

							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
						case FunctionType.Maximum:
							g.DrawString(cellInfo.MaximumText + cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Minimum:
							g.DrawString(cellInfo.MinimumText +cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Count:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
					}//switch
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach

			//Print level3
			foreach(RowCellInfo cellInfo in report.Data.SubGroup2.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
						case FunctionType.Summary:
							double sumValue= cellInfo.TotalNumberCollection.GetSum();
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
						case FunctionType.Maximum:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
						case FunctionType.Minimum:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);							
							break;
						case FunctionType.Count:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
							DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
							break;
					}//switch
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach

			
			// With two or more pushed sums, the balance is the second-to-last pushed minus the
			// last pushed, in currency format. E.g. sums 1000 then 250 pop as 250 and 1000 and
			// show 750, under a heading with a red background.
			if(!(report.Settings.CalculatedField == string.Empty) && calculatedFields.Count > 1)
			{
				balanceDue2 = Convert.ToDecimal(calculatedFields.Pop());
				balanceDue = Convert.ToDecimal(calculatedFields.Pop());
				GrandSummaryCell gs = new GrandSummaryCell();
				gs.RowCell.Font =new System.Drawing.Font( gs.RowCell.Font, System.Drawing.FontStyle.Bold);
				gs.GrandSummaryText = "BALANCE DUE";
				gs.RowCell.Text = (balanceDue - balanceDue2).ToString("C");
				gs.RowCell.Height = report.Settings.HeaderFont.Height;
				gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
				gs.ColumnCell.BackgroundColor = Color.Red;
				DrawColumn2(gs.ColumnCell,x, y, ref rect, myBrush, linePen, g);
				DrawCell2(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, g);
			}
		}
		#endregion Print2
        /// <summary>
        /// Draws one column heading. ExtendToMargin stretches it to the right margin and stores
        /// that width in the heading. A white background is not filled. PrintSeparator adds a black
        /// box, and OutlineColumn adds a box in the row-separator color, which stays on the shared
        /// pen. The text is drawn with a leading space.
        /// </summary>
        private void DrawColumn2(
            ColumnCell columnCell
            , int x, int y, ref Rectangle rect, SolidBrush brush, Pen linePen, Graphics g)
		{
			if(columnCell.ExtendToMargin)
			{
				columnCell.Width = marginBounds_Right - x;
				rect.Width = marginBounds_Right - x;
			}
			else rect.Width = columnCell.Width;

			rect.Height = columnCell.Height;
			rect.X = x;
			rect.Y = y;

			brush.Color= columnCell.BackgroundColor;
			if(columnCell.BackgroundColor != Color.White)g.FillRectangle(brush, rect);
			if(columnCell.PrintSeparator)g.DrawRectangle(System.Drawing.Pens.Black, rect.X,rect.Y,rect.Width, rect.Height);
			defaultStringFormat.Alignment = (StringAlignment)columnCell.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)columnCell.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = columnCell.CellFormat.FormatFlags;
			defaultStringFormat.Trimming = (StringTrimming)columnCell.CellFormat.Trimming;

			brush.Color = columnCell.ForeColor;
			g.DrawString(" " + columnCell.Text,
				columnCell.Font, brush, rect, defaultStringFormat);
			if(columnCell.OutlineColumn)
			{
				linePen.Color= report.Settings.RowSeparatorLine.Color;
				g.DrawRectangle(linePen, rect);
			}
		}
		/// <summary>
		/// Draws a value cell one HeaderFont height tall at (x, y); a blank cell marked
		/// DontPrintIfBlank, or a zero-width cell, is skipped. A FormatString is applied by parsing
		/// the text according to DataType, e.g. Double "1234.5" with "N2" gives "1,234.50" in an
		/// en-US culture. A parse failure throws to the caller. An image is drawn at natural size
		/// at the top-left, and padding is added before the leading space.
		/// </summary>
		private void DrawCell2(RowCell cell, int x, int y, ref Rectangle rect, SolidBrush brush, Graphics g)
		{
			if(cell.Text.Trim() == string.Empty && cell.DontPrintIfBlank)
				return ;
			if(cell.Width == 0)return ;
			if(cell.ExtendToMargin)
			{
				rect.Width = marginBounds_Right - x;
			}
			else rect.Width = cell.Width;

			rect.Height = report.Settings.HeaderFont.Height;
			rect.X = x;
			rect.Y = y;

			brush.Color = cell.BackgroundColor;
			if(cell.BackgroundColor != Color.White)
			{
				g.FillRectangle(brush, rect);
			}
			brush.Color = cell.ForeColor;
			defaultStringFormat.Alignment = (StringAlignment)cell.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)cell.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = cell.CellFormat.FormatFlags;			
			defaultStringFormat.Trimming = (StringTrimming)cell.CellFormat.Trimming;

			if(cell.FormatString != string.Empty && cell.Text != report.Settings.NullValue)
			{
				string s = string.Empty;
				switch(cell.DataType)
				{
					case DataType.Int32:					
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",int.Parse(cell.Text));
						break;
					case DataType.Double:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",double.Parse(cell.Text));
						break;
					case DataType.DateTime:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",DateTime.Parse(cell.Text));
						break;
					case DataType.String:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",cell.Text);
						break;
				}
				// The formatted text is stored back. The row routines refill Text from the row
				// before each draw, so a value is formatted once per draw.
				cell.Text = s;
			}
			if(cell.Image != null)
			{
				g.DrawImage(cell.Image, rect.X, rect.Y, cell.Image.Width, cell.Image.Height);
			}
			if(cell.LeftPadding > 0)
			{
				// PadText with '0' and 3 turns "42" into "00042".
				cell.Text = PadText(cell.Text.Trim(), cell.PaddingCharacter, cell.LeftPadding);
			}
			
			if(cell.Outline)
				g.DrawRectangle(System.Drawing.Pens.Black, rect);
			g.DrawString(" " + cell.Text,
				cell.Font, brush, rect, defaultStringFormat);
		}
		/// <summary>
		/// Draws one level's cells for a record from left to right, each as a label cell and then a
		/// value cell, and feeds the aggregates. When IsLastRow says the next record belongs to
		/// another group (by deltaText over databaseFields), the group total is drawn one line
		/// down, right-aligned to the value cell's right edge. An optional summary line goes just
		/// above it, and the group's numbers are cleared. yPos is restored afterwards, so only the
		/// callers move down.
		/// </summary>
		private void PrintRowCells2(Group group, DataRow row, int position, ref int yPos, 
			ref Rectangle rect, SolidBrush myBrush, Graphics g, int recordIndex, ref int numLines, 
			string deltaText, StringCollection databaseFields)
		{		
			Debug.WriteLine("PrintRowCell RecordIndex:"+ recordIndex.ToString());
			foreach(RowCellInfo cellInfo  in group.RowCellInfos) 
			{			
				cellInfo.RowCell.Text = row.IsNull(cellInfo.DatabaseField)?report.Settings.NullValue:row[cellInfo.DatabaseField].ToString();
								
				if(cellInfo.FunctionType != FunctionType.None)
				{
					ConfigureFunction(cellInfo);
				}	
				DrawCell2(cellInfo.Text, position, yPos, ref rect, myBrush, g);
				position += cellInfo.Text.Width;
				DrawCell2(cellInfo.RowCell, position, 
					yPos, ref rect, myBrush, g);
				if(cellInfo.FunctionType != FunctionType.None)
				{						
					// Checks the record after this one in the view of the DataTable property.
					bool lastRow = IsLastRow(DataTable, recordIndex + 1, deltaText, databaseFields );
					if(lastRow && !cellInfo.SuppressSummaryPrinting)
					{							
						yPos = yPos + report.Settings.HeaderFont.Height;
						PrintTotals2(cellInfo,myBrush,position + cellInfo.RowCell.Width, yPos,g);
						if(cellInfo.PrintSummaryLine)
						{
							report.Settings.SummaryLinePen.Color = cellInfo.SummaryLine.Color;
							report.Settings.SummaryLinePen.Width = cellInfo.SummaryLine.Thickness;
							g.DrawLine(report.Settings.SummaryLinePen,
								position + cellInfo.Text.Width, yPos - 1,
								position + cellInfo.Text.Width + cellInfo.RowCell.Width - 5, yPos - 1);
						}
						yPos = yPos - report.Settings.HeaderFont.Height;
						if(cellInfo.NumberCollection != null)cellInfo.NumberCollection.Clear();
					}		
				}				

				position += cellInfo.RowCell.Width;
			}//foreach
		}
		/// <summary>
		/// Screen version of PrintTotals; it right-aligns to marginBounds_Right when the cell
		/// extends to the margin.
		/// </summary>
		private void PrintTotals2(RowCellInfo cellInfo, SolidBrush myBrush, int x, float y, Graphics g)
		{
			System.Drawing.SizeF size = g.MeasureString(cellInfo.SummaryText + cellInfo.NumberCollection.GetSum().ToString(cellInfo.SummaryFormatString.Trim()), cellInfo.RowCell.Font);

			if(cellInfo.RowCell.ExtendToMargin)
			{
				int right = marginBounds_Right;
				x = right - (int)size.Width;
			}
			else x -= (int)size.Width;

			Debug.WriteLine("Printing Totals");
			switch(cellInfo.FunctionType)
			{
				case FunctionType.Average:
					g.DrawString(cellInfo.AverageText + cellInfo.NumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
				case FunctionType.Summary:
					g.DrawString(cellInfo.SummaryText + cellInfo.NumberCollection.GetSum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
				case FunctionType.Maximum:
					g.DrawString(cellInfo.MaximumText + cellInfo.NumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
				case FunctionType.Minimum:
					g.DrawString(cellInfo.MinimumText + cellInfo.NumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
				case FunctionType.Count:
					g.DrawString(cellInfo.CountText + cellInfo.NumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
					break;
			}//switch
		}
		/// <summary>
		/// Draws one screen page of a flat list and returns the next index: headings first, then
		/// records until the page's lines or the rows run out. Each record takes maxNumLines lines,
		/// and every column places its cells side by side (OneLine) or stacked one per line. Lookup
		/// tables replace keys with mapped columns, aggregates build up, and totals appear below
		/// the final record.
		/// </summary>
		private int PrintGeneralListReport2(DataTable table, int numLines, int recordIndex, int yPos, Graphics g)
		{
			int right = marginBounds_Right;
			myBrush.Color = report.Settings.RowSeparatorLine.Color;
			linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			Rectangle rect = new Rectangle(0,0,0,0);

			PrintColumns2(myBrush, linePen, rect, yPos, g);
			SkipLine(ref yPos, ref numLines);
			Debug.WriteLine("General List NumLines:" + numLines.ToString());

			int lineIndex = 0;
			//ColumnCell to find max number of lines
			int maxNumLines = report.Data.ColumnCellCollection.GetMaxAmountLinesUsedForRow();
			// Top of this page's table body, where the outline's side lines begin.
			int tempYPos = yPos;
			int count = table.DefaultView.Count;
			try
			{
				// Records are drawn while lines remain: with 48 lines and 3 lines per record, 16
				// records fit and lineIndex ends at 48.
				while(lineIndex < numLines && recordIndex < count)
				{
					DataRow row = table.DefaultView[recordIndex].Row;
					int x1 = leftMargin;
					int x2 = 0;
					int y1 = yPos;

					// Shading goes behind records at odd view positions (the 2nd, 4th and so on),
					// across the margin width and the record's full height.
					if(report.Settings.ColorAlternateRows && recordIndex%2 == 1)
					{
						myBrush.Color = report.Settings.AlternateRowColor;
						g.FillRectangle(myBrush, leftMargin, yPos, marginBounds_Width, maxNumLines * report.Settings.HeaderFont.Height);
					}

					foreach(ColumnCell columnCell in report.Data.ColumnCellCollection)
					{
						x2 = x1;
						foreach(RowCellInfo cellInfo in columnCell.RowCellInfoCollection)
						{
							if(row.IsNull(cellInfo.DatabaseField))
								cellInfo.RowCell.Text = report.Settings.NullValue;
							else
							{
								// Lookup: scans for the first lookup row whose key column's text
								// equals this field's text, then joins its mapped columns with the
								// separator. E.g. "Red" and "Large" joined with ", " give "Red,
								// Large".
								if(cellInfo.LookupTable != null)
								{
									DataTable lookupTable = cellInfo.LookupTable;
									string key = string.Empty;
									try
									{
										key = row[cellInfo.DatabaseField].ToString();
									}
									catch(System.Exception ex)
									{
										throw new System.Exception("Report Error, Key '" + cellInfo.DatabaseField +  "' not found in main table\n\nDetails:\n" + ex.Message);
									}
									// j counts rows passed without a match. It equals the row
									// count only when the scan ended without a break, which
									// includes an empty lookup table; the cell then shows "No
									// Match".
									int j = 0;
									foreach (DataRow row2 in lookupTable.Rows)
									{
										if(row2[cellInfo.LookupKeyColumn].ToString() == key)
										{
											string line = string.Empty;
											foreach(string s in cellInfo.MappedColumns)
											{
												line += (line == string.Empty ? string.Empty : cellInfo.ColumnSeparatorString) + row2[s].ToString();
											}
											cellInfo.RowCell.Text = line;
											break;
										}
										j++;
									}//foreach
									//if no match found
									if(j==lookupTable.Rows.Count)
									{
										cellInfo.RowCell.Text = "No Match";
									}
								}//if lookup table
								else
								{
									try
									{
										cellInfo.RowCell.Text = row[cellInfo.DatabaseField].ToString();
									}
									catch(System.Exception ex)
									{
										throw new System.Exception("Column'" + cellInfo.DatabaseField + "' not found in main table\n\nDetails:\n" + ex.Message);
									}
								}//else
							}//else

							// Aggregates are fed before drawing, from the text just loaded.
							if(cellInfo.FunctionType != FunctionType.None)
							{
								ConfigureFunction(cellInfo);
							}
							DrawCell2(cellInfo.Text, x2, y1, ref rect, myBrush, g);
							DrawCell2(cellInfo.RowCell, x2 + cellInfo.Text.Width,
								y1, ref rect, myBrush, g);

							if(cellInfo.FunctionType != FunctionType.None)
							{
								// Whole-list totals appear only after the view's final record. The
								// total is drawn one line height plus 10 below the record. When a
								// summary line is wanted, two rules are drawn, at 5 below one line
								// height and 5 below two line heights.
								if(IsLastRow(table,recordIndex + 1))
								{
									PrintTotals2(cellInfo,myBrush,x2 + cellInfo.RowCell.Width, yPos +
										report.Settings.HeaderFont.Height + 10,g);

									if(cellInfo.PrintSummaryLine)
									{
										report.Settings.SummaryLinePen.Color = cellInfo.SummaryLine.Color;
										report.Settings.SummaryLinePen.Width = cellInfo.SummaryLine.Thickness;
										g.DrawLine(report.Settings.SummaryLinePen,
											x2 + cellInfo.Text.Width,
											yPos + report.Settings.HeaderFont.Height + 5,
											x2 + columnCell.Width,
											yPos + report.Settings.HeaderFont.Height + 5);
										g.DrawLine(report.Settings.SummaryLinePen,
											x2 + cellInfo.Text.Width,
											yPos + report.Settings.HeaderFont.Height * 2 + 5,
											x2 + columnCell.Width,
											yPos + report.Settings.HeaderFont.Height * 2 + 5);
									}
									if(cellInfo.NumberCollection != null)cellInfo.NumberCollection.Clear();
								}
							}
							// OneLine moves right by the label plus value width; otherwise the
							// next cell goes one line down in the same column.
							if(columnCell.RowCellInfoPosition == RowCellInfoPosition.OneLine)
								x2 += cellInfo.Text.Width + cellInfo.RowCell.Width;
							else y1 += report.Settings.HeaderFont.Height;
						}//foreach

						// The next column starts again at the record's top line.
						y1  = yPos;
						x1 += columnCell.Width;

						if(report.Settings.PrintTableGrid)
						{
							g.DrawLine(linePen, x1, yPos, x1, yPos + maxNumLines * report.Settings.HeaderFont.Height);
						}
					}//foreach

					// The record's lines are charged to the page, and yPos moves past them.
					lineIndex += maxNumLines;
					yPos += maxNumLines * report.Settings.HeaderFont.Height;
					if(report.Settings.PrintRowSeparator)
					{
						linePen.Color = report.Settings.RowSeparatorLine.Color;
						DrawRowSeparatorLine2(report.Settings.RowSeparatorLine,yPos,linePen,g);
					}
					recordIndex++;
					// The outline closes when lineIndex equals the page's lines exactly or the
					// last record has been drawn. It frames the body from tempYPos to the current
					// line.
					if(report.Settings.OutlineTable &&
						(lineIndex == numLines || recordIndex == count))
					{
						g.DrawLine(linePen, leftMargin, tempYPos, leftMargin, yPos);
						g.DrawLine(linePen, right, tempYPos, right, yPos);
						g.DrawLine(linePen, leftMargin, yPos, right, yPos);
					}
				}//while
			}
			catch(System.Exception ex)
			{
				// A failure ends the report: it is shown once, then the index jumps to the row
				// count.
				MessageBox.Show("Details:\n\n" + ex.Message, "Report Error");
				recordIndex = table.DefaultView.Count;
			}
			return recordIndex;
		}
		#endregion non public

		#region Print
		/// <summary>
		/// Draws one printer page on e.Graphics with the same steps as Print2, taking bounds from
		/// e.MarginBounds and e.PageBounds, and sets e.HasMorePages. A small bitmap with a page
		/// label is made only to feed AddPageButtons on the final page. Free-form and empty-data
		/// pages return early and leave currentPage and numPages as they are.
		/// </summary>
		private int Print(DataTable table, int recordIndex, PrintPageEventArgs e)
		{
			Bitmap bmp = new Bitmap(816, 1056);
			Graphics g = Graphics.FromImage(bmp);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			g.DrawString("Page:" + currentPage.ToString(),report.Settings.SubHeaderFont,
				this.report.Settings.MyBrush,10,10);
			g.Dispose();

			int yPos = e.MarginBounds.Top;
			int x1 = e.MarginBounds.Left;

			// With e.MarginBounds in hundredths of an inch, a 900-high area and a 15-high font
			// give 60 lines, less one: 59.
			int numLines = e.MarginBounds.Height /  report.Settings.HeaderFont.Height;
			numLines--;
			Debug.WriteLine("Number of Lines:" + numLines.ToString());
			Debug.WriteLine("Top Margins:" + yPos.ToString());
			Debug.WriteLine("Font Height:" +  report.Settings.HeaderFont.Height);

			if(recordIndex == 0 && report.Settings.PrintHeading == PrintHeading.OnFirstPage)
			{
				PrintHeader(ref yPos, ref numLines, e);
			}
			else if(report.Settings.PrintHeading == PrintHeading.OnAllPages)
			{
				PrintHeader(ref yPos, ref numLines, e);
			}

			if(report.Settings.ReportType == ReportType.FreeForm)
			{
				return PrintFreeForm(table, numLines, recordIndex, yPos, e);
			}

			// An empty view gives a single NO RECORDS page at the top margin.
			if(table != null && table.DefaultView.Count == 0)
			{
				e.Graphics.DrawString("NO RECORDS", new Font(report.Settings.SubscriptFont, FontStyle.Bold), this.myBrush, x1, yPos);
				e.HasMorePages = false;
				return 0;
			}
			Debug.WriteLine("Number of Lines:" + numLines.ToString());
			Debug.WriteLine("Top Margins:" + yPos.ToString());

			if(report.Settings.ReportDate != PrintReportDateLocation.None)
			{
				PrintDate(report.Settings.ReportDate, e);
				if(report.Settings.ReportDate == PrintReportDateLocation.LeftTop ||
					report.Settings.ReportDate == PrintReportDateLocation.RightTop)
					SkipLine(ref yPos, ref numLines);
			}

			if(report.Settings.PrintTotalRecords)
			{
				SizeF size = e.Graphics.MeasureString(report.Settings.TotalText + ":" + table.Rows.Count.ToString(), report.Settings.SubHeaderFont);
				e.Graphics.DrawString(report.Settings.TotalText + ":" + table.Rows.Count.ToString(), report.Settings.SubHeaderFont,  System.Drawing.Brushes.Black, e.MarginBounds.Right- (int)size.Width, yPos);
			}
			foreach(TextSection textSection in report.Data.TextSections)
			{
				DrawTextSection(textSection,x1, yPos, ref rect, myBrush, e);
				SkipLine(ref yPos, ref numLines);
			}
			SkipLine(ref yPos, ref numLines);

			if(report.Settings.ReportType == ReportType.Hierachy)
			{
				recordIndex = PrintGroup(table,numLines,recordIndex, ref yPos, e);
			}
			else if(report.Settings.ReportType == ReportType.GeneralList)
			{
				recordIndex = PrintGeneralListReport(table, numLines, recordIndex, yPos, e);
			}
			if(report.Settings.PrintPageNumbers)
			{
				// The page number sits one HeaderFont height below the bottom margin, starting at
				// half the page width.
				e.Graphics.DrawString("[ " + currentPage.ToString() + " ]", report.Settings.SubscriptFont, System.Drawing.Brushes.Black, e.PageBounds.Width / 2, e.MarginBounds.Bottom + report.Settings.HeaderFont.Height);
			}
			int count = table.DefaultView.Count;
			if(recordIndex >= count)
			{
				SkipLine(ref yPos, ref numLines);
				deltaText = string.Empty;
				deltaText2 = string.Empty;
				PrintGrandTotals(myBrush, linePen, x1, ref yPos, e);
				e.HasMorePages = false;
				recordIndex = 0;
				numPages = currentPage;
				AddPageButtons(this.numPages, bmp);
				currentPage = 1;
			}
			else
			{
				currentPage++;
				e.HasMorePages = true;
			}
			UpdateStatusbar();
			return recordIndex;
		}
		#endregion
		
		#region PrintGroup
		/// <summary>
		/// Printer version of PrintGroup2 with the same key, budget and page-break rules, drawing
		/// on e.Graphics from e.MarginBounds.Left.
		/// </summary>
		private int PrintGroup(DataTable table, int numLines, int recordIndex, ref int yPos, PrintPageEventArgs e)
		{	
			int left = e.MarginBounds.Left;
			linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			Rectangle rect = new Rectangle(0,0,0,0);

			numLines--;
			Debug.WriteLine("Print Group Num Lines:" + numLines);
			int tempNumLines = numLines;
			int level1left = e.MarginBounds.Left;
			int level2left = e.MarginBounds.Left + report.Data.Group.Indent;
			int level3left = e.MarginBounds.Left + report.Data.SubGroup.Indent;

			StringCollection databaseFields = new StringCollection();
			StringCollection databaseFields2 = new StringCollection();

			foreach(RowCellInfo rowCellInfo in report.Data.Group.RowCellInfos)
			{
				if(rowCellInfo.Delta)
				{
					databaseFields.Add(rowCellInfo.DatabaseField);
					Debug.WriteLine(rowCellInfo.DatabaseField);
				}
			}//foreach
			foreach(RowCellInfo rowCellInfo in report.Data.SubGroup.RowCellInfos)
			{
				if(rowCellInfo.Delta)
				{
					databaseFields2.Add(rowCellInfo.DatabaseField);					
				}
			}//foreach

			try
			{
				int count = table.DefaultView.Count;
				while(numLines > 0 && recordIndex < count)
				{
					Debug.WriteLine("Record Index:" + recordIndex.ToString());
					DataRow row = table.DefaultView[recordIndex].Row;
					//Print level1	
					Debug.WriteLine("Level 1 Printing");
					
					string groupKey = string.Empty;
					foreach(string field in databaseFields)
					{
						try
						{
							groupKey += row.IsNull(field)?report.Settings.NullValue:row[field].ToString();
						}
						catch(System.Exception ex)
						{
							throw new System.Exception("Field '" + field + "' does not exist in table\n\nDetails:\n" + ex.Message) ;
						}
					}
					// A new group: same handling as the screen version, including the early page
					// break and the postfix-return resume.
					if(groupKey != deltaText)
					{					
						if(tempNumLines != numLines && report.Data.Group.SkipPageOnChange)
						{
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							PrintGrandTotals(myBrush, linePen, e.MarginBounds.Left, ref yPos, e);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							SkipLine(ref yPos, ref numLines);
							return recordIndex;

						}
						deltaText = groupKey;
						deltaText2 = "";
						if(tempNumLines != numLines)
						{
							SkipLine(ref yPos, ref numLines);
						}
						PrintRowCells(report.Data.Group,row,level1left,ref yPos,ref rect,myBrush, e,
							recordIndex,ref numLines, deltaText, databaseFields);							
						SkipLine(ref yPos, ref numLines);
						
						if(numLines<=0)
						{
							return recordIndex++;
						}//if
						if(report.Settings.PrintRowSeparator)DrawRowSeparatorLine(report.Settings.RowSeparatorLine,yPos,linePen,e);
						//print level2 colums
						if(report.Data.SubGroup.Columns.Count > 0)
						{
							{		
								SkipLine(ref yPos, ref numLines);
								e.Graphics.DrawLine(linePen, left,
									yPos - report.Settings.HeaderFont.Height,
									left,
									yPos + report.Settings.HeaderFont.Height/2);
								e.Graphics.DrawLine(linePen, left,
									yPos + report.Settings.HeaderFont.Height/2,
									left + report.Data.SubGroup.Indent,
									yPos + report.Settings.HeaderFont.Height/2);
							
								
								PrintColumns(report.Data.SubGroup.Columns,
									left + report.Data.Group.Indent,
									ref yPos,ref rect,myBrush, linePen, e);
							
								if(report.Data.SubGroup2.RowCellInfos.Count==0)
								{
									SkipLine(ref yPos, ref numLines);
									
									if(numLines <= 0)
									{
										return recordIndex++;
									}//if
								}
							}
						}
					}
					string subGroupKey = string.Empty;
					StringCollection concatFields = new StringCollection();
					if(databaseFields2.Count == 0)
					{
						Debug.WriteLine("No Level 3");					
						Debug.WriteLine("Current record Index:" + recordIndex.ToString());	
						PrintRowCells(report.Data.SubGroup,row,level2left,ref yPos,ref rect,myBrush, e,
							recordIndex,ref numLines,deltaText, databaseFields);
					}
					else 
					{
						foreach(string field in databaseFields2)
						{
							subGroupKey += row.IsNull(field)?report.Settings.NullValue:row[field].ToString();
						}
						foreach(string field in databaseFields)
						{
							concatFields.Add(field);
						}
						foreach(string field in databaseFields2)
						{
							concatFields.Add(field);
						}
						if(subGroupKey != deltaText2)
						{
							deltaText2 = subGroupKey;						
							SkipLine(ref yPos, ref numLines);						
							PrintRowCells(report.Data.SubGroup,
								row,level2left,
								ref yPos,ref rect,myBrush, e,
								recordIndex,ref numLines,
								deltaText + deltaText2,
								concatFields);						
							SkipLine(ref yPos, ref numLines);
							if(numLines<=0)
							{
								return recordIndex++;
							}//if

							SkipLine(ref yPos, ref numLines);
							e.Graphics.DrawLine(linePen, left + report.Data.Group.Indent,
								yPos - report.Settings.HeaderFont.Height,
								left + report.Data.Group.Indent,yPos + report.Settings.HeaderFont.Height/2);
							e.Graphics.DrawLine(linePen, left + report.Data.Group.Indent,
								yPos + report.Settings.HeaderFont.Height/2,
								left + report.Data.SubGroup2.Indent,
								yPos + report.Settings.HeaderFont.Height/2);
							
							PrintColumns(report.Data.SubGroup2.Columns,
								level3left,
								ref yPos, ref rect,myBrush, linePen, e);
							
								SkipLine(ref yPos, ref numLines);
						}
					}//else			
					if(report.Data.SubGroup2.RowCellInfos.Count == 0)	
					{
						//go to next record
						Debug.WriteLine("CONTINUE: Increase record Index");					
						recordIndex++;
						SkipLine(ref yPos, ref numLines);

					}
					else
					{
						Debug.WriteLine("Level3:"+deltaText+deltaText2);
						
						PrintRowCells(report.Data.SubGroup2,row,level3left,
							ref yPos,ref rect,myBrush, e,
							recordIndex,ref numLines,
							deltaText + deltaText2,	concatFields					
							);
						
						SkipLine(ref yPos, ref numLines);
						Debug.WriteLine("Increase record Index");					
						recordIndex++;
					}
				}//while
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message, "Report Error");
				recordIndex = table.DefaultView.Count;
			}
			Debug.WriteLine("END Print Group Num Lines:" + numLines);
			return recordIndex;
		}
		#endregion
		
		#region PrintGeneralListReport
		/// <summary>
		/// Printer version of PrintGeneralListReport2; e.MarginBounds supplies the left and right
		/// edges and the shading width.
		/// </summary>
		private int PrintGeneralListReport(DataTable table, int numLines, int recordIndex, int yPos, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			int left = e.MarginBounds.Left;
			int right = e.MarginBounds.Right;
			myBrush.Color = report.Settings.RowSeparatorLine.Color;
			linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			Rectangle rect = new Rectangle(0,0,0,0);

			PrintColumns(myBrush, linePen,rect,yPos, e);
			SkipLine(ref yPos, ref numLines);
			Debug.WriteLine("General List NumLines:" + numLines.ToString());

			int lineIndex = 0;
			//ColumnCell to find max number of lines
			int maxNumLines = report.Data.ColumnCellCollection.GetMaxAmountLinesUsedForRow();
			int tempYPos = yPos;
			int count = table.DefaultView.Count;
			try
			{
				while(lineIndex < numLines && recordIndex < count)
			{				
				DataRow row = table.DefaultView[recordIndex].Row;
				int x1 = left;
				int x2 = 0;
				int y1 = yPos;

				if(report.Settings.ColorAlternateRows && recordIndex%2 == 1)
				{
					myBrush.Color = report.Settings.AlternateRowColor;
					e.Graphics.FillRectangle(myBrush, left,yPos, e.MarginBounds.Width, maxNumLines * report.Settings.HeaderFont.Height);
				}
				

				foreach(ColumnCell columnCell in report.Data.ColumnCellCollection)
				{
					x2 = x1;					
					foreach(RowCellInfo cellInfo in columnCell.RowCellInfoCollection)
					{
						if(row.IsNull(cellInfo.DatabaseField))
							cellInfo.RowCell.Text = report.Settings.NullValue;
						else
						{
							if(cellInfo.LookupTable != null)
							{
								DataTable lookupTable = cellInfo.LookupTable;
								string key = string.Empty;
								try
								{
									key = row[cellInfo.DatabaseField].ToString();
								}
								catch(System.Exception ex)
								{
									
									throw new System.Exception("Report Error, Key '" + cellInfo.DatabaseField +  "' not found in main table\n\nDetails:\n" + ex.Message);
								}
								int j = 0;
								foreach (DataRow row2 in lookupTable.Rows)
								{
									if(row2[cellInfo.LookupKeyColumn].ToString() == key)
									{
										string line = string.Empty;
										foreach(string s in cellInfo.MappedColumns)
										{
											line += (line == string.Empty ? string.Empty : cellInfo.ColumnSeparatorString) + row2[s].ToString();
										}
										cellInfo.RowCell.Text = line;
										break;
									}
									j++;
								}//foreach
								//if no match found
								if(j==lookupTable.Rows.Count)
								{
									cellInfo.RowCell.Text = "No Match";
								}
							}//if lookup table
							else
							{
								try
								{
									cellInfo.RowCell.Text = row[cellInfo.DatabaseField].ToString();
								}
								catch(System.Exception ex)
								{
									throw new System.Exception("Column'" + cellInfo.DatabaseField + "' not found in main table\n\nDetails:\n" + ex.Message);
								}
							}//else
						}//else

						if(cellInfo.FunctionType != FunctionType.None)
						{
							ConfigureFunction(cellInfo);
						}	
						DrawCell(cellInfo.Text, x2, y1, ref rect, myBrush, e);
						DrawCell(cellInfo.RowCell, x2 + cellInfo.Text.Width, 
							y1, ref rect, myBrush, e);
				
						if(cellInfo.FunctionType != FunctionType.None)
						{
							if(IsLastRow(table,recordIndex + 1))
							{						
								PrintTotals(cellInfo,myBrush,x2 + cellInfo.RowCell.Width, yPos + 
									report.Settings.HeaderFont.Height + 10,e);
				
								if(cellInfo.PrintSummaryLine)
								{
									report.Settings.SummaryLinePen.Color = cellInfo.SummaryLine.Color;
									report.Settings.SummaryLinePen.Width = cellInfo.SummaryLine.Thickness;
									g.DrawLine(report.Settings.SummaryLinePen,
										x2 + cellInfo.Text.Width, 
										yPos + report.Settings.HeaderFont.Height + 5,
										x2 + columnCell.Width, 
										yPos + report.Settings.HeaderFont.Height + 5);
									g.DrawLine(report.Settings.SummaryLinePen,
										x2 + cellInfo.Text.Width, 
										yPos + report.Settings.HeaderFont.Height * 2 + 5,
										x2 + columnCell.Width, 
										yPos + report.Settings.HeaderFont.Height * 2 + 5);

								}
								if(cellInfo.NumberCollection != null)cellInfo.NumberCollection.Clear();
							}
						}
						if(columnCell.RowCellInfoPosition == RowCellInfoPosition.OneLine)
							x2 += cellInfo.Text.Width + cellInfo.RowCell.Width;
						else y1 += report.Settings.HeaderFont.Height;
					}//foreach
					
					y1  = yPos;
					x1 += columnCell.Width;
					
					if(report.Settings.PrintTableGrid)
					{
						e.Graphics.DrawLine(linePen, x1, yPos, x1, yPos + maxNumLines * report.Settings.HeaderFont.Height);
					}
				}//foreach
	
				lineIndex += maxNumLines;				
				yPos += maxNumLines * report.Settings.HeaderFont.Height;
				if(report.Settings.PrintRowSeparator)
				{
					linePen.Color = report.Settings.RowSeparatorLine.Color;
					DrawRowSeparatorLine(report.Settings.RowSeparatorLine,yPos,linePen,e);
				}
				recordIndex++;
				if(report.Settings.OutlineTable && 
					(lineIndex == numLines || recordIndex == count))
				{					
					e.Graphics.DrawLine(linePen, left, tempYPos, left, yPos);
					e.Graphics.DrawLine(linePen, right, tempYPos, right, yPos);
					e.Graphics.DrawLine(linePen, left, yPos, right, yPos);
				}
			}//while
			}
			catch(System.Exception ex)
			{
				MessageBox.Show("Details:\n\n" + ex.Message, "Report Error");
				recordIndex = table.DefaultView.Count;
			}
			return recordIndex;
		}
		#endregion
		
		#region PrintFreeForm
		/// <summary>
		/// Printer free-form page: one page in inches, as in PrintFreeForm2. It sets HasMorePages
		/// to false whatever the row count.
		/// </summary>
		private int PrintFreeForm(DataTable table, int numLines, int recordIndex, float yPos, PrintPageEventArgs e)
		{
			Debug.WriteLine("Free Form Report");	
			int x = e.MarginBounds.Left;
			
			RectangleF rect = new RectangleF(0,0,0,0);
			this.linePen.Width = report.Settings.RowSeparatorLine.Thickness;
			e.Graphics.PageUnit = GraphicsUnit.Inch;

			Debug.WriteLine("Drawing Lines");	
			foreach(LineInfo lineInfo in report.Data.Lines)
			{
				DrawLine(lineInfo, this.linePen, e);
			}

			Debug.WriteLine("Drawing Images");	
			foreach(ReportImage reportImage in report.Data.Images)
			{
				e.Graphics.DrawImage(reportImage.Image, reportImage.X * CENTIMETER_TO_INCH, reportImage.Y * CENTIMETER_TO_INCH);
			}
			Debug.WriteLine("Drawing Rectangles");	
			float width = this.linePen.Width;
			foreach(ReportRectangle reportRectangle in report.Data.Rectangles)
			{
				DrawRectangle(reportRectangle, this.linePen, e.Graphics);
			}
			this.linePen.Width = width;

			if(report.Settings.UseTableInFreeForm && table != null)
			{
				foreach(DataRow row in table.Rows)
				{
					foreach(RowCellInfo rowCellInfo in report.Data.FreeFormCells)
					{
						try
						{
							if(rowCellInfo.DatabaseField.Trim() != string.Empty)
							{
								rowCellInfo.RowCell.Text = row.IsNull(rowCellInfo.DatabaseField)?report.Settings.NullValue:row[rowCellInfo.DatabaseField].ToString();
							}
							DrawCell(rowCellInfo.RowCell,rowCellInfo.X * CENTIMETER_TO_INCH,  rowCellInfo.Y * CENTIMETER_TO_INCH, ref rect, myBrush, e.Graphics);
						}
						catch(System.Exception ex)
						{
							MessageBox.Show("Report Error\n\nDetails:\n" + ex.Message, "Reports");
						}
					}//foreach
				}//foreach
			}//if
			else 
			{
				foreach(RowCellInfo rowCellInfo in report.Data.FreeFormCells)
				{
					DrawCell(rowCellInfo.RowCell,rowCellInfo.X*CENTIMETER_TO_INCH,rowCellInfo.Y*CENTIMETER_TO_INCH, ref rect, myBrush, e.Graphics);
				}
				Debug.WriteLine("Finish Drawing Cells");	
			}
			e.HasMorePages = false;
			return recordIndex;
		}//end PrintFreeForm
		#endregion PrintFreeForm

		/// <summary>
		/// Printer version of PrintRowCells2.
		/// </summary>
		private void PrintRowCells(Group group, DataRow row, int position, ref int yPos,
			ref Rectangle rect, SolidBrush myBrush, PrintPageEventArgs e, int recordIndex, ref int numLines,
			string deltaText, StringCollection databaseFields)
		{
			Debug.WriteLine("PrintRowCell RecordIndex:"+ recordIndex.ToString());
			foreach(RowCellInfo cellInfo in group.RowCellInfos)
			{
				cellInfo.RowCell.Text = row.IsNull(cellInfo.DatabaseField)?report.Settings.NullValue:row[cellInfo.DatabaseField].ToString();

				if(cellInfo.FunctionType != FunctionType.None)
				{
					ConfigureFunction(cellInfo);
				}
				DrawCell(cellInfo.Text, position, yPos, ref rect, myBrush, e);
				position += cellInfo.Text.Width;
				DrawCell(cellInfo.RowCell, position,
					yPos, ref rect, myBrush, e);
				if(cellInfo.FunctionType != FunctionType.None)
				{
					bool lastRow = IsLastRow(DataTable, recordIndex + 1, deltaText, databaseFields);
					if(lastRow && !cellInfo.SuppressSummaryPrinting)
					{
						yPos = yPos + report.Settings.HeaderFont.Height;
						PrintTotals(cellInfo,myBrush,position + cellInfo.RowCell.Width, yPos,e);
						if(cellInfo.PrintSummaryLine)
						{
							report.Settings.SummaryLinePen.Color = cellInfo.SummaryLine.Color;
							report.Settings.SummaryLinePen.Width = cellInfo.SummaryLine.Thickness;
							e.Graphics.DrawLine(report.Settings.SummaryLinePen,
								position + cellInfo.Text.Width, yPos - 1,
								position + cellInfo.Text.Width + cellInfo.RowCell.Width - 5, yPos - 1);
						}
						yPos = yPos - report.Settings.HeaderFont.Height;
						if(cellInfo.NumberCollection != null)cellInfo.NumberCollection.Clear();
					}
				}

				position += cellInfo.RowCell.Width;
			}//foreach
		}
		/// <summary>
		/// Printer versions of the heading-row routines; the second overload starts at the margin's
		/// left edge.
		/// </summary>
		private void PrintColumns(ColumnCellCollection columns, int position, ref int yPos, ref Rectangle rect, SolidBrush myBrush, Pen linePen, PrintPageEventArgs e)
		{
			foreach(ColumnCell columnCell in columns)
			{
				columnCell.Height = report.Settings.HeaderFont.Height;
				DrawColumn(columnCell,position,yPos,ref rect, myBrush, linePen, e);
				position += columnCell.Width;
			}
		}
		private void PrintColumns(SolidBrush myBrush, Pen linePen, Rectangle rect, float yPos, PrintPageEventArgs e)
		{
			int position = e.MarginBounds.Left;

			foreach(ColumnCell columnCell in report.Data.ColumnCellCollection)
			{
				columnCell.Height = report.Settings.HeaderFont.Height;
				DrawColumn(columnCell,position, (int)yPos,ref rect, myBrush, linePen, e);
				position += columnCell.Width;
			}
		}

		#region Graphics Functions
		/// <summary>
		/// Moves down one HeaderFont height and takes one line from the budget.
		/// </summary>
		private void SkipLine(ref int y, ref int numLines)
		{
			y = y + report.Settings.HeaderFont.Height;
			numLines--;
		}
		/// <summary>
		/// The float overload counts up instead: from y 10 with counter 0 and a 16-high font, it
		/// gives y 26 and counter 1.
		/// </summary>
		private void SkipLine(ref float y, ref int counter)
		{
			y = y + report.Settings.HeaderFont.Height;
			counter++;
		}
		/// <summary>
		/// Printer version of PrintGrandTotals2. The rule ends at PageBounds.Width minus
		/// MarginBounds.Y, e.g. 850 − 100 = 750, which is the right margin when the top and side
		/// margins are equal.
		/// </summary>
		private void PrintGrandTotals(System.Drawing.SolidBrush myBrush, Pen linePen, int x, ref int y, PrintPageEventArgs e)
		{
			linePen.Width = linePen.Width + 2;
			e.Graphics.DrawLine(linePen, e.MarginBounds.Left,y,e.PageBounds.Width - e.MarginBounds.Y, y);
			Rectangle rect = new Rectangle(0,0,0,0);
			linePen.Width = linePen.Width - 2;
			decimal balanceDue = new decimal(0);
			decimal balanceDue2 = new decimal(0);

			Stack calculatedFields = new Stack(2);
			y = y + 5;
			//Print level1
			foreach(RowCellInfo cellInfo in report.Data.Group.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							e.Graphics.DrawString(cellInfo.AverageText + cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
							break;
						case FunctionType.Summary:
							double sumValue = cellInfo.TotalNumberCollection.GetSum();
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());

							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
						case FunctionType.Maximum:

							e.Graphics.DrawString(cellInfo.MaximumText + cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Minimum:

							e.Graphics.DrawString(cellInfo.MinimumText +cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Count:
							
							e.Graphics.DrawString(cellInfo.CountText + cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
					}//switch
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach


			
			//Print level2
			foreach(RowCellInfo cellInfo in report.Data.SubGroup.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							e.Graphics.DrawString(cellInfo.AverageText + cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);
							break;
						case FunctionType.Summary:

							
							double sumValue = cellInfo.TotalNumberCollection.GetSum();
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());

							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
						case FunctionType.Maximum:
							e.Graphics.DrawString(cellInfo.MaximumText + cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Minimum:
							e.Graphics.DrawString(cellInfo.MinimumText +cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim()), report.Settings.SummaryLineFont, myBrush, x, y);					
							break;
						case FunctionType.Count:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
					}//switch
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach

			//Print level3
			foreach(RowCellInfo cellInfo in report.Data.SubGroup2.RowCellInfos)
			{
				if(cellInfo.FunctionType != FunctionType.None)
				{
					GrandSummaryCell gs = cellInfo.GrandSummaryCell;
					gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
					gs.RowCell.Height = report.Settings.HeaderFont.Height;
					switch(cellInfo.FunctionType)
					{
						case FunctionType.Average:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetAverage().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
						case FunctionType.Summary:
							double sumValue= cellInfo.TotalNumberCollection.GetSum();
							if(report.Settings.CalculatedField.IndexOf(cellInfo.DatabaseField) != -1)
							{
								calculatedFields.Push(sumValue);
							}
							gs.RowCell.Text = sumValue.ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
						case FunctionType.Maximum:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetMaximum().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
						case FunctionType.Minimum:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetMinimum().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);							
							break;
						case FunctionType.Count:
							gs.RowCell.Text = cellInfo.TotalNumberCollection.GetCount().ToString(cellInfo.SummaryFormatString.Trim());
							DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
							DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
							break;
					}//switch
					x += gs.RowCell.Width + 10;
					cellInfo.TotalNumberCollection.Clear();
				}//if
			}//foreach

			
			if(!(report.Settings.CalculatedField == string.Empty) && calculatedFields.Count > 1)
			{
				balanceDue2 = Convert.ToDecimal(calculatedFields.Pop());
				balanceDue = Convert.ToDecimal(calculatedFields.Pop());
				GrandSummaryCell gs = new GrandSummaryCell();
				gs.RowCell.Font =new System.Drawing.Font( gs.RowCell.Font, System.Drawing.FontStyle.Bold);
				gs.GrandSummaryText = "BALANCE DUE";
				gs.RowCell.Text = (balanceDue - balanceDue2).ToString("C");
				gs.RowCell.Height = report.Settings.HeaderFont.Height;
				gs.ColumnCell.Height = report.Settings.HeaderFont.Height;
				gs.ColumnCell.BackgroundColor = Color.Red;
				DrawColumn(gs.ColumnCell,x, y, ref rect, myBrush, linePen, e);
				DrawCell(gs.RowCell,x, y  + report.Settings.HeaderFont.Height, ref rect, myBrush, e);
			}
		}
		#endregion Graphics Functions

		/// <summary>
		/// GetThumbnailImage requires an abort callback; returning false never cancels.
		/// </summary>
		private bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Rebuilds the thumbnail strip. With one page or fewer it hides the panel. Otherwise it
		/// clears the panel and adds one button per page, stacked 80 apart from y 8 (8, 88, 168 for
		/// three pages), each tagged with its page number for PageButtons_Click. The panel work
		/// goes through helpers that switch to the UI thread when needed.
		/// </summary>
		private void AddPageButtons(int numOfPages, Image image)
		{
			Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
			Image myThumbnail = image.GetThumbnailImage(48, 48, myCallback,System.IntPtr.Zero);

			if(numOfPages <= 1)
			{
				pnlPage.Visible = false;
			}
			else
			{
				pnlPage.Visible = true;
				PanelSuspendLayout();
				ClearPanelControls();
				int y = 8;
				int i = 1;
				while(i <= numOfPages)
				{					
					ThemedButton tb = new ThemedButton();
					tb.Size = new Size(56,72);
					tb.Image = this.btnSample.Image;
					tb.Location = new Point(pageButtonX,y);
					tb.Text = "Page: " + i.ToString();
					tb.Tag = i;
					tb.TextAlign = ContentAlignment.TopCenter;
					tb.ImageAlign = ContentAlignment.BottomCenter;
					tb.FlatStyle = FlatStyle.Flat;
					tb.Cursor = Cursors.Hand;
					tb.Font = this.btnSample.Font;
					tb.Click += new EventHandler(this.PageButtons_Click);
					y += 80;
					tt.SetToolTip(tb ,"Page " + i.ToString());
					AddButtonToPanel1(tb);
					i++;
				}
				PanelResumeLayout();
			}
		}	
		private delegate void AddButtonToPanel(ThemedButton tb);
		/// <summary>
		/// Adds the button on the control's thread. From another thread it re-invokes itself
		/// through Invoke, which waits for the UI thread to run it.
		/// </summary>
		private void AddButtonToPanel1(ThemedButton tb)
		{
			if(pnlPage.InvokeRequired)
			{
				AddButtonToPanel Del = new AddButtonToPanel(AddButtonToPanel1);
				this.Invoke(Del,new object[]{tb});
			}
			else pnlPage.Controls.Add(tb);
		}	

		private delegate void GeneralDelegate();
		/// <summary>
		/// Same thread switch as above, for removing all thumbnail buttons.
		/// </summary>
		private void ClearPanelControls()
		{
			if(pnlPage.InvokeRequired)
			{
				GeneralDelegate Del = new GeneralDelegate(ClearPanelControls);
				this.Invoke(Del);
			}
			else pnlPage.Controls.Clear();
		}
		/// <summary>
		/// Same thread switch, for suspending the panel's layout while buttons are added; the next
		/// method resumes it.
		/// </summary>
		private void PanelSuspendLayout()
		{
			if(pnlPage.InvokeRequired)
			{
				GeneralDelegate Del = new GeneralDelegate(PanelSuspendLayout);
				this.Invoke(Del);
			}
			else pnlPage.SuspendLayout();
		}
		private void PanelResumeLayout()
		{
			if(pnlPage.InvokeRequired)
			{
				GeneralDelegate Del = new GeneralDelegate(PanelResumeLayout);
				this.Invoke(Del);
			}
			else pnlPage.ResumeLayout();
		}
		/// <summary>
		/// Tells whether the current record is the last of its group. It returns true past the end
		/// of the view, or when the record at recordIndex (the next one, as callers pass it) builds
		/// a different key from the same fields. E.g. with keys US, US, FR, at record 1 the next
		/// key FR differs from US, so the result is true.
		/// </summary>
		private bool IsLastRow(DataTable table, int recordIndex, string data, StringCollection databaseFields)
		{
			Debug.WriteLine("IsLastRow:RecordIndex:" + recordIndex.ToString());
			int count = 0;
			// Enumeration counts the view's rows, the same number as DefaultView.Count.
			foreach(DataRowView row in table.DefaultView)
			{
				count++;
			}
			
			
			if(recordIndex >= count)
			{
				Debug.WriteLine("IsLastRow No More records Return true");
				return true;
			}

			
			
			DataRow datarow = table.DefaultView[recordIndex].Row;			
			string key = string.Empty;
			
			foreach(string f in databaseFields)
			{
				key += datarow.IsNull(f)?report.Settings.NullValue:datarow[f].ToString();
			}
			Debug.WriteLine("IsLastRow:" + key +":" + data);
			if(key != data)
			{
				Debug.WriteLine("IsLastRow NOT Equal Return true");
				return true;
			}
			else
			{
				Debug.WriteLine("IsLastRow Equal Return false");
				return false;
			}
		}

		/// <summary>
		/// True only when index equals the view's row count. Callers pass recordIndex + 1, so it
		/// means the current record is the final one.
		/// </summary>
		private bool IsLastRow(DataTable table, int index)
		{
			int count = 0;
			foreach(DataRowView row in table.DefaultView)
			{
				count++;
			}

			if(index == count)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Free-form rectangle: position and size are converted from centimetres to inches, and
		/// thickness is divided by 96 as in DrawLine2. The pen keeps its new width and color
		/// afterwards.
		/// </summary>
		private void DrawRectangle(ReportRectangle rr, Pen pen, Graphics g)
		{
			
			RectangleF rectF = rr.RectangleF;

			pen.Width = rr.Thickness / 96f;
			pen.Color = rr.Color;
			g.DrawRectangle(pen
				, rectF.X * CENTIMETER_TO_INCH
				, rectF.Y * CENTIMETER_TO_INCH
				, rectF.Width * CENTIMETER_TO_INCH
				, rectF.Height * CENTIMETER_TO_INCH);
		}
		/// <summary>
		/// Printer version of PrintDate2, using the corners of MarginBounds.
		/// </summary>
		private void PrintDate(PrintReportDateLocation location, PrintPageEventArgs e)
		{
			switch(location)
			{
				case PrintReportDateLocation.LeftTop:
					e.Graphics.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top);					
					break;
				case PrintReportDateLocation.LeftBottom:
					e.Graphics.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Bottom);					
					break;
				case PrintReportDateLocation.RightTop:
					SizeF size = e.Graphics.MeasureString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont);
					e.Graphics.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Right - (int)size.Width, e.MarginBounds.Top);					
					break;
				case PrintReportDateLocation.RightBottom:
					size = e.Graphics.MeasureString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont);
					e.Graphics.DrawString(System.DateTime.Now.ToShortDateString(), report.Settings.SubHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Right - (int)size.Width, e.MarginBounds.Bottom);					
					break;
			}//switch		
		}
		private void DrawRowSeparatorLine(LineInfo lineInfo,int y, Pen pen, PrintPageEventArgs e)
		{
			e.Graphics.DrawLine(pen, e.MarginBounds.X, y, e.MarginBounds.Right,y);
		}
		/// <summary>
		/// Printer version of DrawLine2.
		/// </summary>
		private void DrawLine(LineInfo lineInfo, System.Drawing.Pen pen, PrintPageEventArgs e)
		{
			pen.Width = lineInfo.Thickness/96f;
			pen.Color = lineInfo.Color;
			e.Graphics.DrawLine(pen, lineInfo.X * CENTIMETER_TO_INCH, lineInfo.Y  * CENTIMETER_TO_INCH, lineInfo.X1  * CENTIMETER_TO_INCH, lineInfo.Y1  * CENTIMETER_TO_INCH);
		}
		
		/// <summary>
		/// Printer version of DrawCell2; ExtendToMargin runs the cell to e.MarginBounds.Right.
		/// </summary>
		private void DrawCell(RowCell cell, int x, int y, ref Rectangle rect, SolidBrush brush, PrintPageEventArgs e)

		{
			if(cell.Text.Trim() == string.Empty && cell.DontPrintIfBlank)
				return ;
			if(cell.Width == 0)return ;
			if(cell.ExtendToMargin)
			{
				rect.Width = e.MarginBounds.Right-x;
			}
			else rect.Width = cell.Width;

			rect.Height = report.Settings.HeaderFont.Height;
			rect.X = x;
			rect.Y = y;

			brush.Color = cell.BackgroundColor;
			if(cell.BackgroundColor != Color.White)
			{
				e.Graphics.FillRectangle(brush, rect);
			}
			brush.Color = cell.ForeColor;
			defaultStringFormat.Alignment = (StringAlignment)cell.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)cell.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = cell.CellFormat.FormatFlags;			
			defaultStringFormat.Trimming = (StringTrimming)cell.CellFormat.Trimming;

			if(cell.FormatString != string.Empty && cell.Text != report.Settings.NullValue)
			{
				string s = string.Empty;
				switch(cell.DataType)
				{
					case DataType.Int32:					
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",int.Parse(cell.Text));
						break;
					case DataType.Double:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",double.Parse(cell.Text));
						break;
					case DataType.DateTime:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",DateTime.Parse(cell.Text));
						break;
					case DataType.String:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",cell.Text);
						break;
				}
				cell.Text = s;
			}
			if(cell.Image != null)
			{
				e.Graphics.DrawImage(cell.Image, rect.X, rect.Y, cell.Image.Width, cell.Image.Height);
			}
			if(cell.LeftPadding > 0)
			{
				cell.Text = PadText(cell.Text.Trim(), cell.PaddingCharacter, cell.LeftPadding);
			}
			
			if(cell.Outline)
				e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);
			e.Graphics.DrawString(" " + cell.Text,
				cell.Font, brush, rect, defaultStringFormat);
		}
		
		/// <summary>
		/// Free-form cell in inch units. The width is converted from centimetres, and the height
		/// comes from HeaderFont.GetHeight(g), which returns the height in g's current unit. The
		/// outline uses a pen of width 0, which GDI+ draws as the thinnest visible line. Skipping
		/// and formatting follow DrawCell2.
		/// </summary>
		private void DrawCell(RowCell cell, float x, float y, ref RectangleF rect, SolidBrush brush, Graphics g)
		{
			if(cell.Text.Trim() == string.Empty && cell.DontPrintIfBlank)
				return ;
			if(cell.Width == 0)return ;
			rect.Width = cell.Width* CENTIMETER_TO_INCH ;
			rect.Height = report.Settings.HeaderFont.GetHeight(g);
			rect.X = x;
			rect.Y = y;
			//Draw Cell
			brush.Color= cell.BackgroundColor;
			if(cell.BackgroundColor != Color.White)
			{
				g.FillRectangle(brush, rect);
			}
			brush.Color = cell.ForeColor;
			defaultStringFormat.Alignment = (StringAlignment)cell.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)cell.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = cell.CellFormat.FormatFlags;			
			defaultStringFormat.Trimming = (StringTrimming)cell.CellFormat.Trimming;

			if(cell.FormatString != string.Empty && cell.Text != report.Settings.NullValue)
			{
				string s = string.Empty;
				switch(cell.DataType)
				{
					case DataType.Int32:					
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",int.Parse(cell.Text));
						break;
					case DataType.Double:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",double.Parse(cell.Text));
						break;
					case DataType.DateTime:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",DateTime.Parse(cell.Text));
						break;
					case DataType.String:
						s = string.Format("{0:" + cell.FormatString.Trim() + "}",cell.Text);
						break;
				}
				cell.Text = s;
			}
			if(cell.Image != null)
			{
				g.DrawImage(cell.Image, rect.X, rect.Y, cell.Image.Width, cell.Image.Height);
			}
			if(cell.LeftPadding > 0)
			{
				cell.Text = PadText(cell.Text.Trim(), cell.PaddingCharacter, cell.LeftPadding);
			}
			
			if(cell.Outline)
			{
				Pen outlinePen = new Pen(brush, 0);
				g.DrawRectangle(outlinePen, rect.X, rect.Y, rect.Width ,rect.Height);
				outlinePen.Dispose();
			}
			g.DrawString(" " + cell.Text,
				cell.Font, brush, rect, defaultStringFormat);
		}
		/// <summary>
		/// Prepends count copies of the padding character; a count of zero or less returns the text
		/// as it is.
		/// </summary>
		private string PadText(string text, char paddingChar, int count)
		{
			if(count <= 0)return text;
			return new string(paddingChar, count) + text;
		}
        /// <summary>
        /// Printer version of DrawColumn2.
        /// </summary>
        private void DrawColumn( 
            ColumnCell columnCell 
            , int x, int y, ref Rectangle rect, SolidBrush brush, Pen linePen, PrintPageEventArgs e)
		{
			
			if(columnCell.ExtendToMargin)
			{
				columnCell.Width = e.MarginBounds.Right - x;
				rect.Width = e.MarginBounds.Right - x;
			}
			else rect.Width = columnCell.Width;

			rect.Height = columnCell.Height;
			rect.X = x;
			rect.Y = y;

			brush.Color= columnCell.BackgroundColor;
			if(columnCell.BackgroundColor != Color.White)e.Graphics.FillRectangle(brush, rect);
			if(columnCell.PrintSeparator)e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect.X,rect.Y,rect.Width, rect.Height);
			defaultStringFormat.Alignment = (StringAlignment)columnCell.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)columnCell.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = columnCell.CellFormat.FormatFlags;
			defaultStringFormat.Trimming = (StringTrimming)columnCell.CellFormat.Trimming;

			brush.Color = columnCell.ForeColor;
			e.Graphics.DrawString(" " + columnCell.Text,
				columnCell.Font, brush, rect, defaultStringFormat);

			
			if(columnCell.OutlineColumn)
			{
				linePen.Color= report.Settings.RowSeparatorLine.Color;
				e.Graphics.DrawRectangle(linePen, rect);
			}
		}

		/// <summary>
		/// Printer version of DrawTextSection2; unlike the column drawers, it fills the background
		/// even when it is white.
		/// </summary>
		private void DrawTextSection(TextSection textSection,int x, int y, ref Rectangle rect, SolidBrush brush, PrintPageEventArgs e)
		{
			if(textSection.ExtendToMargin)
			{
				textSection.Width = e.MarginBounds.Right - x;
				rect.Width = e.MarginBounds.Right - x;
			}
			else rect.Width = textSection.Width;
			
			if(textSection.Height == 0)textSection.Height = report.Settings.HeaderFont.Height;
			rect.Height = textSection.Height;
			rect.X = x;
			rect.Y = y;
			brush.Color = textSection.BackgroundColor;
			e.Graphics.FillRectangle(brush, rect);
			defaultStringFormat.Alignment = (StringAlignment)textSection.CellFormat.Alignment;
			defaultStringFormat.LineAlignment = (StringAlignment)textSection.CellFormat.LineAlignment;
			defaultStringFormat.FormatFlags = textSection.CellFormat.FormatFlags;			
			defaultStringFormat.Trimming = (StringTrimming)textSection.CellFormat.Trimming;
			brush.Color = textSection.ForeColor;
			e.Graphics.DrawString(textSection.Text,textSection.Font, brush, rect, defaultStringFormat);
			if(textSection.Outline)
			{
				e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);
			}
		}

		#region Printing Events
		/// <summary>
		/// Runs each time the menu opens. Its items are enabled only when a table with rows is set,
		/// which overrides what NextPage and PreviousPage last set.
		/// </summary>
		private void cmStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(currentTable == null || currentTable.Rows.Count <= 0)
			{
				mnNextPage.Enabled = false;
				mnPreviousPage.Enabled =false;
				mnPrint.Enabled = false;
				mnZoom.Enabled = false;
				mnMultiplePages.Enabled = false;
			}
			else
			{
				mnNextPage.Enabled = true;
				mnPreviousPage.Enabled =true;
				mnPrint.Enabled = true;
				mnZoom.Enabled = true;
				mnMultiplePages.Enabled = true;
			}
		}

		/// <summary>
		/// Maps a zoom menu item to the matching combo index, whose change handler applies the
		/// zoom; Auto also sets AutoZoom directly.
		/// </summary>
		private void ZoomItemsClicked(object sender, System.EventArgs e)
		{
			if(sender == mnAuto)
			{
				pp.AutoZoom = true;
				cbxZoom.SelectedIndex = 0;
			}
			else if(sender == mn500)
			{
				cbxZoom.SelectedIndex = 1;
			}
			else if(sender == mn200)
			{
				cbxZoom.SelectedIndex = 2;
			}
			else if(sender == mn150)
			{
				cbxZoom.SelectedIndex = 3;
			}
			else if(sender == mn100)
			{
				cbxZoom.SelectedIndex = 4;
			}
			else if(sender == mn90)
			{
				cbxZoom.SelectedIndex = 5;
			}
			else if(sender == mn80)
			{
				cbxZoom.SelectedIndex = 6;
			}
			else if(sender == mn75)
			{
				cbxZoom.SelectedIndex = 7;
			}
			else if(sender == mn70)
			{
				cbxZoom.SelectedIndex = 8;
			}
			else if(sender == mn60)
			{
				cbxZoom.SelectedIndex = 9;
			}
			else if(sender == mn50)
			{
				cbxZoom.SelectedIndex = 10;
			}
			else if(sender == mn40)
			{
				cbxZoom.SelectedIndex = 11;
			}
			else if(sender == mn30)
			{
				cbxZoom.SelectedIndex = 12;
			}
			UpdateStatusbar();
		}
		/// <summary>
		/// Sets the page grid. Each spinner change fires its handler, which copies the value to the
		/// preview control.
		/// </summary>
		private void MultiplyItemsClicked(object sender, System.EventArgs e)
		{
			if(sender == mn1x1)
			{
				neRows.Value = 1;
				neColumns.Value = 1;
			}
			else if(sender == mn1x2)
			{
				neRows.Value = 1;
				neColumns.Value = 2;
			}
			else if(sender == mn1x3)
			{
				neRows.Value = 1;
				neColumns.Value = 3;
			}
			else if(sender == mn2x1)
			{
				neRows.Value = 2;
				neColumns.Value = 1;
			}
			else if(sender == mn2x2)
			{
				neRows.Value = 2;
				neColumns.Value = 2;
			}
			else if(sender == mn2x3)
			{
				neRows.Value = 2;
				neColumns.Value = 3;
			}
			UpdateStatusbar();
		}
		/// <summary>
		/// Zoom and page-grid items have their own Click handlers; only the four top-level commands
		/// are dispatched here.
		/// </summary>
		private void cmStrip_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			ToolStripItem item = e.ClickedItem;
			if(item == mnNextPage)
			{
				NextPage();
			}
			else if(item == mnPreviousPage)
			{
				PreviousPage();
			}
			else if(item == mnPrint)
			{
				Print();
			}
			else if(item == mnFilter)
			{
				btnFilter_Click(null,null);
			}
			UpdateStatusbar();
		}
		#endregion			

		/// <summary>
		/// Places the picker just below the button in screen coordinates, then waits for it to
		/// close by pumping messages with DoEvents. This keeps the method from returning while the
		/// rest of the UI still responds. Unless the picker was cancelled, its selection goes to
		/// the column and row spinners, which update the preview control.
		/// </summary>
		private void btnTablePicker_Click(object sender, System.EventArgs e)
		{
			TablePicker tp = new TablePicker();
			tp.Location = this.PointToScreen(new Point(0,0));
			tp.Top +=  btnTablePicker.Top + btnTablePicker.Size.Height;
			tp.Left += btnTablePicker.Left;
			tp.Show();
			while(tp.Visible)
			{			
				Application.DoEvents();
				System.Threading.Thread.Sleep(0);
			}//while
			if(!tp.Cancel)
			{
				neColumns.Value =tp.SelectedColumns;
				neRows.Value = tp.SelectedRows;
			}
		}

        private void p_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
        }

        private void button1_Click(object sender, System.EventArgs e) 
		{
        }

        /// <summary>
        /// Repaints the control and the display after a resize.
        /// </summary>
        private void StarReport_Resize(object sender, System.EventArgs e) 
		{
			this.Invalidate();
			display.Invalidate();
        }

        /// <summary>
        /// Points the preview dialog at the current document before showing it modally; the dialog
        /// renders its pages through PrintPage.
        /// </summary>
        private void btnPrintPreview_Click(object sender, System.EventArgs e) 
		{
			printPreview.Document = document;
			printPreview.ShowDialog();
        }

        private void button1_Click_1(object sender, System.EventArgs e) 
		{
        }

        private void pnlPage_Click(object sender, System.EventArgs e) 
		{
        }
	}//end class
}//end namespace
