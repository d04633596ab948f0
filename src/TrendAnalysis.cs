/*
 * Shows the event history of one component at a time and runs a trend test on its failure times.
 * setup wraps the shared dataset in a DataViewManager and binds the combo box, the event grid and
 * the detail fields to it. The position of the Components currency manager therefore picks the
 * component that every control shows, and PositionChanged clears old results whenever that
 * position moves. The plot and trend-test handlers read ages from grid column 0 and event types
 * from column 1, turn the ages into cumulative times, and then either chart them or compute a
 * statistic whose two-sided p-value comes from erfc. Save Result writes the Components table back
 * through OLE DB, and the Paint handler draws 1-based row numbers into the grid's row header.
 */
namespace RALVAVO
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	
	/// <summary>
	/// Form that hides its Owner while it is open and shows it again on closing, so it must be
	/// shown with an Owner set.
	/// </summary>
	public class TrendAnalysis : System.Windows.Forms.Form
	{
		/// <summary>
		/// OLE DB connection string, kept for saving results and for opening the data input form.
		/// </summary>
		string ConnStr;
		/// <summary>
		/// View manager over ralvavoDS that every bound control and BindingContext lookup in this
		/// form goes through; it is created in setup.
		/// </summary>
		DataViewManager dvmRalvavoDS;
		/// <summary>
		/// Point 4 pixels inside grid cell (0,0), recomputed on load and on each position change;
		/// TopRow hit-tests it to find the first visible row.
		/// </summary>
		private System.Drawing.Point pointInCell00;
		/// <summary>
		/// The designer creates an instance here, but setup replaces it with the dataset passed to
		/// the constructor.
		/// </summary>
		RalvavoDataSet ralvavoDS;
		/// <summary>
		/// Starts as an empty, never-shown graph so that the Visible checks in the plot and
		/// position handlers work before the first plot exists.
		/// </summary>
		GraphForm gfTotalNumberFailure = new GraphForm("", "", "", null, null, false);

		private RowHeaderTextDataGrid dgEventData;
		private DataGridNoActiveCellColumn dgcAge;
		private System.Windows.Forms.Label lblRALVAVO;
		private System.Windows.Forms.Label lblAgeUnitValue;
		private System.Windows.Forms.Label lblAgeUnit;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox tbxDescriptionValue;
		private System.Windows.Forms.Button btnTrendTest;
		private System.Windows.Forms.GroupBox gbxCurrentComponent;
		private System.Windows.Forms.ComboBox cbxComponentName;
		private System.Windows.Forms.DataGridTableStyle dgtsEventData;
		private System.Windows.Forms.Button btnPlotFailureData;
		private System.Windows.Forms.Button btnDataInput;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblSignificanceLevel;
		private System.Windows.Forms.TextBox tbxSignificanceLevel;
		private System.Windows.Forms.Label lblTestStatistic;
		private System.Windows.Forms.Label lblTestStatisticValue;
		private System.Windows.Forms.Label lblPValue;
		private System.Windows.Forms.Label lblPValueValue;
		private System.Windows.Forms.GroupBox gbxTrendAnalysis;
		private System.Windows.Forms.Label lblTestResultValue;
		private System.Windows.Forms.Label lblTestResult;
		private System.Windows.Forms.Label lblIsEventDataGroupedValue;
		private System.Windows.Forms.Label lblIsEventDataGrouped;
		private System.Windows.Forms.Button btnSaveResult;
		private System.Windows.Forms.TextBox tbxTestResult;
		private System.Windows.Forms.Panel pnlRalvavoFrame;
		private System.Windows.Forms.GroupBox gbxComponentInfo;
		private System.Windows.Forms.DataGridTextBoxColumn dgcEventType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run before setup, because setup binds the controls it creates.
		/// </summary>
		public TrendAnalysis(String ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Do initializations here
			//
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrendAnalysis));
            this.lblRALVAVO = new System.Windows.Forms.Label();
            this.lblAgeUnitValue = new System.Windows.Forms.Label();
            this.lblIsEventDataGrouped = new System.Windows.Forms.Label();
            this.lblIsEventDataGroupedValue = new System.Windows.Forms.Label();
            this.lblAgeUnit = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbxDescriptionValue = new System.Windows.Forms.TextBox();
            this.lblSignificanceLevel = new System.Windows.Forms.Label();
            this.dgEventData = new RALVAVO.RowHeaderTextDataGrid();
            this.dgtsEventData = new System.Windows.Forms.DataGridTableStyle();
            this.dgcAge = new RALVAVO.DataGridNoActiveCellColumn();
            this.dgcEventType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnTrendTest = new System.Windows.Forms.Button();
            this.btnPlotFailureData = new System.Windows.Forms.Button();
            this.ralvavoDS = new RALVAVO.RalvavoDataSet();
            this.gbxCurrentComponent = new System.Windows.Forms.GroupBox();
            this.cbxComponentName = new System.Windows.Forms.ComboBox();
            this.btnDataInput = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tbxSignificanceLevel = new System.Windows.Forms.TextBox();
            this.lblTestStatistic = new System.Windows.Forms.Label();
            this.lblTestStatisticValue = new System.Windows.Forms.Label();
            this.lblPValue = new System.Windows.Forms.Label();
            this.lblPValueValue = new System.Windows.Forms.Label();
            this.lblTestResultValue = new System.Windows.Forms.Label();
            this.gbxTrendAnalysis = new System.Windows.Forms.GroupBox();
            this.btnSaveResult = new System.Windows.Forms.Button();
            this.lblTestResult = new System.Windows.Forms.Label();
            this.tbxTestResult = new System.Windows.Forms.TextBox();
            this.pnlRalvavoFrame = new System.Windows.Forms.Panel();
            this.gbxComponentInfo = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgEventData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).BeginInit();
            this.gbxCurrentComponent.SuspendLayout();
            this.gbxTrendAnalysis.SuspendLayout();
            this.pnlRalvavoFrame.SuspendLayout();
            this.gbxComponentInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRALVAVO
            // 
            this.lblRALVAVO.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblRALVAVO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRALVAVO.Font = new System.Drawing.Font("Times New Roman", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRALVAVO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(75)))), ((int)(((byte)(150)))));
            this.lblRALVAVO.Location = new System.Drawing.Point(8, 8);
            this.lblRALVAVO.Name = "lblRALVAVO";
            this.lblRALVAVO.Size = new System.Drawing.Size(144, 48);
            this.lblRALVAVO.TabIndex = 1;
            this.lblRALVAVO.Text = "RALVAVO";
            this.lblRALVAVO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAgeUnitValue
            // 
            this.lblAgeUnitValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAgeUnitValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgeUnitValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAgeUnitValue.Location = new System.Drawing.Point(112, 32);
            this.lblAgeUnitValue.Name = "lblAgeUnitValue";
            this.lblAgeUnitValue.Size = new System.Drawing.Size(88, 20);
            this.lblAgeUnitValue.TabIndex = 6;
            this.lblAgeUnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIsEventDataGrouped
            // 
            this.lblIsEventDataGrouped.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIsEventDataGrouped.ForeColor = System.Drawing.Color.Blue;
            this.lblIsEventDataGrouped.Location = new System.Drawing.Point(12, 64);
            this.lblIsEventDataGrouped.Name = "lblIsEventDataGrouped";
            this.lblIsEventDataGrouped.Size = new System.Drawing.Size(140, 20);
            this.lblIsEventDataGrouped.TabIndex = 7;
            this.lblIsEventDataGrouped.Text = "Event data is grouped.";
            this.lblIsEventDataGrouped.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIsEventDataGroupedValue
            // 
            this.lblIsEventDataGroupedValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIsEventDataGroupedValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIsEventDataGroupedValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblIsEventDataGroupedValue.Location = new System.Drawing.Point(160, 64);
            this.lblIsEventDataGroupedValue.Name = "lblIsEventDataGroupedValue";
            this.lblIsEventDataGroupedValue.Size = new System.Drawing.Size(40, 20);
            this.lblIsEventDataGroupedValue.TabIndex = 8;
            this.lblIsEventDataGroupedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAgeUnit
            // 
            this.lblAgeUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgeUnit.ForeColor = System.Drawing.Color.Blue;
            this.lblAgeUnit.Location = new System.Drawing.Point(48, 32);
            this.lblAgeUnit.Name = "lblAgeUnit";
            this.lblAgeUnit.Size = new System.Drawing.Size(56, 20);
            this.lblAgeUnit.TabIndex = 5;
            this.lblAgeUnit.Text = "Age Unit";
            this.lblAgeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.Color.Blue;
            this.lblDescription.Location = new System.Drawing.Point(216, 16);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(160, 20);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "Component Description";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxDescriptionValue
            // 
            this.tbxDescriptionValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxDescriptionValue.Location = new System.Drawing.Point(232, 40);
            this.tbxDescriptionValue.Multiline = true;
            this.tbxDescriptionValue.Name = "tbxDescriptionValue";
            this.tbxDescriptionValue.ReadOnly = true;
            this.tbxDescriptionValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxDescriptionValue.Size = new System.Drawing.Size(512, 52);
            this.tbxDescriptionValue.TabIndex = 10;
            this.tbxDescriptionValue.Text = "";
            // 
            // lblSignificanceLevel
            // 
            this.lblSignificanceLevel.ForeColor = System.Drawing.Color.Blue;
            this.lblSignificanceLevel.Location = new System.Drawing.Point(64, 24);
            this.lblSignificanceLevel.Name = "lblSignificanceLevel";
            this.lblSignificanceLevel.Size = new System.Drawing.Size(248, 23);
            this.lblSignificanceLevel.TabIndex = 13;
            this.lblSignificanceLevel.Text = "Enter Significance Level (percentage)";
            this.lblSignificanceLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgEventData
            // 
            this.dgEventData.AllowSorting = false;
            this.dgEventData.CaptionText = "Event Data in Chronological Order";
            this.dgEventData.DataMember = "";
            this.dgEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgEventData.Location = new System.Drawing.Point(8, 184);
            this.dgEventData.Name = "dgEventData";
            this.dgEventData.ReadOnly = true;
            this.dgEventData.RowHeaderWidth = 45;
            this.dgEventData.Size = new System.Drawing.Size(245, 256);
            this.dgEventData.TabIndex = 11;
            this.dgEventData.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgtsEventData});
            this.dgEventData.Paint += new System.Windows.Forms.PaintEventHandler(this.dgEventData_Paint);
            // 
            // dgtsEventData
            // 
            this.dgtsEventData.DataGrid = this.dgEventData;
            this.dgtsEventData.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcAge,
            this.dgcEventType});
            this.dgtsEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgtsEventData.MappingName = "EventData";
            this.dgtsEventData.PreferredColumnWidth = 85;
            this.dgtsEventData.ReadOnly = true;
            this.dgtsEventData.RowHeaderWidth = 45;
            // 
            // dgcAge
            // 
            this.dgcAge.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcAge.Format = "";
            this.dgcAge.FormatInfo = null;
            this.dgcAge.HeaderText = "Age";
            this.dgcAge.MappingName = "Age";
            this.dgcAge.NullText = "";
            this.dgcAge.ReadOnly = true;
            this.dgcAge.Width = 94;
            // 
            // dgcEventType
            // 
            this.dgcEventType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcEventType.Format = "";
            this.dgcEventType.FormatInfo = null;
            this.dgcEventType.HeaderText = "Event Type";
            this.dgcEventType.MappingName = "EventType";
            this.dgcEventType.NullText = "";
            this.dgcEventType.ReadOnly = true;
            this.dgcEventType.Width = 85;
            // 
            // btnTrendTest
            // 
            this.btnTrendTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrendTest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnTrendTest.Location = new System.Drawing.Point(248, 136);
            this.btnTrendTest.Name = "btnTrendTest";
            this.btnTrendTest.Size = new System.Drawing.Size(128, 30);
            this.btnTrendTest.TabIndex = 21;
            this.btnTrendTest.Text = "Trend Test";
            this.btnTrendTest.Click += new System.EventHandler(this.btnTrendTest_Click);
            // 
            // btnPlotFailureData
            // 
            this.btnPlotFailureData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlotFailureData.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnPlotFailureData.Location = new System.Drawing.Point(248, 72);
            this.btnPlotFailureData.Name = "btnPlotFailureData";
            this.btnPlotFailureData.Size = new System.Drawing.Size(128, 30);
            this.btnPlotFailureData.TabIndex = 20;
            this.btnPlotFailureData.Text = "Plot Failure Data";
            this.btnPlotFailureData.Click += new System.EventHandler(this.btnPlotFailureData_Click);
            // 
            // ralvavoDS
            // 
            this.ralvavoDS.DataSetName = "RalvavoDataSet";
            this.ralvavoDS.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // gbxCurrentComponent
            // 
            this.gbxCurrentComponent.Controls.Add(this.cbxComponentName);
            this.gbxCurrentComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCurrentComponent.ForeColor = System.Drawing.Color.Blue;
            this.gbxCurrentComponent.Location = new System.Drawing.Point(168, 6);
            this.gbxCurrentComponent.Name = "gbxCurrentComponent";
            this.gbxCurrentComponent.Size = new System.Drawing.Size(600, 52);
            this.gbxCurrentComponent.TabIndex = 2;
            this.gbxCurrentComponent.TabStop = false;
            this.gbxCurrentComponent.Text = "Current Component";
            // 
            // cbxComponentName
            // 
            this.cbxComponentName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxComponentName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxComponentName.Location = new System.Drawing.Point(8, 18);
            this.cbxComponentName.Name = "cbxComponentName";
            this.cbxComponentName.Size = new System.Drawing.Size(584, 24);
            this.cbxComponentName.TabIndex = 3;
            // 
            // btnDataInput
            // 
            this.btnDataInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDataInput.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDataInput.Location = new System.Drawing.Point(672, 224);
            this.btnDataInput.Name = "btnDataInput";
            this.btnDataInput.Size = new System.Drawing.Size(88, 48);
            this.btnDataInput.TabIndex = 23;
            this.btnDataInput.Text = "Data Input";
            this.btnDataInput.Click += new System.EventHandler(this.btnDataInput_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnClose.Location = new System.Drawing.Point(672, 344);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 48);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tbxSignificanceLevel
            // 
            this.tbxSignificanceLevel.Location = new System.Drawing.Point(320, 24);
            this.tbxSignificanceLevel.Name = "tbxSignificanceLevel";
            this.tbxSignificanceLevel.Size = new System.Drawing.Size(56, 22);
            this.tbxSignificanceLevel.TabIndex = 14;
            this.tbxSignificanceLevel.Text = "";
            this.tbxSignificanceLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTestStatistic
            // 
            this.lblTestStatistic.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatistic.ForeColor = System.Drawing.Color.Blue;
            this.lblTestStatistic.Location = new System.Drawing.Point(72, 72);
            this.lblTestStatistic.Name = "lblTestStatistic";
            this.lblTestStatistic.Size = new System.Drawing.Size(88, 23);
            this.lblTestStatistic.TabIndex = 15;
            this.lblTestStatistic.Text = "Test Statistic";
            this.lblTestStatistic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTestStatisticValue
            // 
            this.lblTestStatisticValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTestStatisticValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatisticValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTestStatisticValue.Location = new System.Drawing.Point(168, 72);
            this.lblTestStatisticValue.Name = "lblTestStatisticValue";
            this.lblTestStatisticValue.Size = new System.Drawing.Size(64, 20);
            this.lblTestStatisticValue.TabIndex = 16;
            this.lblTestStatisticValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPValue
            // 
            this.lblPValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPValue.ForeColor = System.Drawing.Color.Blue;
            this.lblPValue.Location = new System.Drawing.Point(96, 104);
            this.lblPValue.Name = "lblPValue";
            this.lblPValue.Size = new System.Drawing.Size(64, 23);
            this.lblPValue.TabIndex = 17;
            this.lblPValue.Text = "P-Value";
            this.lblPValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPValueValue
            // 
            this.lblPValueValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPValueValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPValueValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPValueValue.Location = new System.Drawing.Point(168, 104);
            this.lblPValueValue.Name = "lblPValueValue";
            this.lblPValueValue.Size = new System.Drawing.Size(64, 20);
            this.lblPValueValue.TabIndex = 18;
            this.lblPValueValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTestResultValue
            // 
            this.lblTestResultValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTestResultValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestResultValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTestResultValue.Location = new System.Drawing.Point(8, 168);
            this.lblTestResultValue.Name = "lblTestResultValue";
            this.lblTestResultValue.Size = new System.Drawing.Size(224, 72);
            this.lblTestResultValue.TabIndex = 19;
            // 
            // gbxTrendAnalysis
            // 
            this.gbxTrendAnalysis.Controls.Add(this.btnSaveResult);
            this.gbxTrendAnalysis.Controls.Add(this.lblTestResult);
            this.gbxTrendAnalysis.Controls.Add(this.lblTestResultValue);
            this.gbxTrendAnalysis.Controls.Add(this.lblTestStatistic);
            this.gbxTrendAnalysis.Controls.Add(this.lblTestStatisticValue);
            this.gbxTrendAnalysis.Controls.Add(this.lblPValue);
            this.gbxTrendAnalysis.Controls.Add(this.lblPValueValue);
            this.gbxTrendAnalysis.Controls.Add(this.btnTrendTest);
            this.gbxTrendAnalysis.Controls.Add(this.btnPlotFailureData);
            this.gbxTrendAnalysis.Controls.Add(this.tbxTestResult);
            this.gbxTrendAnalysis.Controls.Add(this.lblSignificanceLevel);
            this.gbxTrendAnalysis.Controls.Add(this.tbxSignificanceLevel);
            this.gbxTrendAnalysis.ForeColor = System.Drawing.Color.Blue;
            this.gbxTrendAnalysis.Location = new System.Drawing.Point(264, 184);
            this.gbxTrendAnalysis.Name = "gbxTrendAnalysis";
            this.gbxTrendAnalysis.Size = new System.Drawing.Size(392, 256);
            this.gbxTrendAnalysis.TabIndex = 12;
            this.gbxTrendAnalysis.TabStop = false;
            this.gbxTrendAnalysis.Text = "Trend Analysis";
            // 
            // btnSaveResult
            // 
            this.btnSaveResult.Enabled = false;
            this.btnSaveResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveResult.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSaveResult.Location = new System.Drawing.Point(248, 200);
            this.btnSaveResult.Name = "btnSaveResult";
            this.btnSaveResult.Size = new System.Drawing.Size(128, 30);
            this.btnSaveResult.TabIndex = 22;
            this.btnSaveResult.Text = "Save Result";
            this.btnSaveResult.Click += new System.EventHandler(this.btnSaveResult_Click);
            // 
            // lblTestResult
            // 
            this.lblTestResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestResult.ForeColor = System.Drawing.Color.Blue;
            this.lblTestResult.Location = new System.Drawing.Point(8, 144);
            this.lblTestResult.Name = "lblTestResult";
            this.lblTestResult.Size = new System.Drawing.Size(88, 23);
            this.lblTestResult.TabIndex = 19;
            this.lblTestResult.Text = "Test Result";
            this.lblTestResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxTestResult
            // 
            this.tbxTestResult.Location = new System.Drawing.Point(24, 200);
            this.tbxTestResult.Name = "tbxTestResult";
            this.tbxTestResult.Size = new System.Drawing.Size(168, 22);
            this.tbxTestResult.TabIndex = 24;
            this.tbxTestResult.Text = "";
            this.tbxTestResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlRalvavoFrame
            // 
            this.pnlRalvavoFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRalvavoFrame.Controls.Add(this.gbxComponentInfo);
            this.pnlRalvavoFrame.Controls.Add(this.dgEventData);
            this.pnlRalvavoFrame.Controls.Add(this.gbxCurrentComponent);
            this.pnlRalvavoFrame.Controls.Add(this.lblRALVAVO);
            this.pnlRalvavoFrame.Controls.Add(this.gbxTrendAnalysis);
            this.pnlRalvavoFrame.Controls.Add(this.btnDataInput);
            this.pnlRalvavoFrame.Controls.Add(this.btnClose);
            this.pnlRalvavoFrame.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRalvavoFrame.ForeColor = System.Drawing.Color.Blue;
            this.pnlRalvavoFrame.Location = new System.Drawing.Point(8, 8);
            this.pnlRalvavoFrame.Name = "pnlRalvavoFrame";
            this.pnlRalvavoFrame.Size = new System.Drawing.Size(776, 450);
            this.pnlRalvavoFrame.TabIndex = 0;
            // 
            // gbxComponentInfo
            // 
            this.gbxComponentInfo.Controls.Add(this.lblIsEventDataGroupedValue);
            this.gbxComponentInfo.Controls.Add(this.lblAgeUnitValue);
            this.gbxComponentInfo.Controls.Add(this.lblAgeUnit);
            this.gbxComponentInfo.Controls.Add(this.lblDescription);
            this.gbxComponentInfo.Controls.Add(this.tbxDescriptionValue);
            this.gbxComponentInfo.Controls.Add(this.lblIsEventDataGrouped);
            this.gbxComponentInfo.ForeColor = System.Drawing.Color.Blue;
            this.gbxComponentInfo.Location = new System.Drawing.Point(8, 68);
            this.gbxComponentInfo.Name = "gbxComponentInfo";
            this.gbxComponentInfo.Size = new System.Drawing.Size(760, 100);
            this.gbxComponentInfo.TabIndex = 4;
            this.gbxComponentInfo.TabStop = false;
            this.gbxComponentInfo.Text = "Component Information";
            // 
            // TrendAnalysis
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(792, 466);
            this.Controls.Add(this.pnlRalvavoFrame);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TrendAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RALVAVO - Trend Analysis";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TrendAnalysis_Closing);
            this.Load += new System.EventHandler(this.TrendAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgEventData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).EndInit();
            this.gbxCurrentComponent.ResumeLayout(false);
            this.gbxTrendAnalysis.ResumeLayout(false);
            this.pnlRalvavoFrame.ResumeLayout(false);
            this.gbxComponentInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		//Functions to access TrendAnalysis form properties
		public void SetCurrentCompnt(int index)
		{
			// Moving this position makes the combo box, the grid and the bound fields all switch
			// component, and it raises TrendAnalysis_PositionChanged.
			this.BindingContext[dvmRalvavoDS, "Components"].Position = index;
			return;
		}

		public int GetCurrentCompnt()
		{
			return this.BindingContext[dvmRalvavoDS, "Components"].Position;
		}

		private void setup(String ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			//Save incoming parameters
			ConnStr = ConnStrMain;
			// Replaces the designer-created dataset, so the bindings below and any save act on the
			// caller's shared data.
			ralvavoDS = ralvavoDSmain;

			//Create and setup a data view
			dvmRalvavoDS = new DataViewManager(ralvavoDS);
			// ApplyDefaultSort orders each view by its primary key, so grid rows and DataView
			// indexes follow the same order.
			foreach (DataViewSetting dvs in dvmRalvavoDS.DataViewSettings)
			{
				dvs.ApplyDefaultSort = true;
			}

			//Bind the combo box to the DataViewManager
			//Note: cannot use this.BindingContext[dvmRalvavoDS, "Components"] as data
			//source for the combo box.  This causes unwanted side effect of modifying the current
			//row and making it "dirty" whenever the combo box position changes
			cbxComponentName.DataSource = dvmRalvavoDS;
			// The relation path lets the combo box share the Components currency manager with the
			// grid and the fields, so choosing a name moves them all.
			cbxComponentName.DisplayMember = "Components.ComponentName";

			//Bind the DataGrid control to the DataViewManager
			dgEventData.DataSource = dvmRalvavoDS;
			// The child relation makes the grid show only the event rows of the current component.
			dgEventData.DataMember = "Components.ComponentsEventData";
			
			//Bind the text boxes to the DataVeiwManager
			lblAgeUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.AgeUnit");
			tbxDescriptionValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.Description");
			// Two-way bindings: the trend test writes the significance level and the result text
			// into these boxes, and EndCurrentEdit in Save Result pushes them into the row.
			tbxSignificanceLevel.DataBindings.Add("Text", dvmRalvavoDS, "Components.FailureTrendSignLevel");
			tbxTestResult.DataBindings.Add("Text", dvmRalvavoDS, "Components.FailureTrend");
			lblIsEventDataGroupedValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.IsEventDataGrouped");

			//Hook up PositionChanged callback to manually update current position pointer
			this.BindingContext[dvmRalvavoDS, "Components"].PositionChanged += new EventHandler(this.TrendAnalysis_PositionChanged);
		}

		#region Callbacks
		/// <summary>
		/// The first-row hit point is set here because cell bounds are only meaningful once the
		/// grid has been laid out.
		/// </summary>
		private void TrendAnalysis_Load(object sender, System.EventArgs e)
		{
			//Calculate pointInCell00 at location (0, 0) of the DataGrid control
			if (this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count == 0)
			{
				// With no rows, the grid's top-left client corner is used; the hit test there
				// finds no data row, so TopRow returns -1 and the Paint handler draws nothing.
				pointInCell00 = new Point(dgEventData.ClientRectangle.Left,
					dgEventData.ClientRectangle.Top);
			}
			else
			{
				// Four pixels in from the corner keeps the hit point inside the first cell rather
				// than on its border.
				pointInCell00 = new Point(dgEventData.GetCellBounds(0, 0).X + 4,
					dgEventData.GetCellBounds(0, 0).Y + 4);
			}

			// Hides the calling window for as long as this form is open; TrendAnalysis_Closing
			// shows it again.
			Owner.Visible = false;
			if (tbxTestResult.Text.Length != 0)
				btnSaveResult.Enabled = true;
			// Turns the short stored result code into a full sentence; any other stored text
			// leaves the label unchanged.
			switch (tbxTestResult.Text)
			{
				case "":
					lblTestResultValue.Text = "";
					break;
				case "Reliability growth":
					lblTestResultValue.Text = "There is a significant reliability growth trend.";
					break;
				case "Reliability deterioration":
					lblTestResultValue.Text = "There is a significant reliability deterioration trend.";
					break;
				case "No reliability trend":
					lblTestResultValue.Text = "There is no significant reliability trend, failures are IID (Independently and Identically Distributed).";
					break;
				default:
					break;
			}		
		}


		private void btnPlotFailureData_Click(object sender, System.EventArgs e)
		{
			if (!gfTotalNumberFailure.Visible)
			{
				// A DataView built from the same manager shares its default sort, so indexing it
				// by the currency position gives the current component's row.
				DataView dv = dvmRalvavoDS.CreateDataView(ralvavoDS.Components);
				bool bIsEventDataGrouped = Convert.ToBoolean(dv[this.BindingContext[dvmRalvavoDS, "Components"].Position]["IsEventDataGrouped"]);
				if (bIsEventDataGrouped)
				{
					MessageBox.Show(this, "You cannot perform trend test to grouped event data!", "Trend Test Error",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				int iEventDataCount = this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count;

				// A last row of type "S" is a suspension, not a failure, so it is left off the
				// plot. For example, rows F, F, S give two points.
				if (iEventDataCount > 0 && dgEventData[iEventDataCount - 1, 1].ToString() == "S")
					iEventDataCount--;
				if (iEventDataCount == 0)
				{
					MessageBox.Show(this, "No event data found, you must go to Data Input window to enter the data!", "Data Input Error",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// In the academic build only the first iMaxNumObservations failures are plotted.
				if (RalvavoVersion.ralvavoAcademic == true && iEventDataCount > RalvavoVersion.iMaxNumObservations)
				{
					iEventDataCount = RalvavoVersion.iMaxNumObservations;
					MessageBox.Show(this, "Only the first 6 failures are plotted! If you want to plot more failures, please buy the full version of RALVAVO.", "Full Version of RALVAVO May Be Required",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
							
				String strGraphTitle = "Total Number of Failures in Running Time";
				String strXaxisLabel = "Running Time (" + lblAgeUnitValue.Text + ")";
				String strYaxisLabel = "Total Number of Failures";

				double[] d_x = new double[iEventDataCount];
				double[] d_y = new double[iEventDataCount];

				// X values are running sums of the age column and Y values count failures. For
				// example, ages 5, 3, 4 give points (5,1), (8,2), (12,3).
				d_x[0] = Convert.ToDouble(dgEventData[0, 0]);
				d_y[0] = 1;

				for (int i = 1; i < iEventDataCount; i++)
				{
					d_x[i] = d_x[i - 1] + Convert.ToDouble(dgEventData[i, 0]);
					d_y[i] = Convert.ToDouble(i + 1);

				} //end for i less than iEventDataCount
					
				// A new graph form is built on each plot while the previous one is hidden; if it
				// is still visible, the else branch just activates it.
				gfTotalNumberFailure = new GraphForm(strGraphTitle, strXaxisLabel, strYaxisLabel, d_x, d_y, true);
				gfTotalNumberFailure.Text = cbxComponentName.Text;
				gfTotalNumberFailure.Show();
			}
			else
			{
				gfTotalNumberFailure.Activate();
			}
		}

		/// <summary>
		/// Computes a trend statistic from the cumulative event times, shows it with its two-sided
		/// p-value, compares that with the entered percentage, and opens a TrendTest report.
		/// </summary>
		private void btnTrendTest_Click(object sender, System.EventArgs e)
		{
			DataView dv = dvmRalvavoDS.CreateDataView(ralvavoDS.Components);
			bool bIsEventDataGrouped = Convert.ToBoolean(dv[this.BindingContext[dvmRalvavoDS, "Components"].Position]["IsEventDataGrouped"]);
			bool bIsLastEventSuspension = false;
			if (bIsEventDataGrouped)
			{
				MessageBox.Show(this, "You cannot perform trend test to grouped event data!", "Trend Test Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			int iEventDataCount = this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count;
			// Needs two rows, because the statistic divides by n − 1 and uses the last cumulative
			// time as its denominator.
			if (iEventDataCount < 2)
			{
				MessageBox.Show(this, "At least two event records are required to calculate the test statistic, you must go to Data Input window to enter more data!", "Data Input Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// A trailing suspension stays in the calculation as the end of the observation time;
			// it is only left out of the failure count passed to the report.
			if (dgEventData[iEventDataCount - 1, 1].ToString() == "S")
				bIsLastEventSuspension = true;
			if (RalvavoVersion.ralvavoAcademic == true)
			{
				if ((bIsLastEventSuspension ? iEventDataCount - 1 : iEventDataCount) > RalvavoVersion.iMaxNumObservations)
				{
					iEventDataCount = RalvavoVersion.iMaxNumObservations;
					MessageBox.Show(this, "Only the first 6 failures are included in the analysis! If you want to analyze more failures, please buy the full version of RALVAVO.", "Full Version of RALVAVO May Be Required",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			btnSaveResult.Enabled = true;

			// dCumTime[i] is the running total of ages up to row i, and dSigmaCumTime sums all of
			// them except the last.
			double[] dCumTime = new double[iEventDataCount];

			dCumTime[0] = Convert.ToDouble(dgEventData[0, 0]);

			double dSigmaCumTime = dCumTime[0];

			// The loop stops before the last row so that the last cumulative time stays out of
			// dSigmaCumTime and serves only as the normaliser. With n = 2 the loop does not run.
			for (int i = 1; i < iEventDataCount - 1; i++)
			{
				dCumTime[i] = dCumTime[i - 1] + Convert.ToDouble(dgEventData[i, 0]);
				dSigmaCumTime += dCumTime[i];
			}

			dCumTime[iEventDataCount - 1] = dCumTime[iEventDataCount - 2] + Convert.ToDouble(dgEventData[iEventDataCount - 1, 0]);


			// U = sqrt(12(n−1)) × (ΣT_i / T_n / (n−1) − 0.5). For example, ages 10, 20, 30 give T
			// = 10, 30, 60, a sum of 40 and U = 4.899 × (0.3333 − 0.5) ≈ −0.8165. A negative U
			// means events are coming later, which the code reads as growth.
			double dTestStatistic = Math.Sqrt(12 * (iEventDataCount - 1)) * (dSigmaCumTime / dCumTime[iEventDataCount - 1] / (iEventDataCount - 1) - 0.5);
			
			lblTestStatisticValue.Text = Math.Round(dTestStatistic, 4).ToString();
			
			// erfc(|U|/√2) is the two-sided standard-normal tail. For U = −0.8165 it gives about
			// 0.414.
			double dPvalue = this.erfc(Math.Abs(dTestStatistic)/Math.Sqrt(2));

			lblPValueValue.Text = Math.Round(dPvalue, 4).ToString();

			//Validate user input of the significance level
			String strSignificanceLevel = tbxSignificanceLevel.Text.Trim();
			// An empty entry counts as not a number. Only digits and '.' are accepted, so a minus
			// sign or exponent is rejected, and the entry must then read as one number.
			double dSignificanceLevel = 0;
			bool bIsNumber = strSignificanceLevel.Length == 0 ? false : true;
			foreach (char c in strSignificanceLevel)
			{
				if (!Char.IsNumber(c) && c.ToString() != ".")
				{
					bIsNumber = false;
					break;
				}
			}
			if (bIsNumber && Double.TryParse(strSignificanceLevel, out dSignificanceLevel))
			{
				// The entry is a percentage, so 5 becomes 0.05. A p-value of 0.414 is not below
				// that, so the result is no trend.
				if (dPvalue < dSignificanceLevel/100)
				{
					tbxTestResult.Text = dTestStatistic < 0 ? "Reliability growth" : "Reliability deterioration" ;

					lblTestResultValue.Text = dTestStatistic < 0 ? 
						"There is a significant reliability growth trend."
						: 
						"There is a significant reliability deterioration trend.";
				}
				else
				{
					tbxTestResult.Text = "No reliability trend";
					lblTestResultValue.Text = "There is no significant reliability trend, failures are IID (Independently and Identically Distributed).";
				}
				// The count drops a trailing suspension, and the final sentence has its periods
				// replaced by spaces before it goes to TrendTest.
				object[] param = 
					{
						cbxComponentName.Text,
						bIsLastEventSuspension ? iEventDataCount - 1 : iEventDataCount,
						dCumTime[iEventDataCount - 1],
						lblAgeUnitValue.Text,
						lblTestStatisticValue.Text,
						lblPValueValue.Text,
						tbxSignificanceLevel.Text,
						lblTestResultValue.Text.Replace(".", " ")
					};
				TrendTest ttForm = new TrendTest(param);
				ttForm.Show();
			}
			else
			{
				// Clears the invalid entry and returns focus to the box. The statistic and p-value
				// labels keep their new values, and no report opens.
				MessageBox.Show(this, "You must enter a number for the significance level to complete the trend test!", "Trend Test Warning",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbxSignificanceLevel.ResetText();
				tbxSignificanceLevel.Focus();
			}
		}

		private void btnSaveResult_Click(object sender, System.EventArgs e)
		{
			//Save changes
			this.BindingContext[dvmRalvavoDS, "Components"].EndCurrentEdit();
			OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter();
			OleDbConnection oleDBConnection = new OleDbConnection(ConnStr);
			oleDBAdapter.SelectCommand = new OleDbCommand("SELECT * FROM Components", oleDBConnection);
			// The command builder derives the insert, update and delete commands for the adapter
			// from the SELECT statement.
			OleDbCommandBuilder cbTemp = new OleDbCommandBuilder(oleDBAdapter);
			try
			{
				oleDBAdapter.Update(ralvavoDS, "Components");
				//Commit
				ralvavoDS.AcceptChanges();
			}
			catch(Exception exceptionOleDB)
			{
				MessageBox.Show(this, exceptionOleDB.Message, "Database Update Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The command builder, the command, the adapter and the connection are disposed
				// whether or not the update succeeded.
				cbTemp.Dispose();
				oleDBAdapter.SelectCommand.Dispose();
				oleDBAdapter.Dispose();
				oleDBConnection.Dispose();
			}
		}

		private void btnDataInput_Click(object sender, System.EventArgs e)
		{
			DataInput dataInputForm = new DataInput(ConnStr, ralvavoDS);
			// The data input form starts on this form's current component, and the position it
			// ends on is copied back after the modal dialog closes.
			dataInputForm.SetCurrentCompnt(this.BindingContext[dvmRalvavoDS, "Components"].Position);
			dataInputForm.ShowDialog(this);
			this.BindingContext[dvmRalvavoDS, "Components"].Position = dataInputForm.GetCurrentCompnt();			
			dataInputForm.Dispose();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}	

		private void TrendAnalysis_PositionChanged(object sender, System.EventArgs e)
		{
			//Reset the previous results
			lblTestStatisticValue.Text = "";
			lblPValueValue.Text = "";
			if (tbxTestResult.Text.Length == 0)
				btnSaveResult.Enabled = false;
			else
				btnSaveResult.Enabled = true;
			switch (tbxTestResult.Text)
			{
				case "":
					lblTestResultValue.Text = "";
					break;
				case "Reliability growth":
					lblTestResultValue.Text = "There is a significant reliability growth trend.";
					break;
				case "Reliability deterioration":
					lblTestResultValue.Text = "There is a significant reliability deterioration trend.";
					break;
				case "No reliability trend":
					lblTestResultValue.Text = "There is no significant reliability trend, failures are IID (Independently and Identically Distributed).";
					break;
				default:
					break;
			}
			// Hides any graph, since it plotted the previous component's data.
			gfTotalNumberFailure.Visible = false;

			//Calculate pointInCell00 to at location (0, 0) of the DataGrid control
			if (this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count == 0)
			{
				pointInCell00 = new Point(dgEventData.ClientRectangle.Left, 
					dgEventData.ClientRectangle.Top);
			}
			else
			{
				pointInCell00 = new Point(dgEventData.GetCellBounds(0, 0).X + 4, 
					dgEventData.GetCellBounds(0, 0).Y + 4);
			}
		}

		private void TrendAnalysis_Closing(object sender, CancelEventArgs e)
		{
			// Shows the owner hidden in TrendAnalysis_Load again, whichever way the form closes.
			Owner.Visible = true;
			return;
		}

		#endregion

		#region Functions
		
		/// <summary>
		/// Implementation of complementary error function with fractional error everywhere
		/// </summary>
		double erfc(double x)
		{
			if (Double.IsNaN(x))
			{
				return Double.NaN;
			}
			if (Double.IsInfinity(x))
			{
				return (x < 0) ? 2 : 0;
			}

			double x1, temp1, temp2;
			double z;
			int i;
			
			x1 = Math.Abs(x);

			if (x1 <= 0.46875)
			{  // Use a rational function approximation
				double[,] smallXCoef = 
					{
						{3.16112374387056550, 23.60129095234412093},
						{113.8641541510501560, 244.0246379344441733},
						{377.4852376853020208, 1282.61652607737228},
						{3209.377589138469472, 2844.236833439170620},
						{0.1857777061846031526, 0.0}
					};

				// For small |x| a ratio of polynomials in x² approximates erf(x), and 1 − erf
				// gives erfc. Multiplying by x rather than x1 keeps the sign, so no reflection
				// step is needed here.
				z = x1 * x1;

				temp1 = smallXCoef[4, 0] * z;
				temp2 = z;

				for (i = 0; i <= 2; i ++)
				{
					temp1 = (temp1 + smallXCoef[i, 0]) * z;
					temp2 = (temp2 + smallXCoef[i, 1]) * z;
				}
				
				temp1 = x * (temp1 + smallXCoef[3, 0]) / (temp2 + smallXCoef[3, 1]);
				return 1.0 - temp1;
			}
			else if ((x1 > 0.46875) & (x1 <= 4.0))
			{
				double[,] midXCoef = {
									  {0.56418849698867010, 15.74492611070983473},
									  {8.8831497943883770, 117.6939508913124989},
									  {66.11919063714163000, 537.1811018620098575},
									  {298.6351381974001310, 1621.389574566689545},
									  {881.952221241769090, 3290.799235733459663},
									  {1712.04761263407058, 4362.619090143247158},
									  {2051.07837782607147, 3439.367674143721637},
									  {1230.33935479799725, 1230.3393548037495},
									  {2.15311535474403846e-8, 0.0}
								  };

				temp1 = midXCoef[8, 0] * x1;
				temp2 = x1;

				for (i = 0; i <= 6; i++)
				{
					temp1 = (temp1 + midXCoef[i, 0]) * x1;
					temp2 = (temp2 + midXCoef[i, 1]) * x1;
				}

				temp1 = (temp1 + midXCoef[7, 0]) / (temp2 + midXCoef[7, 1]);

				// exp(−x1²) is split into exp(−z²)·exp(−del), with z being x1 rounded down to a
				// multiple of 1/16 and del = x1² − z². For x1 = 1.3, z = 1.25 and del = 0.1275.
				z = Math.Floor(x1 * 16) / 16;
				double del = (x1 - z) * (x1 + z);

				temp1 = Math.Exp(-z*z) * Math.Exp(-del) * temp1;

				return (x > 0) ? temp1 : 2.0 - temp1;
			}
			else  // Use a large-x approximation
			{
				double[,] largeXCoef = {
									  {0.30532663496123236, 2.568520192289822},
									  {0.36034489994980445, 1.8729528499234604},
									  {0.12578172611122926, 0.5279051029514285},
									  {0.016083785148742275, 0.06051834131244132},
									  {0.00065874916152983780, 0.0023352049762686918},
									  {0.016315387137302097, 0.0}
								  };

				// For |x| > 4 a series in 1/x² corrects 1/√π, and dividing by x1 and applying the
				// same split exponential gives the tail.
				z = 1.0 / (x1 * x1);

				temp1 = largeXCoef[5, 0] * z;
				temp2 = z;

				for (i = 0; i <= 3; i++)
				{
					temp1 = (temp1 + largeXCoef[i, 0]) * z;
					temp2 = (temp2 + largeXCoef[i, 1]) * z;
				}

				temp1 = z * (temp1 + largeXCoef[4, 0]) / (temp2 + largeXCoef[4, 1]);
				temp1 = (1 / Math.Sqrt(Math.PI) - temp1) / x1;

				z = Math.Floor(x1 * 16) / 16;
				double del = (x1 - z) * (x1 + z);

				temp1 = Math.Exp(-z*z) * Math.Exp(-del) * temp1;

				return (x > 0) ? temp1 : 2.0 - temp1;
			}
		}
		#endregion

		#region RALVAVO DataGrid Row Header Fix Code (April 12, 2004)
		/// <summary>
		/// Draws each visible row's 1-based index into the row header, starting at the first
		/// visible row and moving down one row height at a time.
		/// </summary>
		private void dgEventData_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//The first row (or cell) of the DataGrid is obtained
			int currentCell = this.TopRow();

			//if there are rows...
			if (currentCell > -1)
			{
				//Get the height of the current row - all rows are assumed to be the same size
				//(this code needs to be changed if variable height rows are used) 
				int buffer = (dgEventData.GetCellBounds(currentCell, 0).Height + 1);

				// Just some temporary variables
				int counter = 0;
				// Starts at the top edge of the first visible row plus 2 pixels.
				int height = dgEventData.GetCellBounds(currentCell, 0).Top + 2; //the +2 is a bit of a fudge factor so that the number is in the centre of the rowheader


				// Loop until we have found all the rows rendered
				CurrencyManager cm = (CurrencyManager)this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"];
	
				// Stops once a further row would pass the grid's bottom edge, or once every row of
				// the current component has been numbered.
				while (height < (dgEventData.Height - buffer) & currentCell < cm.Count)
				{			   
					// lets paint the index in the row header column
					counter = currentCell + 1;
					string cellText = String.Format("{0}", counter);
					int textWidth = Convert.ToInt32(e.Graphics.MeasureString(cellText, dgEventData.Font).Width);
					SolidBrush blackBrush = new SolidBrush(Color.Black);
					// Centres the number horizontally in the header. With a header width of 45 and
					// text 7 pixels wide, it is drawn at 19 + 2 = 21.
					e.Graphics.DrawString(cellText, dgEventData.Font, blackBrush, Convert.ToSingle(((dgEventData.TableStyles["EventData"].RowHeaderWidth - textWidth) / 2 ) + 2), Convert.ToSingle(height));
					blackBrush.Dispose();

					// new row position
					height = height + buffer;

					// lets get the next visible cell
					currentCell++;
				}
			}
		}

		/// <summary>
		/// Hit-tests pointInCell00; it returns the first visible row index, or -1 when that point
		/// is not over a data row.
		/// </summary>
		private int TopRow()
		{
			//This routine is used to calculate the first row of the dataGrid that contains visible (but not necessarily 
			//all visible) data
			System.Windows.Forms.DataGrid.HitTestInfo hitTests = dgEventData.HitTest(pointInCell00); 

			return hitTests.Row;
		}
		#endregion RALVAVO DataGrid Row Header Fix Code (April 12, 2004)
	}
}
