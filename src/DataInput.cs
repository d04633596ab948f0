/*
 * A dialog for entering and maintaining component records with their event data and operating
 * costs, held in a data set the caller passes in, and for writing them back to the database
 * through OLE DB. Every list, combo and grid is bound to one DataViewManager over that data set,
 * so the current component is a single shared position and the two grids show its child rows
 * through relations. Change handlers watch the edits and turn on the save button; saving, or
 * answering Yes on close, runs updateDB across all three tables. Import and export move whole
 * tables between the database and Excel or CSV files with SQL statements, and printing works on a
 * copy cut down to the current component.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Xml.XPath;

namespace RALVAVO
{
	/// <summary>
	/// Summary description for DataInput.
	/// </summary>
	public class DataInput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection string passed in by the caller; updateDB and the import and export handlers
		/// each build their own OleDb connection from it.
		/// </summary>
		private string ConnStr;
		/// <summary>
		/// Wraps ralvavoDS so that controls bound through it with the same path share one
		/// CurrencyManager in this form's BindingContext.
		/// </summary>
		private DataViewManager dvmRalvavoDS;
		/// <summary>
		/// Assigned twice: InitializeComponent creates an empty data set, then setup replaces it
		/// with the caller's, so edits made here land in the caller's data set.
		/// </summary>
		private RalvavoDataSet ralvavoDS;

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TabPage tpComponents;
		private System.Windows.Forms.TabPage tpEventData;
		private System.Windows.Forms.TabPage tpOperatingCost;
		private System.Windows.Forms.TabControl tcComponent;
		private System.Windows.Forms.ListBox lbxComponentName;
		private System.Windows.Forms.Label lblListOfComponents;
		private System.Windows.Forms.Button btnEditComponent;
		private System.Windows.Forms.Button btnViewComponent;
		private System.Windows.Forms.Button btnDeleteComponent;
		private System.Windows.Forms.Button btnAddComponent;
		private System.Windows.Forms.DataGrid dgEventData;
		private System.Windows.Forms.DataGridTableStyle dgtsEventData;
		private System.Windows.Forms.DataGridTextBoxColumn dgcRecordNumber;
		private System.Windows.Forms.DataGridTextBoxColumn dgcAge;
		private System.Windows.Forms.DataGridTextBoxColumn dgcFrequency;
		private System.Windows.Forms.DataGridTextBoxColumn dgcEventType;
		private System.Windows.Forms.GroupBox gbxCurrentComponentInEventData;
		private System.Windows.Forms.ComboBox cbxComponentNameInEventData;
		private System.Windows.Forms.GroupBox gbxCurrentComponentInOperCost;
		private System.Windows.Forms.ComboBox cbxComponentNameInOperCost;
		private System.Windows.Forms.DataGrid dgOperatingCost;
		private System.Windows.Forms.DataGridTableStyle dgtsOperatingCost;
		private System.Windows.Forms.DataGridTextBoxColumn dgcAgeIntervalNumber;
		private System.Windows.Forms.DataGridTextBoxColumn dgcAgeInterval;
		private System.Windows.Forms.DataGridTextBoxColumn dgcOperatingCost;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnUpdateDB;
		private System.Windows.Forms.Button btnPrintData;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolTip tipEventData;
		
		public DataInput(string ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// setup must come after InitializeComponent, because it binds and configures the
			// controls that call creates.
			setup(ConnStrMain, ralvavoDSmain);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataInput));
			this.tcComponent = new System.Windows.Forms.TabControl();
			this.tpComponents = new System.Windows.Forms.TabPage();
			this.btnAddComponent = new System.Windows.Forms.Button();
			this.btnViewComponent = new System.Windows.Forms.Button();
			this.btnDeleteComponent = new System.Windows.Forms.Button();
			this.btnEditComponent = new System.Windows.Forms.Button();
			this.lblListOfComponents = new System.Windows.Forms.Label();
			this.lbxComponentName = new System.Windows.Forms.ListBox();
			this.tpEventData = new System.Windows.Forms.TabPage();
			this.dgEventData = new System.Windows.Forms.DataGrid();
			this.dgtsEventData = new System.Windows.Forms.DataGridTableStyle();
			this.dgcRecordNumber = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgcAge = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgcFrequency = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgcEventType = new System.Windows.Forms.DataGridTextBoxColumn();
			this.gbxCurrentComponentInEventData = new System.Windows.Forms.GroupBox();
			this.cbxComponentNameInEventData = new System.Windows.Forms.ComboBox();
			this.tpOperatingCost = new System.Windows.Forms.TabPage();
			this.dgOperatingCost = new System.Windows.Forms.DataGrid();
			this.dgtsOperatingCost = new System.Windows.Forms.DataGridTableStyle();
			this.dgcAgeIntervalNumber = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgcAgeInterval = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgcOperatingCost = new System.Windows.Forms.DataGridTextBoxColumn();
			this.gbxCurrentComponentInOperCost = new System.Windows.Forms.GroupBox();
			this.cbxComponentNameInOperCost = new System.Windows.Forms.ComboBox();
			this.ralvavoDS = new RALVAVO.RalvavoDataSet();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnUpdateDB = new System.Windows.Forms.Button();
			this.tipEventData = new System.Windows.Forms.ToolTip(this.components);
			this.btnPrintData = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.tcComponent.SuspendLayout();
			this.tpComponents.SuspendLayout();
			this.tpEventData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).BeginInit();
			this.gbxCurrentComponentInEventData.SuspendLayout();
			this.tpOperatingCost.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgOperatingCost)).BeginInit();
			this.gbxCurrentComponentInOperCost.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).BeginInit();
			this.SuspendLayout();
			// 
			// tcComponent
			// 
			this.tcComponent.Controls.Add(this.tpComponents);
			this.tcComponent.Controls.Add(this.tpEventData);
			this.tcComponent.Controls.Add(this.tpOperatingCost);
			this.tcComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tcComponent.ItemSize = new System.Drawing.Size(100, 21);
			this.tcComponent.Location = new System.Drawing.Point(7, 8);
			this.tcComponent.Name = "tcComponent";
			this.tcComponent.SelectedIndex = 0;
			this.tcComponent.Size = new System.Drawing.Size(448, 328);
			this.tcComponent.TabIndex = 1;
			// 
			// tpComponents
			// 
			this.tpComponents.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tpComponents.Controls.Add(this.btnAddComponent);
			this.tpComponents.Controls.Add(this.btnViewComponent);
			this.tpComponents.Controls.Add(this.btnDeleteComponent);
			this.tpComponents.Controls.Add(this.btnEditComponent);
			this.tpComponents.Controls.Add(this.lblListOfComponents);
			this.tpComponents.Controls.Add(this.lbxComponentName);
			this.tpComponents.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpComponents.Location = new System.Drawing.Point(4, 25);
			this.tpComponents.Name = "tpComponents";
			this.tpComponents.Size = new System.Drawing.Size(440, 299);
			this.tpComponents.TabIndex = 0;
			this.tpComponents.Text = "Components";
			// 
			// btnAddComponent
			// 
			this.btnAddComponent.BackColor = System.Drawing.SystemColors.Control;
			this.btnAddComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddComponent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAddComponent.Location = new System.Drawing.Point(264, 144);
			this.btnAddComponent.Name = "btnAddComponent";
			this.btnAddComponent.Size = new System.Drawing.Size(144, 28);
			this.btnAddComponent.TabIndex = 4;
			this.btnAddComponent.Text = "Add Component...";
			this.btnAddComponent.Click += new System.EventHandler(this.btnAddComponent_Click);
			// 
			// btnViewComponent
			// 
			this.btnViewComponent.BackColor = System.Drawing.SystemColors.Control;
			this.btnViewComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewComponent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnViewComponent.Location = new System.Drawing.Point(264, 32);
			this.btnViewComponent.Name = "btnViewComponent";
			this.btnViewComponent.Size = new System.Drawing.Size(144, 28);
			this.btnViewComponent.TabIndex = 3;
			this.btnViewComponent.Text = "View Component...";
			this.btnViewComponent.Click += new System.EventHandler(this.btnViewComponent_Click);
			// 
			// btnDeleteComponent
			// 
			this.btnDeleteComponent.BackColor = System.Drawing.SystemColors.Control;
			this.btnDeleteComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDeleteComponent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDeleteComponent.Location = new System.Drawing.Point(264, 244);
			this.btnDeleteComponent.Name = "btnDeleteComponent";
			this.btnDeleteComponent.Size = new System.Drawing.Size(144, 28);
			this.btnDeleteComponent.TabIndex = 6;
			this.btnDeleteComponent.Text = "Delete Component...";
			this.btnDeleteComponent.Click += new System.EventHandler(this.btnDeleteComponent_Click);
			// 
			// btnEditComponent
			// 
			this.btnEditComponent.BackColor = System.Drawing.SystemColors.Control;
			this.btnEditComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnEditComponent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnEditComponent.Location = new System.Drawing.Point(264, 194);
			this.btnEditComponent.Name = "btnEditComponent";
			this.btnEditComponent.Size = new System.Drawing.Size(144, 28);
			this.btnEditComponent.TabIndex = 5;
			this.btnEditComponent.Text = "Edit Component...";
			this.btnEditComponent.Click += new System.EventHandler(this.btnEditComponent_Click);
			// 
			// lblListOfComponents
			// 
			this.lblListOfComponents.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblListOfComponents.ForeColor = System.Drawing.Color.Blue;
			this.lblListOfComponents.Location = new System.Drawing.Point(8, 8);
			this.lblListOfComponents.Name = "lblListOfComponents";
			this.lblListOfComponents.Size = new System.Drawing.Size(152, 20);
			this.lblListOfComponents.TabIndex = 1;
			this.lblListOfComponents.Text = "List of Components";
			this.lblListOfComponents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbxComponentName
			// 
			this.lbxComponentName.ItemHeight = 16;
			this.lbxComponentName.Location = new System.Drawing.Point(8, 32);
			this.lbxComponentName.Name = "lbxComponentName";
			this.lbxComponentName.Size = new System.Drawing.Size(224, 260);
			this.lbxComponentName.TabIndex = 2;
			// 
			// tpEventData
			// 
			this.tpEventData.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tpEventData.Controls.Add(this.dgEventData);
			this.tpEventData.Controls.Add(this.gbxCurrentComponentInEventData);
			this.tpEventData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpEventData.Location = new System.Drawing.Point(4, 25);
			this.tpEventData.Name = "tpEventData";
			this.tpEventData.Size = new System.Drawing.Size(440, 299);
			this.tpEventData.TabIndex = 1;
			this.tpEventData.Text = "Event Data";
			// 
			// dgEventData
			// 
			this.dgEventData.AllowSorting = false;
			this.dgEventData.CaptionText = "Event Data for the Current Component";
			this.dgEventData.DataMember = "";
			this.dgEventData.HeaderFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEventData.Location = new System.Drawing.Point(32, 72);
			this.dgEventData.Name = "dgEventData";
			this.dgEventData.Size = new System.Drawing.Size(376, 220);
			this.dgEventData.TabIndex = 3;
			this.dgEventData.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									this.dgtsEventData});
			// 
			// dgtsEventData
			// 
			this.dgtsEventData.AllowSorting = false;
			this.dgtsEventData.DataGrid = this.dgEventData;
			this.dgtsEventData.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											this.dgcRecordNumber,
																											this.dgcAge,
																											this.dgcFrequency,
																											this.dgcEventType});
			this.dgtsEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtsEventData.MappingName = "EventData";
			this.dgtsEventData.PreferredColumnWidth = 80;
			// 
			// dgcRecordNumber
			// 
			this.dgcRecordNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcRecordNumber.Format = "";
			this.dgcRecordNumber.FormatInfo = null;
			this.dgcRecordNumber.HeaderText = "Record No.";
			this.dgcRecordNumber.MappingName = "RecordNumber";
			this.dgcRecordNumber.NullText = "";
			this.dgcRecordNumber.Width = 80;
			// 
			// dgcAge
			// 
			this.dgcAge.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcAge.Format = "";
			this.dgcAge.FormatInfo = null;
			this.dgcAge.HeaderText = "Age";
			this.dgcAge.MappingName = "Age";
			this.dgcAge.NullText = "";
			this.dgcAge.Width = 80;
			// 
			// dgcFrequency
			// 
			this.dgcFrequency.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcFrequency.Format = "";
			this.dgcFrequency.FormatInfo = null;
			this.dgcFrequency.HeaderText = "Frequency";
			this.dgcFrequency.MappingName = "Frequency";
			this.dgcFrequency.NullText = "";
			this.dgcFrequency.Width = 80;
			// 
			// dgcEventType
			// 
			this.dgcEventType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcEventType.Format = "";
			this.dgcEventType.FormatInfo = null;
			this.dgcEventType.HeaderText = "Event Type";
			this.dgcEventType.MappingName = "EventType";
			this.dgcEventType.NullText = "";
			this.dgcEventType.Width = 80;
			// 
			// gbxCurrentComponentInEventData
			// 
			this.gbxCurrentComponentInEventData.Controls.Add(this.cbxComponentNameInEventData);
			this.gbxCurrentComponentInEventData.Location = new System.Drawing.Point(32, 8);
			this.gbxCurrentComponentInEventData.Name = "gbxCurrentComponentInEventData";
			this.gbxCurrentComponentInEventData.Size = new System.Drawing.Size(376, 56);
			this.gbxCurrentComponentInEventData.TabIndex = 1;
			this.gbxCurrentComponentInEventData.TabStop = false;
			this.gbxCurrentComponentInEventData.Text = "Current Component";
			// 
			// cbxComponentNameInEventData
			// 
			this.cbxComponentNameInEventData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxComponentNameInEventData.Location = new System.Drawing.Point(8, 20);
			this.cbxComponentNameInEventData.Name = "cbxComponentNameInEventData";
			this.cbxComponentNameInEventData.Size = new System.Drawing.Size(360, 24);
			this.cbxComponentNameInEventData.TabIndex = 2;
			// 
			// tpOperatingCost
			// 
			this.tpOperatingCost.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tpOperatingCost.Controls.Add(this.dgOperatingCost);
			this.tpOperatingCost.Controls.Add(this.gbxCurrentComponentInOperCost);
			this.tpOperatingCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpOperatingCost.Location = new System.Drawing.Point(4, 25);
			this.tpOperatingCost.Name = "tpOperatingCost";
			this.tpOperatingCost.Size = new System.Drawing.Size(440, 299);
			this.tpOperatingCost.TabIndex = 2;
			this.tpOperatingCost.Text = "Operating Cost";
			// 
			// dgOperatingCost
			// 
			this.dgOperatingCost.AllowSorting = false;
			this.dgOperatingCost.CaptionText = "Operating Cost for the Current Component";
			this.dgOperatingCost.DataMember = "";
			this.dgOperatingCost.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgOperatingCost.Location = new System.Drawing.Point(27, 72);
			this.dgOperatingCost.Name = "dgOperatingCost";
			this.dgOperatingCost.PreferredColumnWidth = 100;
			this.dgOperatingCost.Size = new System.Drawing.Size(386, 220);
			this.dgOperatingCost.TabIndex = 3;
			this.dgOperatingCost.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										this.dgtsOperatingCost});
			// 
			// dgtsOperatingCost
			// 
			this.dgtsOperatingCost.AllowSorting = false;
			this.dgtsOperatingCost.DataGrid = this.dgOperatingCost;
			this.dgtsOperatingCost.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												this.dgcAgeIntervalNumber,
																												this.dgcAgeInterval,
																												this.dgcOperatingCost});
			this.dgtsOperatingCost.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtsOperatingCost.MappingName = "OperatingCost";
			this.dgtsOperatingCost.PreferredColumnWidth = 100;
			// 
			// dgcAgeIntervalNumber
			// 
			this.dgcAgeIntervalNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcAgeIntervalNumber.Format = "";
			this.dgcAgeIntervalNumber.FormatInfo = null;
			this.dgcAgeIntervalNumber.HeaderText = "Age Interval No.";
			this.dgcAgeIntervalNumber.MappingName = "AgeIntervalNumber";
			this.dgcAgeIntervalNumber.NullText = "";
			this.dgcAgeIntervalNumber.Width = 110;
			// 
			// dgcAgeInterval
			// 
			this.dgcAgeInterval.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcAgeInterval.Format = "";
			this.dgcAgeInterval.FormatInfo = null;
			this.dgcAgeInterval.HeaderText = "Age Interval";
			this.dgcAgeInterval.MappingName = "AgeInterval";
			this.dgcAgeInterval.NullText = "";
			this.dgcAgeInterval.Width = 110;
			// 
			// dgcOperatingCost
			// 
			this.dgcOperatingCost.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcOperatingCost.Format = "";
			this.dgcOperatingCost.FormatInfo = null;
			this.dgcOperatingCost.HeaderText = "Operating Cost";
			this.dgcOperatingCost.MappingName = "OperatingCost";
			this.dgcOperatingCost.NullText = "";
			this.dgcOperatingCost.Width = 110;
			// 
			// gbxCurrentComponentInOperCost
			// 
			this.gbxCurrentComponentInOperCost.Controls.Add(this.cbxComponentNameInOperCost);
			this.gbxCurrentComponentInOperCost.Location = new System.Drawing.Point(27, 8);
			this.gbxCurrentComponentInOperCost.Name = "gbxCurrentComponentInOperCost";
			this.gbxCurrentComponentInOperCost.Size = new System.Drawing.Size(386, 56);
			this.gbxCurrentComponentInOperCost.TabIndex = 1;
			this.gbxCurrentComponentInOperCost.TabStop = false;
			this.gbxCurrentComponentInOperCost.Text = "Current Component";
			// 
			// cbxComponentNameInOperCost
			// 
			this.cbxComponentNameInOperCost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxComponentNameInOperCost.Location = new System.Drawing.Point(9, 20);
			this.cbxComponentNameInOperCost.Name = "cbxComponentNameInOperCost";
			this.cbxComponentNameInOperCost.Size = new System.Drawing.Size(368, 24);
			this.cbxComponentNameInOperCost.TabIndex = 2;
			// 
			// ralvavoDS
			// 
			this.ralvavoDS.DataSetName = "RalvavoDataSet";
			this.ralvavoDS.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnClose.Location = new System.Drawing.Point(360, 368);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 32);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnUpdateDB
			// 
			this.btnUpdateDB.Enabled = false;
			this.btnUpdateDB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUpdateDB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdateDB.Location = new System.Drawing.Point(16, 348);
			this.btnUpdateDB.Name = "btnUpdateDB";
			this.btnUpdateDB.Size = new System.Drawing.Size(144, 32);
			this.btnUpdateDB.TabIndex = 2;
			this.btnUpdateDB.Text = "Update Database";
			this.btnUpdateDB.Click += new System.EventHandler(this.btnUpdateDB_Click);
			// 
			// btnPrintData
			// 
			this.btnPrintData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrintData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnPrintData.Location = new System.Drawing.Point(16, 392);
			this.btnPrintData.Name = "btnPrintData";
			this.btnPrintData.Size = new System.Drawing.Size(104, 32);
			this.btnPrintData.TabIndex = 3;
			this.btnPrintData.Text = "Print Data";
			this.btnPrintData.Click += new System.EventHandler(this.btnPrintData_Click);
			// 
			// btnImport
			// 
			this.btnImport.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnImport.Location = new System.Drawing.Point(208, 348);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(104, 32);
			this.btnImport.TabIndex = 5;
			this.btnImport.Text = "Import Data";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnExport.Location = new System.Drawing.Point(208, 392);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(104, 32);
			this.btnExport.TabIndex = 6;
			this.btnExport.Text = "Export Data";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// DataInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(462, 436);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnPrintData);
			this.Controls.Add(this.btnUpdateDB);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tcComponent);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RALVAVO - Data Input";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DataInput_Closing);
			this.tcComponent.ResumeLayout(false);
			this.tpComponents.ResumeLayout(false);
			this.tpEventData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).EndInit();
			this.gbxCurrentComponentInEventData.ResumeLayout(false);
			this.tpOperatingCost.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgOperatingCost)).EndInit();
			this.gbxCurrentComponentInOperCost.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Moves the shared Components position; the list box, both combos and both child grids
		/// follow it, since all are bound to the same manager and path.
		/// </summary>
		public void SetCurrentCompnt(int index) 
		{
			BindingContext[dvmRalvavoDS, "Components"].Position = index;
		}	
		
		/// <summary>
		/// Reads the same shared position that SetCurrentCompnt writes.
		/// </summary>
		public int GetCurrentCompnt()
		{
			return BindingContext[dvmRalvavoDS, "Components"].Position;
		}

		private void setup(string ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			openFileDialog.Filter = "Microsoft Excel (*.xls)|*.xls|Text Files (*.csv)|*.csv";
			saveFileDialog.Filter = "Microsoft Excel (*.xls)|*.xls|Text Files (*.csv)|*.csv";
			ConnStr = ConnStrMain;
			ralvavoDS = ralvavoDSmain;
			// Every binding below goes through this view manager rather than ralvavoDS itself, so
			// positions are tracked per path of dvmRalvavoDS.
			dvmRalvavoDS = new DataViewManager(ralvavoDS);
			
			// ApplyDefaultSort orders each table view by its primary key, so list positions follow
			// key order rather than insertion order.
			foreach (DataViewSetting dv in dvmRalvavoDS.DataViewSettings) 
				dv.ApplyDefaultSort = true;
			
			lbxComponentName.DataSource = dvmRalvavoDS;
			lbxComponentName.DisplayMember = "Components.ComponentName";
			
			cbxComponentNameInEventData.DataSource = dvmRalvavoDS;
			cbxComponentNameInEventData.DisplayMember = "Components.ComponentName";

			cbxComponentNameInOperCost.DataSource = dvmRalvavoDS;
			cbxComponentNameInOperCost.DisplayMember = "Components.ComponentName";

			// The DataMember paths go through relations from Components, so each grid shows only
			// the child rows of the current component.
			dgEventData.DataSource = dvmRalvavoDS;
			dgEventData.DataMember = "Components.ComponentsEventData";

			dgOperatingCost.DataSource = dvmRalvavoDS;
			dgOperatingCost.DataMember = "Components.ComponentsOperatingCost";

			// Owner drawing lets tcComponent_DrawItem paint the selected tab WhiteSmoke to match
			// the page bodies.
			tcComponent.DrawMode = TabDrawMode.OwnerDrawFixed;
			tcComponent.DrawItem +=new DrawItemEventHandler(tcComponent_DrawItem);

			// The grid column's edit box takes at most one upper-case character, and its KeyPress
			// handler lets only F or S through.
			TextBox dtb = dgcEventType.TextBox;
			dtb.CharacterCasing = CharacterCasing.Upper;
			dtb.MaxLength = 1;
			tipEventData.SetToolTip(dtb, "Enter F for failure or S for suspension.");
			dtb.KeyPress +=new KeyPressEventHandler(dgtbEventType_KeyPress);

			// These handlers number a new child row when the grid moves onto it.
			BindingContext[dvmRalvavoDS,"Components.ComponentsEventData"].PositionChanged+=new EventHandler(DataInputEventData_PositionChanged);
			BindingContext[dvmRalvavoDS,"Components.ComponentsOperatingCost"].PositionChanged+=new EventHandler(DataInputOperatingCost_PositionChanged);

			// Any change of current row in the component list or either child grid rechecks
			// whether there are changes worth saving.
			BindingContext[dvmRalvavoDS,"Components"].CurrentChanged+=new EventHandler(DataInput_CurrentChanged);
			BindingContext[dvmRalvavoDS,"Components.ComponentsEventData"].CurrentChanged+=new EventHandler(DataInput_CurrentChanged);
			BindingContext[dvmRalvavoDS,"Components.ComponentsOperatingCost"].CurrentChanged+=new EventHandler(DataInput_CurrentChanged);
		}

		/// <summary>
		/// Paints one tab: background by selection, then the title centred in the bounds. Example:
		/// bounds 100 by 21 at (4, 2) and a title measuring 60 by 15 give a text box at X
		/// 4+(100-60)/2 = 24 and Y 2+(21-15)/2+2 = 7; the first tab, when selected, is moved one
		/// pixel right to 25.
		/// </summary>
		private void tcComponent_DrawItem(object sender, DrawItemEventArgs e)
		{
			Brush _TextBrush, _TabBrush, _DotBrush;
			Font _TabFont = new Font(e.Font, FontStyle.Regular );

			_TextBrush = new SolidBrush(SystemColors.WindowText);
			_DotBrush = new SolidBrush(SystemColors.Control);

			if(e.Index == tcComponent.SelectedIndex)
			{
				_TabBrush = new SolidBrush( Color.WhiteSmoke);
			}
			else
			{
				_TabBrush = new SolidBrush( SystemColors.Control);
			}

			string _TabName = tcComponent.TabPages[e.Index].Text;
			StringFormat _StringFlags = new StringFormat();

			e.Graphics.FillRectangle( _TabBrush, e.Bounds);
			SizeF _TabSize = e.Graphics.MeasureString( _TabName, _TabFont);
			Rectangle _TabRect = e.Bounds;	
	
			// '&' on two bools evaluates both sides; it is true only for the first tab while
			// selected, which also gets a narrow Control-coloured strip two pixels in from its
			// left edge.
			if( e.Index == 0 & e.Index == tcComponent.SelectedIndex)
			{
				e.Graphics.FillRectangle(_DotBrush, e.Bounds.Left+2, e.Bounds.Top, 2, e.Bounds.Height+2);
				_TabRect = new Rectangle( _TabRect.X + (_TabRect.Width-(int)_TabSize.Width)/2+1, _TabRect.Y+(_TabRect.Height - (int)_TabSize.Height)/2+2, (int)_TabSize.Width+1, (int)_TabSize.Height+1);
			}
			else
			{
				_TabRect = new Rectangle( _TabRect.X + (_TabRect.Width-(int)_TabSize.Width)/2, _TabRect.Y+(_TabRect.Height - (int)_TabSize.Height)/2+2, (int)_TabSize.Width+1, (int)_TabSize.Height+1);
			}

			e.Graphics.DrawString( _TabName, _TabFont, _TextBrush, _TabRect, _StringFlags );

			// The font, brushes and format are created on every call, so each is disposed here.
			_TabFont.Dispose();
			_TabBrush.Dispose();
			_TextBrush.Dispose();
			_DotBrush.Dispose();
			_StringFlags.Dispose();

		}

		/// <summary>
		/// When the event grid moves onto a row past the component's stored event rows, that row is
		/// the new one, and its first column (RecordNumber in the table style) gets the previous
		/// row's value plus one.
		/// </summary>
		private void DataInputEventData_PositionChanged(object sender, System.EventArgs e)
		{
			// The component is looked up by the text the shared combo shows, which is the current
			// component's name.
			RalvavoDataSet.ComponentsRow compRow = ralvavoDS.Components.FindByComponentName(cbxComponentNameInEventData.Text);
			int rows = compRow.GetEventDataRows().Length;

			int index = dgEventData.CurrentRowIndex;
			// Example: 3 stored rows (indexes 0 to 2) and CurrentRowIndex 3 give 3 > 2, so the new
			// row gets the previous row's value, say 3, plus one, that is "4"; a first row at
			// index 0 gets "1".
			if( index > rows - 1)
			{	
				dgEventData[index, 0] = index == 0 ? "1" : Convert.ToString(Convert.ToInt32(dgEventData[index-1, 0]) + 1);
			}
		}

		/// <summary>
		/// Same numbering for the operating cost grid, written into its first column,
		/// AgeIntervalNumber.
		/// </summary>
		private void DataInputOperatingCost_PositionChanged(object sender, System.EventArgs e)
		{
			RalvavoDataSet.ComponentsRow compRow = ralvavoDS.Components.FindByComponentName(cbxComponentNameInOperCost.Text);
			int rows = compRow.GetOperatingCostRows().Length;

			int index = dgOperatingCost.CurrentRowIndex;
			if( index > rows - 1)
			{	
				dgOperatingCost[index, 0] = index == 0 ? "1" : Convert.ToString(Convert.ToInt32(dgOperatingCost[index-1, 0]) + 1);
			}
		}

		/// <summary>
		/// The view dialog starts at the current component and may browse to another; its final
		/// position is copied back so this form follows it.
		/// </summary>
		private void btnViewComponent_Click(object sender, System.EventArgs e)
		{
			ComponentInformation componentInfo;
			componentInfo = new ComponentInformation( dvmRalvavoDS, BindingContext[dvmRalvavoDS,"Components"].Position);
			componentInfo.ShowDialog();
			BindingContext[dvmRalvavoDS,"Components"].Position = componentInfo.currentPositionView();
		}

		/// <summary>
		/// The current count is handed over as the position of the row to be added, one past the
		/// last existing index; on OK the list box selects the position the dialog reports.
		/// </summary>
		private void btnAddComponent_Click(object sender, System.EventArgs e)
		{
			int count = BindingContext[dvmRalvavoDS,"Components"].Count;
			ComponentDataInput componentDataInput = new ComponentDataInput(dvmRalvavoDS, count);
			componentDataInput.ShowDialog();

			if( componentDataInput.DialogResult == DialogResult.OK )
			{
				lbxComponentName.SelectedIndex = componentDataInput.getNewPosition();
			}
		}

		/// <summary>
		/// On OK the save button is turned on only if the data set actually holds changes.
		/// </summary>
		private void btnEditComponent_Click(object sender, System.EventArgs e)
		{
			int index = BindingContext[dvmRalvavoDS,"Components"].Position;

			ComponentDataInput componentDataInput = new ComponentDataInput(dvmRalvavoDS, index);
			componentDataInput.ShowDialog();

			if( componentDataInput.DialogResult == DialogResult.OK)
				if( ralvavoDS.HasChanges() )
					btnUpdateDB.Enabled = true;
		}

		/// <summary>
		/// The list box shares the Components manager, so its selected index is the position
		/// removed from the view.
		/// </summary>
		private void btnDeleteComponent_Click(object sender, System.EventArgs e)
		{
			DialogResult result;

			result = MessageBox.Show(this, "Are you sure you want to delete the selected component record? All event data associated with this component will be deleted if you click Yes!", "Data Input Dialog", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if( result == DialogResult.Yes )
				BindingContext[dvmRalvavoDS, "Components"].RemoveAt( lbxComponentName.SelectedIndex );  
		}

		/// <summary>
		/// updateDB writes Components first, then EventData and OperatingCost. AcceptChanges then
		/// commits rows that still carry a pending state, such as deletes updateDB skipped, so the
		/// data set stops reporting changes and the button goes off. On an error AcceptChanges is
		/// not reached and the button stays on.
		/// </summary>
		private void btnUpdateDB_Click(object sender, System.EventArgs e)
		{
			try
			{
				updateDB();
				ralvavoDS.AcceptChanges();
				btnUpdateDB.Enabled = false;
			}
			catch(Exception eSql)
			{
				MessageBox.Show(this, eSql.Message, "Database Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clears the row error and every column error on each row of the three tables that reports
		/// errors, so no error marks remain in the grids.
		/// </summary>
		private void removeErrorIcon()
		{
			foreach (DataRow dRow in ralvavoDS.Components.GetErrors()) 
			{
				dRow.RowError = "";
				foreach (DataColumn dCol in ralvavoDS.Components.Columns) 
				{
					dRow.SetColumnError(dCol, "");
				}
			}

			foreach (DataRow dRow in ralvavoDS.EventData.GetErrors()) 
			{
				dRow.RowError = "";
				foreach (DataColumn dCol in ralvavoDS.EventData.Columns) 
				{
					dRow.SetColumnError(dCol, "");
				}
			}

			foreach (DataRow dRow in ralvavoDS.OperatingCost.GetErrors()) 
			{
				dRow.RowError = "";
				foreach (DataColumn dCol in ralvavoDS.OperatingCost.Columns) 
				{
					dRow.SetColumnError(dCol, "");
				}
			}
		}

		/// <summary>
		/// Asks about saving only when the data set has changes and the save button is on; Yes
		/// saves, No discards, Cancel keeps the form open. Whenever the close goes ahead, a
		/// TotalCost column is added to OperatingCost if the owner form has that title.
		/// </summary>
		private void DataInput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(ralvavoDS.HasChanges() && btnUpdateDB.Enabled == true)
			{
				DialogResult result;

				result = MessageBox.Show(this, "Do you want to save the changes you made to the database?", "Database Update Dialog", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if( result == DialogResult.Yes)
				{	
					try
					{
						updateDB();
						ralvavoDS.AcceptChanges();
						if(Owner.Text == "RALVAVO - Deterministic Replacement")
							ralvavoDS.OperatingCost.Columns.Add("TotalCost", typeof(Double));
					}
					catch(Exception eSql)
					{
						MessageBox.Show(this, eSql.Message, "Database Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						// A failed save cancels the close so the unsaved edits stay in the form.
						e.Cancel = true;
					}
				}
				else if( result == DialogResult.No)
				{
					// RejectChanges restores every row to its original values and drops added
					// rows.
					ralvavoDS.RejectChanges();
					removeErrorIcon();
					if(Owner.Text == "RALVAVO - Deterministic Replacement")
						ralvavoDS.OperatingCost.Columns.Add("TotalCost", typeof(Double));
				}
				else
				{
					// return skips the TotalCost step, which runs only when the form really
					// closes.
					e.Cancel = true;
					return;
				}
			}
			else
			{
				if(Owner.Text == "RALVAVO - Deterministic Replacement")
					ralvavoDS.OperatingCost.Columns.Add("TotalCost", typeof(Double));
			}
		}

		/// <summary>
		/// ToString().ToUpper() makes the test case-blind: 'f', 'F', 's' and 'S' pass, and marking
		/// any other key as handled keeps it out of the text box.
		/// </summary>
		private void dgtbEventType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Char eventType = e.KeyChar;

			if( eventType.ToString().ToUpper() != "F")
			{
				if( e.KeyChar.ToString().ToUpper() != "S")
					e.Handled = true;
			}
		}

		/// <summary>
		/// HasChanges alone is true for a value edited and then set back, so modified rows are
		/// compared value by value, while any added or deleted row turns saving on at once.
		/// Example: a Frequency changed from 2 to 3 has Original 2 and Current 3, which differ, so
		/// the button goes on; changed back to 2, both versions hold 2 and it does not.
		/// </summary>
		private void DataInput_CurrentChanged(object sender, System.EventArgs e)
		{
			if(ralvavoDS.HasChanges())
			{
				DataSet ralvavoDSModified = ralvavoDS.GetChanges(DataRowState.Modified);

				if(ralvavoDS.HasChanges(DataRowState.Added) || ralvavoDS.HasChanges(DataRowState.Deleted))
					btnUpdateDB.Enabled = true; 
				else
				{
					foreach (DataTable dt in ralvavoDSModified.Tables)
					{
						int numCols = dt.Columns.Count;
						foreach (DataRow dr in dt.Rows) 
						{
							for (int i=0; i < numCols; i++) 
							{
								object oldvalue = dr[i, DataRowVersion.Original];
								object newvalue = dr[i, DataRowVersion.Current];

								// Equals compares the boxed values by type and value, so equal
								// numbers of the same column type match and DBNull matches DBNull.
								if( !(oldvalue.Equals(newvalue)) )
								{
									btnUpdateDB.Enabled = true; 
									// break leaves only the column loop; the scan goes on over the
									// other rows, but the button is already on.
									break;
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds one adapter per table over a fresh connection; OleDbCommandBuilder derives
		/// INSERT, UPDATE and DELETE commands from each SELECT * when Update needs them, and the
		/// adapters open and close the connection themselves.
		/// </summary>
		private void updateDB()
		{
			OleDbDataAdapter ComponentDA = new OleDbDataAdapter();
			OleDbDataAdapter EventDataDA = new OleDbDataAdapter();
			OleDbDataAdapter OperatingCostDA = new OleDbDataAdapter();
			OleDbConnection RALVAVOConnection = new OleDbConnection(ConnStr);

			ComponentDA.SelectCommand = new OleDbCommand("SELECT * FROM Components", RALVAVOConnection);
			EventDataDA.SelectCommand = new OleDbCommand("SELECT * FROM EventData", RALVAVOConnection);
			OperatingCostDA.SelectCommand = new OleDbCommand("SELECT * FROM OperatingCost", RALVAVOConnection);
			
			new OleDbCommandBuilder(ComponentDA);
			new OleDbCommandBuilder(EventDataDA);
			new OleDbCommandBuilder(OperatingCostDA);
			// Each adapter reports every written row to updateDB_RowUpdated, which can skip a
			// delete that matched no row.
			ComponentDA.RowUpdated += new OleDbRowUpdatedEventHandler(updateDB_RowUpdated);
			EventDataDA.RowUpdated += new OleDbRowUpdatedEventHandler(updateDB_RowUpdated);
			OperatingCostDA.RowUpdated += new OleDbRowUpdatedEventHandler(updateDB_RowUpdated);

			try
			{
				// Components go first, so parent rows exist before their child rows are inserted.
				ComponentDA.Update(ralvavoDS, "Components");
				EventDataDA.Update(ralvavoDS, "EventData");
				OperatingCostDA.Update(ralvavoDS, "OperatingCost");
			}
			catch(Exception eSql)
			{
				// Only a delete that matched no database row is kept silent. Every other update
				// error goes to the caller, which shows it and keeps the changes unsaved.
				if(eSql.Message != "Concurrency violation: the DeleteCommand affected 0 records.")
					throw;
			}
		}

		/// <summary>
		/// A delete that matched no database row, as of a child row that the database already
		/// removed with its component, is skipped, so the rows after it are still written.
		/// </summary>
		private void updateDB_RowUpdated(object sender, OleDbRowUpdatedEventArgs e)
		{
			if(e.StatementType == StatementType.Delete && e.Errors is DBConcurrencyException)
				e.Status = UpdateStatus.SkipCurrentRow;
		}

		private void btnPrintData_Click(object sender, System.EventArgs e)
		{
			RalvavoDataSet ralvavoDSForPrinting = (RalvavoDataSet)ralvavoDS.Copy();

			// Select() returns an array, so rows can be removed from the copy while looping. The
			// combo shares the current component, so only that component is kept for printing, and
			// ralvavoDS is untouched.
			foreach(DataRow dr in ralvavoDSForPrinting.Tables["Components"].Select())
			{
				if(dr["ComponentName"].ToString() != cbxComponentNameInEventData.Text)
				{
					ralvavoDSForPrinting.Components.Rows.Remove(dr);
				}
			}
			PrintData printDataReport = new PrintData(ralvavoDSForPrinting);
			printDataReport.ShowDialog(this); 
		}

		/// <summary>
		/// Each chosen table is imported with one INSERT ... SELECT run against the database
		/// through the provider's bracketed [Excel 8.0; ...] or [Text; ...] source, and each
		/// statement has its own error message, so one failure does not stop the others.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			if( openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The dialog gets the last three characters of the chosen name, for example "xls"
				// for "in.xls" and "csv" for "in.csv".
				DataImport dataImport = new DataImport(openFileDialog.FileName.Substring(openFileDialog.FileName.Length-3), true);

				if( dataImport.ShowDialog() == DialogResult.OK )
				{
					// options[0] to [2] select Components, EventData and OperatingCost, going by
					// the statement each one runs; with none set, no connection is opened.
					if(Convert.ToBoolean(dataImport.options[0]) | Convert.ToBoolean(dataImport.options[1]) | Convert.ToBoolean(dataImport.options[2]))
					{
						OleDbConnection importDataConnection = new OleDbConnection(ConnStr);
					
						importDataConnection.Open();

						if(Convert.ToBoolean(dataImport.options[0]))
						{
							string strImportData;
							int pos;

							// For a workbook, the sheet named after the table is read; options[3]
							// set means HDR=Yes and the header names are selected, otherwise
							// columns go by position as F1, F2 and so on. IMEX=1 reads mixed-type
							// columns as text.
							if(openFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
							{
								strImportData = "INSERT INTO [Components] (ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit " : "F1,F2,F3,F4,F5 ") +
									"FROM [Excel 8.0; DATABASE=" + openFileDialog.FileName + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									";IMEX=1].[Components$]";
							}
							else
							{
								// The Text source takes the folder as DATABASE and the file as the
								// table. Example: "C:\in\comp.csv" splits at the last separator
								// into "C:\in" and "comp.csv".
								pos = openFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
								strImportData = "INSERT INTO [Components] (ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit " : "F1,F2,F3,F4,F5 ") +
									"FROM [Text; DATABASE=" + openFileDialog.FileName.Substring(0,pos) + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									"].[" + openFileDialog.FileName.Substring(pos+1) + "]";
							}

							OleDbCommand importDataCommand = new OleDbCommand(strImportData, importDataConnection);
							try 
							{
								importDataCommand.ExecuteNonQuery();
							}
							catch(Exception ex) 
							{
								MessageBox.Show(this, ex.ToString(), "Data Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}	
						}

						if(Convert.ToBoolean(dataImport.options[1]))
						{
							string strImportData;
							int pos;

							if(openFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
							{
								strImportData = "INSERT INTO [EventData] (ComponentName,RecordNumber,Age,Frequency,EventType) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,RecordNumber,Age,Frequency,EventType " : "F1,F2,F3,F4,F5 ") +
									"FROM [Excel 8.0; DATABASE=" + openFileDialog.FileName + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									";IMEX=1].[EventData$]";
							}
							else
							{
								pos = openFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
								strImportData = "INSERT INTO [EventData] (ComponentName,RecordNumber,Age,Frequency,EventType) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,RecordNumber,Age,Frequency,EventType " : "F1,F2,F3,F4,F5 ") +
									"FROM [Text; DATABASE=" + openFileDialog.FileName.Substring(0,pos) + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									"].[" + openFileDialog.FileName.Substring(pos+1) + "]";
							}

							OleDbCommand importDataCommand = new OleDbCommand(strImportData, importDataConnection);
							try 
							{
								importDataCommand.ExecuteNonQuery();
							}
							catch(Exception ex) 
							{
								MessageBox.Show(this, ex.ToString(), "Data Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}	
						}

						if(Convert.ToBoolean(dataImport.options[2]))
						{
							string strImportData;
							int pos;

							if(openFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
							{
								strImportData = "INSERT INTO [OperatingCost] (ComponentName,AgeIntervalNumber,AgeInterval,OperatingCost) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,AgeIntervalNumber,AgeInterval,OperatingCost " : "F1,F2,F3,F4 ") +
									"FROM [Excel 8.0; DATABASE=" + openFileDialog.FileName + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									";IMEX=1].[OperatingCost$]";
							}
							else
							{
								pos = openFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
								strImportData = "INSERT INTO [OperatingCost] (ComponentName,AgeIntervalNumber,AgeInterval,OperatingCost) SELECT " +
									(Convert.ToBoolean(dataImport.options[3]) ? "ComponentName,AgeIntervalNumber,AgeInterval,OperatingCost " : "F1,F2,F3,F4 ") +
									"FROM [Text; DATABASE=" + openFileDialog.FileName.Substring(0,pos) + 
									";HDR=" + (Convert.ToBoolean(dataImport.options[3]) ? "Yes" : "No") + 
									"].[" + openFileDialog.FileName.Substring(pos+1) + "]";
							}

							OleDbCommand importDataCommand = new OleDbCommand(strImportData, importDataConnection);
							try 
							{
								importDataCommand.ExecuteNonQuery();
							}
							catch(Exception ex) 
							{
								MessageBox.Show(this, ex.ToString(), "Data Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}	
						}

						// The inserts went straight to the database, so each chosen table is then
						// refilled into ralvavoDS. Where a table has a primary key, Fill merges rows
						// by key.
						importDataConnection.Close();

						// Each Fill opens and closes its own connection from ConnStr.
						if(Convert.ToBoolean(dataImport.options[0]))
						{
							OleDbDataAdapter ComponentDA = new OleDbDataAdapter("SELECT * FROM Components", ConnStr);
							ComponentDA.Fill(ralvavoDS, "Components");
						}
							
						if(Convert.ToBoolean(dataImport.options[1]))
						{
							OleDbDataAdapter EventDataDA = new OleDbDataAdapter("SELECT * FROM EventData", ConnStr);
							EventDataDA.Fill(ralvavoDS, "EventData");
						}

						if(Convert.ToBoolean(dataImport.options[2]))
						{
							OleDbDataAdapter OperatingCostDA = new OleDbDataAdapter("SELECT * FROM OperatingCost", ConnStr);
							OperatingCostDA.Fill(ralvavoDS, "OperatingCost");
						}
					}
				}
			}
		}

		/// <summary>
		/// Export runs SELECT ... INTO against the database, which creates the target, so a file
		/// already at the chosen name is deleted first; if that deletion fails, nothing is
		/// exported.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			Boolean error = false;
			
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if(File.Exists(saveFileDialog.FileName))
				{
					try
					{
						File.Delete(saveFileDialog.FileName);
					}
					catch(Exception ex)
					{
						error = true;
						MessageBox.Show(this, ex.Message, "File Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

				if(!error)
				{
					// Same option dialog as for import, given the target's last three characters
					// and false as the second argument.
					DataImport dataImport = new DataImport(saveFileDialog.FileName.Substring(saveFileDialog.FileName.Length-3), false);

					if(dataImport.ShowDialog() == DialogResult.OK)
					{
						if(Convert.ToBoolean(dataImport.options[0]) | Convert.ToBoolean(dataImport.options[1]) | Convert.ToBoolean(dataImport.options[2]))
						{
							OleDbConnection exportDataConnection = new OleDbConnection(ConnStr);
					
							exportDataConnection.Open();
					
							if(Convert.ToBoolean(dataImport.options[0]))
							{
								string strExportData;
								int pos;

								if(saveFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
								{
									// Components exports a fixed column list; the other two tables
									// export all their columns with SELECT *.
									strExportData = "SELECT ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit INTO [Excel 8.0; DATABASE=" +
										saveFileDialog.FileName +
										"].[Components] FROM Components";	
								}
								else
								{
									// As in import, the folder becomes DATABASE and the file name
									// the table.
									pos = saveFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
									strExportData = "SELECT ComponentName,PrevReplCost,FailReplCost,AgeUnit,CostUnit INTO [Text; DATABASE=" +
										saveFileDialog.FileName.Substring(0,pos) + 
										"].[" + saveFileDialog.FileName.Substring(pos+1) + 
										"] FROM Components";
								}

								OleDbCommand exportDataCommand = new OleDbCommand(strExportData, exportDataConnection);
								try 
								{
									exportDataCommand.ExecuteNonQuery();
								}
								catch(Exception ex) 
								{
									MessageBox.Show(this, ex.ToString(), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}	
							}

							if(Convert.ToBoolean(dataImport.options[1]))
							{
								string strExportData;
								int pos;

								if(saveFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
								{
									strExportData = "SELECT * INTO [Excel 8.0; DATABASE=" + saveFileDialog.FileName +
										"].[EventData] FROM EventData";
								}
								else
								{
									pos = saveFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
									strExportData = "SELECT * INTO [Text; DATABASE=" +
										saveFileDialog.FileName.Substring(0,pos) + 
										"].[" + saveFileDialog.FileName.Substring(pos+1) + 
										"] FROM EventData";
								}

								OleDbCommand exportDataCommand = new OleDbCommand(strExportData, exportDataConnection);
								try 
								{
									exportDataCommand.ExecuteNonQuery();
								}
								catch(Exception ex) 
								{
									MessageBox.Show(this, ex.ToString(), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}	
							}

							if(Convert.ToBoolean(dataImport.options[2]))
							{
								string strExportData;
								int pos;

								if(saveFileDialog.FileName.EndsWith("xls", StringComparison.OrdinalIgnoreCase))
								{
									strExportData = "SELECT * INTO [Excel 8.0; DATABASE=" +
										saveFileDialog.FileName +
										"].[OperatingCost] FROM OperatingCost";
								}
								else
								{
									pos = saveFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar);
									strExportData = "SELECT * INTO [Text; DATABASE=" +
										saveFileDialog.FileName.Substring(0,pos) + 
										"].[" + saveFileDialog.FileName.Substring(pos+1) + 
										"] FROM OperatingCost";
								}

								OleDbCommand exportDataCommand = new OleDbCommand(strExportData, exportDataConnection);
								try 
								{
									exportDataCommand.ExecuteNonQuery();
								}
								catch(Exception ex) 
								{
									MessageBox.Show(this, ex.ToString(), "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}	
							}

							// Each export statement shows its own error and the next one still
							// runs before the connection is closed.
							exportDataConnection.Close();
						}
					}
				}
			}
		}
	}
}
