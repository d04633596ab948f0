/*
 * A form that takes a component's replacement costs and its fitted Weibull shape, scale and
 * location, and computes an age-based preventive replacement policy, its costs, a plot of cost
 * against age and expected spare-part counts. At construction, and again after each Data Input
 * dialog, it copies the shared dataset into ralvavoDSdisp and merges duplicate event rows there
 * with AgePool. It then binds every control through one DataViewManager, so the combo box, event
 * grid and value labels all follow a single Components position. Full-precision values sit in
 * disabled bound text boxes, and labels drawn over them show two-decimal copies; the button
 * handlers treat an empty label as missing data. Results are written into the bound row, and only
 * Save Optimal Policy sends the Components table to the database and refills the shared dataset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;

namespace RALVAVO
{
	public class AgeReplacement : System.Windows.Forms.Form
	{
		// Define the private members
		private string							ConnStr;
		/// <summary>
		/// Supplies gamma and gammaIncomplete, which every cost and spare-parts formula below
		/// calls.
		/// </summary>
		private BasicFunctions					bFunc						= new BasicFunctions();
		/// <summary>
		/// View manager over ralvavoDSdisp; every binding and BindingContext lookup uses this
		/// instance. It is replaced after Data Input, so all bindings must then be rebuilt against
		/// the new one.
		/// </summary>
		private DataViewManager					dvmRalvavoDS;
		/// <summary>
		/// Client point a few pixels inside cell (0,0) of the event grid; TopRow hit-tests it to
		/// find the first visible row when numbering rows.
		/// </summary>
		private Point							pointInCell00;
		/// <summary>
		/// Starts as an empty, never-shown graph so that the Visible test in
		/// btnPlotCostFunction_Click works before the first plot; each plot replaces it with a new
		/// instance.
		/// </summary>
		private GraphForm						gfTotalCost					= new GraphForm("", "", "", null, null, false);
		/// <summary>
		/// After setup this is the caller's dataset, not the designer-created one; Data Input edits
		/// it and Save refills its Components table.
		/// </summary>
		private RalvavoDataSet					ralvavoDS;
		private RowHeaderTextDataGrid			dgEventData;
		private DataGridNoActiveCellColumn		dgcAge;
		private DataGridNoActiveCellColumn		dgcFrequency;
		private DataGridNoActiveCellColumn		dgcEventType;
		private System.Windows.Forms.Button		btnDataInput;
		private System.Windows.Forms.Button		btnClose;
		private System.Windows.Forms.Panel		pnlRalvavoFrame;
		private System.Windows.Forms.GroupBox	gbxComponentInfo;
		private System.Windows.Forms.Label		lblFailureCost;
		private System.Windows.Forms.Label		lblFailureCostValue;
		private System.Windows.Forms.Label		lblCostUnitValue;
		private System.Windows.Forms.Label		lblCostUnit;
		private System.Windows.Forms.Label		lblPrevReplCost;
		private System.Windows.Forms.Label		lblPrevReplCostValue;
		private System.Windows.Forms.Label		lblIsEventDataGrouped;
		private System.Windows.Forms.Label		lblIsEventDataGroupedValue;
		private System.Windows.Forms.Label		lblAgeUnitValue;
		private System.Windows.Forms.Label		lblAgeUnit;
		private System.Windows.Forms.TextBox	tbxDescriptionValue;
		private System.Windows.Forms.Label		lblDescription;
		private System.Windows.Forms.GroupBox	gbxWeibullParameter;
		private System.Windows.Forms.Label		lblLocationValue;
		private System.Windows.Forms.Label		lblLocation;
		private System.Windows.Forms.Label		lblScale;
		private System.Windows.Forms.Label		lblShape;
		private System.Windows.Forms.Label		lblShapeValue;
		private System.Windows.Forms.Label		lblScaleValue;
		private System.Windows.Forms.TextBox	tbxScale;
		private System.Windows.Forms.TextBox	tbxShape;
		private System.Windows.Forms.Button		btnUserDefinedPolicy;
		private System.Windows.Forms.TextBox	tbxUserDefinedPRAge;
		private System.Windows.Forms.Label		lblUserDefinedPRAge;
		private System.Windows.Forms.GroupBox	gbxUserDefinedPolicy;
		private System.Windows.Forms.GroupBox	gbxSpareParts;
		private System.Windows.Forms.Button		btnSpareParts;
		private System.Windows.Forms.Label		lblNumCompntService;
		private System.Windows.Forms.Label		lblPlanningHorizon;
		private System.Windows.Forms.Label		lblNumCompntServiceValue;
		private System.Windows.Forms.Label		lblPlanningHorizonValue;
		private System.Windows.Forms.RadioButton rbtnUseDefined;
		private System.Windows.Forms.RadioButton rbtnOptimal;
		private System.Windows.Forms.GroupBox	gbxCurrentComponent;
		private System.Windows.Forms.ComboBox	cbxComponentName;
		private System.Windows.Forms.Label		lblRALVAVO;
		private System.Windows.Forms.GroupBox	gbxOptimalAgeReplacement;
		private System.Windows.Forms.Label		lblOptimalPRAge;
		private System.Windows.Forms.Label		lblAveragePRCost;
		private System.Windows.Forms.Label		lblOptimalPRAgeValue;
		private System.Windows.Forms.Label		lblAveragePRCostValue;
		private System.Windows.Forms.Label		lblAverageTotalCostValue;
		private System.Windows.Forms.Label		lblAverageTotalCost;
		private System.Windows.Forms.TextBox	tbxOptimalPRAge;
		private System.Windows.Forms.TextBox	tbxAverageTotalCost;
		private System.Windows.Forms.TextBox	tbxAveragePRCost;
		private System.Windows.Forms.Button		btnSaveOptimalPolicy;
		private System.Windows.Forms.Button		btnPlotCostFunction;
		private System.Windows.Forms.Button		btnOptimalPolicy;
		private System.Windows.Forms.DataGridTableStyle dgtsEventData;
		/// <summary>
		/// Working copy of ralvavoDS bound to the controls; merged events and computed results live
		/// here.
		/// </summary>
		private RalvavoDataSet					ralvavoDSdisp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Define the constructor
		public AgeReplacement(string ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			// Must run before setup, because setup binds the controls created here and replaces
			// the designer-created datasets.
			InitializeComponent();

			// Do the setup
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AgeReplacement));
			this.btnDataInput = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.ralvavoDS = new RALVAVO.RalvavoDataSet();
			this.lblUserDefinedPRAge = new System.Windows.Forms.Label();
			this.tbxUserDefinedPRAge = new System.Windows.Forms.TextBox();
			this.btnUserDefinedPolicy = new System.Windows.Forms.Button();
			this.pnlRalvavoFrame = new System.Windows.Forms.Panel();
			this.dgEventData = new RALVAVO.RowHeaderTextDataGrid();
			this.dgtsEventData = new System.Windows.Forms.DataGridTableStyle();
			this.dgcAge = new RALVAVO.DataGridNoActiveCellColumn();
			this.dgcFrequency = new RALVAVO.DataGridNoActiveCellColumn();
			this.dgcEventType = new RALVAVO.DataGridNoActiveCellColumn();
			this.gbxOptimalAgeReplacement = new System.Windows.Forms.GroupBox();
			this.lblOptimalPRAge = new System.Windows.Forms.Label();
			this.lblAveragePRCost = new System.Windows.Forms.Label();
			this.lblOptimalPRAgeValue = new System.Windows.Forms.Label();
			this.lblAveragePRCostValue = new System.Windows.Forms.Label();
			this.lblAverageTotalCostValue = new System.Windows.Forms.Label();
			this.lblAverageTotalCost = new System.Windows.Forms.Label();
			this.tbxOptimalPRAge = new System.Windows.Forms.TextBox();
			this.tbxAverageTotalCost = new System.Windows.Forms.TextBox();
			this.tbxAveragePRCost = new System.Windows.Forms.TextBox();
			this.btnSaveOptimalPolicy = new System.Windows.Forms.Button();
			this.btnPlotCostFunction = new System.Windows.Forms.Button();
			this.btnOptimalPolicy = new System.Windows.Forms.Button();
			this.gbxCurrentComponent = new System.Windows.Forms.GroupBox();
			this.cbxComponentName = new System.Windows.Forms.ComboBox();
			this.lblRALVAVO = new System.Windows.Forms.Label();
			this.gbxSpareParts = new System.Windows.Forms.GroupBox();
			this.rbtnUseDefined = new System.Windows.Forms.RadioButton();
			this.rbtnOptimal = new System.Windows.Forms.RadioButton();
			this.btnSpareParts = new System.Windows.Forms.Button();
			this.gbxUserDefinedPolicy = new System.Windows.Forms.GroupBox();
			this.gbxWeibullParameter = new System.Windows.Forms.GroupBox();
			this.lblLocationValue = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblScale = new System.Windows.Forms.Label();
			this.lblShape = new System.Windows.Forms.Label();
			this.lblShapeValue = new System.Windows.Forms.Label();
			this.lblScaleValue = new System.Windows.Forms.Label();
			this.tbxScale = new System.Windows.Forms.TextBox();
			this.tbxShape = new System.Windows.Forms.TextBox();
			this.gbxComponentInfo = new System.Windows.Forms.GroupBox();
			this.lblPlanningHorizonValue = new System.Windows.Forms.Label();
			this.lblNumCompntServiceValue = new System.Windows.Forms.Label();
			this.lblPlanningHorizon = new System.Windows.Forms.Label();
			this.lblNumCompntService = new System.Windows.Forms.Label();
			this.lblFailureCost = new System.Windows.Forms.Label();
			this.lblFailureCostValue = new System.Windows.Forms.Label();
			this.lblCostUnitValue = new System.Windows.Forms.Label();
			this.lblCostUnit = new System.Windows.Forms.Label();
			this.lblPrevReplCost = new System.Windows.Forms.Label();
			this.lblPrevReplCostValue = new System.Windows.Forms.Label();
			this.lblIsEventDataGrouped = new System.Windows.Forms.Label();
			this.lblIsEventDataGroupedValue = new System.Windows.Forms.Label();
			this.lblAgeUnitValue = new System.Windows.Forms.Label();
			this.lblAgeUnit = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.tbxDescriptionValue = new System.Windows.Forms.TextBox();
			this.ralvavoDSdisp = new RALVAVO.RalvavoDataSet();
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).BeginInit();
			this.pnlRalvavoFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).BeginInit();
			this.gbxOptimalAgeReplacement.SuspendLayout();
			this.gbxCurrentComponent.SuspendLayout();
			this.gbxSpareParts.SuspendLayout();
			this.gbxUserDefinedPolicy.SuspendLayout();
			this.gbxWeibullParameter.SuspendLayout();
			this.gbxComponentInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDSdisp)).BeginInit();
			this.SuspendLayout();
			// 
			// btnDataInput
			// 
			this.btnDataInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDataInput.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDataInput.Location = new System.Drawing.Point(576, 392);
			this.btnDataInput.Name = "btnDataInput";
			this.btnDataInput.Size = new System.Drawing.Size(88, 48);
			this.btnDataInput.TabIndex = 47;
			this.btnDataInput.Text = "Data Input";
			this.btnDataInput.Click += new System.EventHandler(this.btnDataInput_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnClose.Location = new System.Drawing.Point(680, 392);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 48);
			this.btnClose.TabIndex = 48;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ralvavoDS
			// 
			this.ralvavoDS.DataSetName = "RalvavoDataSet";
			this.ralvavoDS.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// lblUserDefinedPRAge
			// 
			this.lblUserDefinedPRAge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserDefinedPRAge.ForeColor = System.Drawing.Color.Blue;
			this.lblUserDefinedPRAge.Location = new System.Drawing.Point(8, 24);
			this.lblUserDefinedPRAge.Name = "lblUserDefinedPRAge";
			this.lblUserDefinedPRAge.Size = new System.Drawing.Size(94, 20);
			this.lblUserDefinedPRAge.TabIndex = 40;
			this.lblUserDefinedPRAge.Text = "Prev Repl Age";
			this.lblUserDefinedPRAge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbxUserDefinedPRAge
			// 
			this.tbxUserDefinedPRAge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxUserDefinedPRAge.Location = new System.Drawing.Point(112, 24);
			this.tbxUserDefinedPRAge.Name = "tbxUserDefinedPRAge";
			this.tbxUserDefinedPRAge.Size = new System.Drawing.Size(72, 22);
			this.tbxUserDefinedPRAge.TabIndex = 41;
			this.tbxUserDefinedPRAge.Text = "";
			this.tbxUserDefinedPRAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnUserDefinedPolicy
			// 
			this.btnUserDefinedPolicy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUserDefinedPolicy.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnUserDefinedPolicy.Location = new System.Drawing.Point(28, 56);
			this.btnUserDefinedPolicy.Name = "btnUserDefinedPolicy";
			this.btnUserDefinedPolicy.Size = new System.Drawing.Size(136, 30);
			this.btnUserDefinedPolicy.TabIndex = 42;
			this.btnUserDefinedPolicy.Text = "User-defined Policy";
			this.btnUserDefinedPolicy.Click += new System.EventHandler(this.btnUserDefinedPolicy_Click);
			// 
			// pnlRalvavoFrame
			// 
			this.pnlRalvavoFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRalvavoFrame.Controls.Add(this.dgEventData);
			this.pnlRalvavoFrame.Controls.Add(this.gbxOptimalAgeReplacement);
			this.pnlRalvavoFrame.Controls.Add(this.gbxCurrentComponent);
			this.pnlRalvavoFrame.Controls.Add(this.lblRALVAVO);
			this.pnlRalvavoFrame.Controls.Add(this.gbxSpareParts);
			this.pnlRalvavoFrame.Controls.Add(this.gbxUserDefinedPolicy);
			this.pnlRalvavoFrame.Controls.Add(this.gbxWeibullParameter);
			this.pnlRalvavoFrame.Controls.Add(this.gbxComponentInfo);
			this.pnlRalvavoFrame.Controls.Add(this.btnDataInput);
			this.pnlRalvavoFrame.Controls.Add(this.btnClose);
			this.pnlRalvavoFrame.Location = new System.Drawing.Point(8, 8);
			this.pnlRalvavoFrame.Name = "pnlRalvavoFrame";
			this.pnlRalvavoFrame.Size = new System.Drawing.Size(776, 450);
			this.pnlRalvavoFrame.TabIndex = 0;
			// 
			// dgEventData
			// 
			this.dgEventData.AllowSorting = false;
			this.dgEventData.CaptionText = "Event Data";
			this.dgEventData.DataMember = "";
			this.dgEventData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgEventData.HeaderFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEventData.Location = new System.Drawing.Point(8, 200);
			this.dgEventData.Name = "dgEventData";
			this.dgEventData.ReadOnly = true;
			this.dgEventData.RowHeaderWidth = 45;
			this.dgEventData.Size = new System.Drawing.Size(311, 240);
			this.dgEventData.TabIndex = 28;
			this.dgEventData.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									this.dgtsEventData});
			this.dgEventData.Paint += new System.Windows.Forms.PaintEventHandler(this.dgEventData_Paint);
			// 
			// dgtsEventData
			// 
			this.dgtsEventData.AllowSorting = false;
			this.dgtsEventData.DataGrid = this.dgEventData;
			this.dgtsEventData.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											this.dgcAge,
																											this.dgcFrequency,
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
			this.dgcFrequency.ReadOnly = true;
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
			this.dgcEventType.ReadOnly = true;
			this.dgcEventType.Width = 85;
			// 
			// gbxOptimalAgeReplacement
			// 
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblOptimalPRAge);
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblAveragePRCost);
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblOptimalPRAgeValue);
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblAveragePRCostValue);
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblAverageTotalCostValue);
			this.gbxOptimalAgeReplacement.Controls.Add(this.lblAverageTotalCost);
			this.gbxOptimalAgeReplacement.Controls.Add(this.tbxOptimalPRAge);
			this.gbxOptimalAgeReplacement.Controls.Add(this.tbxAverageTotalCost);
			this.gbxOptimalAgeReplacement.Controls.Add(this.tbxAveragePRCost);
			this.gbxOptimalAgeReplacement.Controls.Add(this.btnSaveOptimalPolicy);
			this.gbxOptimalAgeReplacement.Controls.Add(this.btnPlotCostFunction);
			this.gbxOptimalAgeReplacement.Controls.Add(this.btnOptimalPolicy);
			this.gbxOptimalAgeReplacement.ForeColor = System.Drawing.Color.Blue;
			this.gbxOptimalAgeReplacement.Location = new System.Drawing.Point(328, 192);
			this.gbxOptimalAgeReplacement.Name = "gbxOptimalAgeReplacement";
			this.gbxOptimalAgeReplacement.Size = new System.Drawing.Size(240, 248);
			this.gbxOptimalAgeReplacement.TabIndex = 29;
			this.gbxOptimalAgeReplacement.TabStop = false;
			this.gbxOptimalAgeReplacement.Text = "Optimal Age Replacement";
			// 
			// lblOptimalPRAge
			// 
			this.lblOptimalPRAge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOptimalPRAge.ForeColor = System.Drawing.Color.Blue;
			this.lblOptimalPRAge.Location = new System.Drawing.Point(8, 24);
			this.lblOptimalPRAge.Name = "lblOptimalPRAge";
			this.lblOptimalPRAge.Size = new System.Drawing.Size(144, 20);
			this.lblOptimalPRAge.TabIndex = 30;
			this.lblOptimalPRAge.Text = "Optimal Prev Repl Age";
			this.lblOptimalPRAge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAveragePRCost
			// 
			this.lblAveragePRCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAveragePRCost.ForeColor = System.Drawing.Color.Blue;
			this.lblAveragePRCost.Location = new System.Drawing.Point(2, 88);
			this.lblAveragePRCost.Name = "lblAveragePRCost";
			this.lblAveragePRCost.Size = new System.Drawing.Size(152, 20);
			this.lblAveragePRCost.TabIndex = 34;
			this.lblAveragePRCost.Text = "Average Prev Repl Cost";
			this.lblAveragePRCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOptimalPRAgeValue
			// 
			this.lblOptimalPRAgeValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOptimalPRAgeValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOptimalPRAgeValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOptimalPRAgeValue.Location = new System.Drawing.Point(160, 24);
			this.lblOptimalPRAgeValue.Name = "lblOptimalPRAgeValue";
			this.lblOptimalPRAgeValue.Size = new System.Drawing.Size(72, 22);
			this.lblOptimalPRAgeValue.TabIndex = 31;
			this.lblOptimalPRAgeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAveragePRCostValue
			// 
			this.lblAveragePRCostValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAveragePRCostValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAveragePRCostValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblAveragePRCostValue.Location = new System.Drawing.Point(160, 88);
			this.lblAveragePRCostValue.Name = "lblAveragePRCostValue";
			this.lblAveragePRCostValue.Size = new System.Drawing.Size(72, 22);
			this.lblAveragePRCostValue.TabIndex = 35;
			this.lblAveragePRCostValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAverageTotalCostValue
			// 
			this.lblAverageTotalCostValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAverageTotalCostValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAverageTotalCostValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblAverageTotalCostValue.Location = new System.Drawing.Point(160, 56);
			this.lblAverageTotalCostValue.Name = "lblAverageTotalCostValue";
			this.lblAverageTotalCostValue.Size = new System.Drawing.Size(72, 22);
			this.lblAverageTotalCostValue.TabIndex = 33;
			this.lblAverageTotalCostValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAverageTotalCost
			// 
			this.lblAverageTotalCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAverageTotalCost.ForeColor = System.Drawing.Color.Blue;
			this.lblAverageTotalCost.Location = new System.Drawing.Point(24, 56);
			this.lblAverageTotalCost.Name = "lblAverageTotalCost";
			this.lblAverageTotalCost.Size = new System.Drawing.Size(128, 20);
			this.lblAverageTotalCost.TabIndex = 32;
			this.lblAverageTotalCost.Text = "Average Total Cost";
			this.lblAverageTotalCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbxOptimalPRAge
			// 
			this.tbxOptimalPRAge.Enabled = false;
			this.tbxOptimalPRAge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxOptimalPRAge.Location = new System.Drawing.Point(160, 24);
			this.tbxOptimalPRAge.Name = "tbxOptimalPRAge";
			this.tbxOptimalPRAge.Size = new System.Drawing.Size(72, 22);
			this.tbxOptimalPRAge.TabIndex = 109;
			this.tbxOptimalPRAge.Text = "0.0";
			this.tbxOptimalPRAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbxAverageTotalCost
			// 
			this.tbxAverageTotalCost.Enabled = false;
			this.tbxAverageTotalCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxAverageTotalCost.Location = new System.Drawing.Point(160, 56);
			this.tbxAverageTotalCost.Name = "tbxAverageTotalCost";
			this.tbxAverageTotalCost.Size = new System.Drawing.Size(72, 22);
			this.tbxAverageTotalCost.TabIndex = 110;
			this.tbxAverageTotalCost.Text = "0.0";
			this.tbxAverageTotalCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbxAveragePRCost
			// 
			this.tbxAveragePRCost.Enabled = false;
			this.tbxAveragePRCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxAveragePRCost.Location = new System.Drawing.Point(160, 88);
			this.tbxAveragePRCost.Name = "tbxAveragePRCost";
			this.tbxAveragePRCost.Size = new System.Drawing.Size(72, 22);
			this.tbxAveragePRCost.TabIndex = 111;
			this.tbxAveragePRCost.Text = "0.0";
			this.tbxAveragePRCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSaveOptimalPolicy
			// 
			this.btnSaveOptimalPolicy.Enabled = false;
			this.btnSaveOptimalPolicy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaveOptimalPolicy.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSaveOptimalPolicy.Location = new System.Drawing.Point(52, 164);
			this.btnSaveOptimalPolicy.Name = "btnSaveOptimalPolicy";
			this.btnSaveOptimalPolicy.Size = new System.Drawing.Size(136, 30);
			this.btnSaveOptimalPolicy.TabIndex = 37;
			this.btnSaveOptimalPolicy.Text = "Save Optimal Policy";
			this.btnSaveOptimalPolicy.Click += new System.EventHandler(this.btnSaveOptimalPolicy_Click);
			// 
			// btnPlotCostFunction
			// 
			this.btnPlotCostFunction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPlotCostFunction.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnPlotCostFunction.Location = new System.Drawing.Point(52, 208);
			this.btnPlotCostFunction.Name = "btnPlotCostFunction";
			this.btnPlotCostFunction.Size = new System.Drawing.Size(136, 30);
			this.btnPlotCostFunction.TabIndex = 38;
			this.btnPlotCostFunction.Text = "Plot Cost Function";
			this.btnPlotCostFunction.Click += new System.EventHandler(this.btnPlotCostFunction_Click);
			// 
			// btnOptimalPolicy
			// 
			this.btnOptimalPolicy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOptimalPolicy.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOptimalPolicy.Location = new System.Drawing.Point(52, 120);
			this.btnOptimalPolicy.Name = "btnOptimalPolicy";
			this.btnOptimalPolicy.Size = new System.Drawing.Size(136, 30);
			this.btnOptimalPolicy.TabIndex = 36;
			this.btnOptimalPolicy.Text = "Optimal Policy";
			this.btnOptimalPolicy.Click += new System.EventHandler(this.btnOptimalPolicy_Click);
			// 
			// gbxCurrentComponent
			// 
			this.gbxCurrentComponent.Controls.Add(this.cbxComponentName);
			this.gbxCurrentComponent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.cbxComponentName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbxComponentName.Location = new System.Drawing.Point(8, 18);
			this.cbxComponentName.Name = "cbxComponentName";
			this.cbxComponentName.Size = new System.Drawing.Size(584, 24);
			this.cbxComponentName.TabIndex = 3;
			// 
			// lblRALVAVO
			// 
			this.lblRALVAVO.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblRALVAVO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRALVAVO.Font = new System.Drawing.Font("Times New Roman", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRALVAVO.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(75)), ((System.Byte)(150)));
			this.lblRALVAVO.Location = new System.Drawing.Point(7, 8);
			this.lblRALVAVO.Name = "lblRALVAVO";
			this.lblRALVAVO.Size = new System.Drawing.Size(144, 48);
			this.lblRALVAVO.TabIndex = 1;
			this.lblRALVAVO.Text = "RALVAVO";
			this.lblRALVAVO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbxSpareParts
			// 
			this.gbxSpareParts.Controls.Add(this.rbtnUseDefined);
			this.gbxSpareParts.Controls.Add(this.rbtnOptimal);
			this.gbxSpareParts.Controls.Add(this.btnSpareParts);
			this.gbxSpareParts.ForeColor = System.Drawing.Color.Blue;
			this.gbxSpareParts.Location = new System.Drawing.Point(576, 296);
			this.gbxSpareParts.Name = "gbxSpareParts";
			this.gbxSpareParts.Size = new System.Drawing.Size(192, 88);
			this.gbxSpareParts.TabIndex = 43;
			this.gbxSpareParts.TabStop = false;
			this.gbxSpareParts.Text = "Spare Parts Requirement";
			// 
			// rbtnUseDefined
			// 
			this.rbtnUseDefined.Location = new System.Drawing.Point(80, 20);
			this.rbtnUseDefined.Name = "rbtnUseDefined";
			this.rbtnUseDefined.TabIndex = 45;
			this.rbtnUseDefined.Text = "User-defined";
			this.rbtnUseDefined.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rbtnOptimal
			// 
			this.rbtnOptimal.Checked = true;
			this.rbtnOptimal.Location = new System.Drawing.Point(8, 20);
			this.rbtnOptimal.Name = "rbtnOptimal";
			this.rbtnOptimal.TabIndex = 44;
			this.rbtnOptimal.TabStop = true;
			this.rbtnOptimal.Text = "Optimal";
			// 
			// btnSpareParts
			// 
			this.btnSpareParts.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSpareParts.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSpareParts.Location = new System.Drawing.Point(12, 48);
			this.btnSpareParts.Name = "btnSpareParts";
			this.btnSpareParts.Size = new System.Drawing.Size(168, 30);
			this.btnSpareParts.TabIndex = 46;
			this.btnSpareParts.Text = "Spare Parts Requirement";
			this.btnSpareParts.Click += new System.EventHandler(this.btnSpareParts_Click);
			// 
			// gbxUserDefinedPolicy
			// 
			this.gbxUserDefinedPolicy.Controls.Add(this.lblUserDefinedPRAge);
			this.gbxUserDefinedPolicy.Controls.Add(this.tbxUserDefinedPRAge);
			this.gbxUserDefinedPolicy.Controls.Add(this.btnUserDefinedPolicy);
			this.gbxUserDefinedPolicy.ForeColor = System.Drawing.Color.Blue;
			this.gbxUserDefinedPolicy.Location = new System.Drawing.Point(576, 192);
			this.gbxUserDefinedPolicy.Name = "gbxUserDefinedPolicy";
			this.gbxUserDefinedPolicy.Size = new System.Drawing.Size(192, 96);
			this.gbxUserDefinedPolicy.TabIndex = 39;
			this.gbxUserDefinedPolicy.TabStop = false;
			this.gbxUserDefinedPolicy.Text = "User-defined Policy";
			// 
			// gbxWeibullParameter
			// 
			this.gbxWeibullParameter.Controls.Add(this.lblLocationValue);
			this.gbxWeibullParameter.Controls.Add(this.lblLocation);
			this.gbxWeibullParameter.Controls.Add(this.lblScale);
			this.gbxWeibullParameter.Controls.Add(this.lblShape);
			this.gbxWeibullParameter.Controls.Add(this.lblShapeValue);
			this.gbxWeibullParameter.Controls.Add(this.lblScaleValue);
			this.gbxWeibullParameter.Controls.Add(this.tbxScale);
			this.gbxWeibullParameter.Controls.Add(this.tbxShape);
			this.gbxWeibullParameter.ForeColor = System.Drawing.Color.Blue;
			this.gbxWeibullParameter.Location = new System.Drawing.Point(616, 64);
			this.gbxWeibullParameter.Name = "gbxWeibullParameter";
			this.gbxWeibullParameter.Size = new System.Drawing.Size(152, 120);
			this.gbxWeibullParameter.TabIndex = 21;
			this.gbxWeibullParameter.TabStop = false;
			this.gbxWeibullParameter.Text = "Weibull Parameters";
			// 
			// lblLocationValue
			// 
			this.lblLocationValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLocationValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocationValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblLocationValue.Location = new System.Drawing.Point(72, 88);
			this.lblLocationValue.Name = "lblLocationValue";
			this.lblLocationValue.Size = new System.Drawing.Size(72, 20);
			this.lblLocationValue.TabIndex = 27;
			this.lblLocationValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLocation
			// 
			this.lblLocation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocation.ForeColor = System.Drawing.Color.Blue;
			this.lblLocation.Location = new System.Drawing.Point(8, 88);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(56, 20);
			this.lblLocation.TabIndex = 26;
			this.lblLocation.Text = "Location";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblScale
			// 
			this.lblScale.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScale.ForeColor = System.Drawing.Color.Blue;
			this.lblScale.Location = new System.Drawing.Point(16, 56);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(48, 20);
			this.lblScale.TabIndex = 24;
			this.lblScale.Text = "Scale";
			this.lblScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShape
			// 
			this.lblShape.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblShape.ForeColor = System.Drawing.Color.Blue;
			this.lblShape.Location = new System.Drawing.Point(16, 24);
			this.lblShape.Name = "lblShape";
			this.lblShape.Size = new System.Drawing.Size(48, 20);
			this.lblShape.TabIndex = 22;
			this.lblShape.Text = "Shape";
			this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShapeValue
			// 
			this.lblShapeValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblShapeValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblShapeValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblShapeValue.Location = new System.Drawing.Point(72, 24);
			this.lblShapeValue.Name = "lblShapeValue";
			this.lblShapeValue.Size = new System.Drawing.Size(72, 22);
			this.lblShapeValue.TabIndex = 23;
			this.lblShapeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblScaleValue
			// 
			this.lblScaleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblScaleValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScaleValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblScaleValue.Location = new System.Drawing.Point(72, 56);
			this.lblScaleValue.Name = "lblScaleValue";
			this.lblScaleValue.Size = new System.Drawing.Size(72, 22);
			this.lblScaleValue.TabIndex = 25;
			this.lblScaleValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbxScale
			// 
			this.tbxScale.Enabled = false;
			this.tbxScale.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxScale.Location = new System.Drawing.Point(72, 56);
			this.tbxScale.Name = "tbxScale";
			this.tbxScale.Size = new System.Drawing.Size(72, 22);
			this.tbxScale.TabIndex = 107;
			this.tbxScale.Text = "0.0";
			this.tbxScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbxShape
			// 
			this.tbxShape.Enabled = false;
			this.tbxShape.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxShape.Location = new System.Drawing.Point(72, 24);
			this.tbxShape.Name = "tbxShape";
			this.tbxShape.Size = new System.Drawing.Size(72, 22);
			this.tbxShape.TabIndex = 106;
			this.tbxShape.Text = "0.0";
			this.tbxShape.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// gbxComponentInfo
			// 
			this.gbxComponentInfo.Controls.Add(this.lblPlanningHorizonValue);
			this.gbxComponentInfo.Controls.Add(this.lblNumCompntServiceValue);
			this.gbxComponentInfo.Controls.Add(this.lblPlanningHorizon);
			this.gbxComponentInfo.Controls.Add(this.lblNumCompntService);
			this.gbxComponentInfo.Controls.Add(this.lblFailureCost);
			this.gbxComponentInfo.Controls.Add(this.lblFailureCostValue);
			this.gbxComponentInfo.Controls.Add(this.lblCostUnitValue);
			this.gbxComponentInfo.Controls.Add(this.lblCostUnit);
			this.gbxComponentInfo.Controls.Add(this.lblPrevReplCost);
			this.gbxComponentInfo.Controls.Add(this.lblPrevReplCostValue);
			this.gbxComponentInfo.Controls.Add(this.lblIsEventDataGrouped);
			this.gbxComponentInfo.Controls.Add(this.lblIsEventDataGroupedValue);
			this.gbxComponentInfo.Controls.Add(this.lblAgeUnitValue);
			this.gbxComponentInfo.Controls.Add(this.lblAgeUnit);
			this.gbxComponentInfo.Controls.Add(this.lblDescription);
			this.gbxComponentInfo.Controls.Add(this.tbxDescriptionValue);
			this.gbxComponentInfo.ForeColor = System.Drawing.Color.Blue;
			this.gbxComponentInfo.Location = new System.Drawing.Point(8, 64);
			this.gbxComponentInfo.Name = "gbxComponentInfo";
			this.gbxComponentInfo.Size = new System.Drawing.Size(600, 120);
			this.gbxComponentInfo.TabIndex = 4;
			this.gbxComponentInfo.TabStop = false;
			this.gbxComponentInfo.Text = "Component Information";
			// 
			// lblPlanningHorizonValue
			// 
			this.lblPlanningHorizonValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPlanningHorizonValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlanningHorizonValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPlanningHorizonValue.Location = new System.Drawing.Point(272, 88);
			this.lblPlanningHorizonValue.Name = "lblPlanningHorizonValue";
			this.lblPlanningHorizonValue.Size = new System.Drawing.Size(88, 22);
			this.lblPlanningHorizonValue.TabIndex = 16;
			this.lblPlanningHorizonValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNumCompntServiceValue
			// 
			this.lblNumCompntServiceValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNumCompntServiceValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNumCompntServiceValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblNumCompntServiceValue.Location = new System.Drawing.Point(524, 24);
			this.lblNumCompntServiceValue.Name = "lblNumCompntServiceValue";
			this.lblNumCompntServiceValue.Size = new System.Drawing.Size(68, 22);
			this.lblNumCompntServiceValue.TabIndex = 18;
			this.lblNumCompntServiceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPlanningHorizon
			// 
			this.lblPlanningHorizon.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlanningHorizon.ForeColor = System.Drawing.Color.Blue;
			this.lblPlanningHorizon.Location = new System.Drawing.Point(200, 84);
			this.lblPlanningHorizon.Name = "lblPlanningHorizon";
			this.lblPlanningHorizon.Size = new System.Drawing.Size(64, 28);
			this.lblPlanningHorizon.TabIndex = 15;
			this.lblPlanningHorizon.Text = "Planning Horizon";
			this.lblPlanningHorizon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNumCompntService
			// 
			this.lblNumCompntService.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNumCompntService.ForeColor = System.Drawing.Color.Blue;
			this.lblNumCompntService.Location = new System.Drawing.Point(372, 20);
			this.lblNumCompntService.Name = "lblNumCompntService";
			this.lblNumCompntService.Size = new System.Drawing.Size(144, 32);
			this.lblNumCompntService.TabIndex = 17;
			this.lblNumCompntService.Text = "Number of Components in Service";
			this.lblNumCompntService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFailureCost
			// 
			this.lblFailureCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFailureCost.ForeColor = System.Drawing.Color.Blue;
			this.lblFailureCost.Location = new System.Drawing.Point(44, 56);
			this.lblFailureCost.Name = "lblFailureCost";
			this.lblFailureCost.Size = new System.Drawing.Size(80, 20);
			this.lblFailureCost.TabIndex = 7;
			this.lblFailureCost.Text = "Failure Cost";
			this.lblFailureCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFailureCostValue
			// 
			this.lblFailureCostValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFailureCostValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFailureCostValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFailureCostValue.Location = new System.Drawing.Point(132, 56);
			this.lblFailureCostValue.Name = "lblFailureCostValue";
			this.lblFailureCostValue.Size = new System.Drawing.Size(68, 22);
			this.lblFailureCostValue.TabIndex = 8;
			this.lblFailureCostValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCostUnitValue
			// 
			this.lblCostUnitValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCostUnitValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCostUnitValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCostUnitValue.Location = new System.Drawing.Point(272, 56);
			this.lblCostUnitValue.Name = "lblCostUnitValue";
			this.lblCostUnitValue.Size = new System.Drawing.Size(88, 22);
			this.lblCostUnitValue.TabIndex = 14;
			this.lblCostUnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCostUnit
			// 
			this.lblCostUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCostUnit.ForeColor = System.Drawing.Color.Blue;
			this.lblCostUnit.Location = new System.Drawing.Point(208, 56);
			this.lblCostUnit.Name = "lblCostUnit";
			this.lblCostUnit.Size = new System.Drawing.Size(60, 20);
			this.lblCostUnit.TabIndex = 13;
			this.lblCostUnit.Text = "Cost Unit";
			this.lblCostUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrevReplCost
			// 
			this.lblPrevReplCost.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrevReplCost.ForeColor = System.Drawing.Color.Blue;
			this.lblPrevReplCost.Location = new System.Drawing.Point(8, 24);
			this.lblPrevReplCost.Name = "lblPrevReplCost";
			this.lblPrevReplCost.Size = new System.Drawing.Size(116, 20);
			this.lblPrevReplCost.TabIndex = 5;
			this.lblPrevReplCost.Text = "Replacement Cost";
			this.lblPrevReplCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrevReplCostValue
			// 
			this.lblPrevReplCostValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrevReplCostValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrevReplCostValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPrevReplCostValue.Location = new System.Drawing.Point(132, 24);
			this.lblPrevReplCostValue.Name = "lblPrevReplCostValue";
			this.lblPrevReplCostValue.Size = new System.Drawing.Size(68, 22);
			this.lblPrevReplCostValue.TabIndex = 6;
			this.lblPrevReplCostValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIsEventDataGrouped
			// 
			this.lblIsEventDataGrouped.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblIsEventDataGrouped.ForeColor = System.Drawing.Color.Blue;
			this.lblIsEventDataGrouped.Location = new System.Drawing.Point(16, 88);
			this.lblIsEventDataGrouped.Name = "lblIsEventDataGrouped";
			this.lblIsEventDataGrouped.Size = new System.Drawing.Size(144, 20);
			this.lblIsEventDataGrouped.TabIndex = 9;
			this.lblIsEventDataGrouped.Text = "Event data is grouped.";
			this.lblIsEventDataGrouped.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIsEventDataGroupedValue
			// 
			this.lblIsEventDataGroupedValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblIsEventDataGroupedValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblIsEventDataGroupedValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblIsEventDataGroupedValue.Location = new System.Drawing.Point(160, 88);
			this.lblIsEventDataGroupedValue.Name = "lblIsEventDataGroupedValue";
			this.lblIsEventDataGroupedValue.Size = new System.Drawing.Size(40, 22);
			this.lblIsEventDataGroupedValue.TabIndex = 10;
			this.lblIsEventDataGroupedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAgeUnitValue
			// 
			this.lblAgeUnitValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAgeUnitValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAgeUnitValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAgeUnitValue.Location = new System.Drawing.Point(272, 24);
			this.lblAgeUnitValue.Name = "lblAgeUnitValue";
			this.lblAgeUnitValue.Size = new System.Drawing.Size(88, 22);
			this.lblAgeUnitValue.TabIndex = 12;
			this.lblAgeUnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAgeUnit
			// 
			this.lblAgeUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAgeUnit.ForeColor = System.Drawing.Color.Blue;
			this.lblAgeUnit.Location = new System.Drawing.Point(208, 26);
			this.lblAgeUnit.Name = "lblAgeUnit";
			this.lblAgeUnit.Size = new System.Drawing.Size(56, 20);
			this.lblAgeUnit.TabIndex = 11;
			this.lblAgeUnit.Text = "Age Unit";
			this.lblAgeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDescription
			// 
			this.lblDescription.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDescription.ForeColor = System.Drawing.Color.Blue;
			this.lblDescription.Location = new System.Drawing.Point(368, 52);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(152, 20);
			this.lblDescription.TabIndex = 19;
			this.lblDescription.Text = "Component Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbxDescriptionValue
			// 
			this.tbxDescriptionValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxDescriptionValue.Location = new System.Drawing.Point(368, 72);
			this.tbxDescriptionValue.Multiline = true;
			this.tbxDescriptionValue.Name = "tbxDescriptionValue";
			this.tbxDescriptionValue.ReadOnly = true;
			this.tbxDescriptionValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxDescriptionValue.Size = new System.Drawing.Size(224, 40);
			this.tbxDescriptionValue.TabIndex = 20;
			this.tbxDescriptionValue.Text = "";
			// 
			// ralvavoDSdisp
			// 
			this.ralvavoDSdisp.DataSetName = "RalvavoDataSet";
			this.ralvavoDSdisp.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// AgeReplacement
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.pnlRalvavoFrame);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AgeReplacement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RALVAVO - Age Preventive Replacement";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AgeReplacement_Closing);
			this.Load += new System.EventHandler(this.AgeReplacement_Load);
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDS)).EndInit();
			this.pnlRalvavoFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).EndInit();
			this.gbxOptimalAgeReplacement.ResumeLayout(false);
			this.gbxCurrentComponent.ResumeLayout(false);
			this.gbxSpareParts.ResumeLayout(false);
			this.gbxUserDefinedPolicy.ResumeLayout(false);
			this.gbxWeibullParameter.ResumeLayout(false);
			this.gbxComponentInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ralvavoDSdisp)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// Define the methods
		public void SetCurrentCompnt(int index)
		{
			// Moves the shared Components currency manager, which the combo box, grid and labels
			// all follow; dvmRalvavoDS must already exist, as it does after the constructor.
			this.BindingContext[dvmRalvavoDS, "Components"].Position = index;
		}
		public int GetCurrentCompnt()
		{
			return this.BindingContext[dvmRalvavoDS, "Components"].Position;
		}
		/// <summary>
		/// Builds the display copy and all bindings, and hooks PositionChanged on the Components
		/// currency manager of the new view manager. btnDataInput_Click repeats these steps, so any
		/// change here must be mirrored there.
		/// </summary>
		private void setup(string ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			// Global variable assignment
			ConnStr	= ConnStrMain;
			ralvavoDS = ralvavoDSmain;

			// Create a copy version on the dataset
			ralvavoDSdisp = (RalvavoDataSet) ralvavoDS.Copy();

			// Call AgePool
			AgePool();

			// Create a DataView using the DataSet.
			dvmRalvavoDS = new DataViewManager(ralvavoDSdisp);
			// EventData views sort by component, age and event type so the grid lists events in
			// age order; other tables fall back to their default (primary-key) sort.
			foreach(DataViewSetting dvs in dvmRalvavoDS.DataViewSettings)
			{
				if(dvs.Table.TableName == "EventData")
				{
					dvs.Sort = "ComponentName, Age, EventType ASC";
				}
				else
				{
					dvs.ApplyDefaultSort = true;
				}
			}

			// Bind components
			cbxComponentName.DataSource	= dvmRalvavoDS;
			cbxComponentName.DisplayMember = "Components.ComponentName";

			// Bind activities
			dgEventData.DataSource	= dvmRalvavoDS;
			// Navigating the ComponentsEventData relation makes the grid show only the events of
			// the component selected in the combo box.
			dgEventData.DataMember	= "Components.ComponentsEventData";

			// Bind values
			lblPrevReplCostValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.PrevReplCost");
			// Every binding uses the same data source and the "Components." prefix, so all of them
			// share one currency manager with the combo box and change together.
			lblFailureCostValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.FailReplCost");
			lblAgeUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.AgeUnit");
			lblCostUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.CostUnit");
			lblPlanningHorizonValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.PlanningHorizon");
			lblNumCompntServiceValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.NumCompntService");
			tbxDescriptionValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.Description");

			// Bind weibull parameters
			tbxShape.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullShape");
			tbxScale.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullScale");
			lblLocationValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullLocation");

			// Bind optimal age replacement parameters
			tbxOptimalPRAge.DataBindings.Add("Text", dvmRalvavoDS, "Components.OptimalAgeRepl");
			// The optimal-policy text boxes are bound, so values written to them by
			// btnOptimalPolicy_Click reach the row once EndCurrentEdit is called.
			tbxAverageTotalCost.DataBindings.Add("Text", dvmRalvavoDS, "Components.CostOptimalAgeRepl");
			tbxAveragePRCost.DataBindings.Add("Text", dvmRalvavoDS, "Components.PRCostOptimalAgeRepl");

			// Bind event data grouped
			lblIsEventDataGroupedValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.IsEventDataGrouped");

			// Add event handling
			this.BindingContext[dvmRalvavoDS, "Components"].PositionChanged += new EventHandler(this.AgeReplacement_PositionChanged);
		}
		/// <summary>
		/// Owner is hidden here and shown again in AgeReplacement_Closing, so this form must be
		/// shown with an Owner set.
		/// </summary>
		private void AgeReplacement_Load(object sender, System.EventArgs e) 
		{
			// Set up top row point
			if(this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count == 0)
			{
				// With no event rows there is no cell (0,0), so the grid's top-left corner is
				// used; the hit test there finds no row and the row-number painting is skipped.
				pointInCell00	= new Point(dgEventData.ClientRectangle.Left, dgEventData.ClientRectangle.Top);
			}
			else
			{
				pointInCell00	= new Point(dgEventData.GetCellBounds(0,0).X+4, dgEventData.GetCellBounds(0,0).Y+4);
			}

			// Change on visibility of owner form
			Owner.Visible = false;

			// Round up the parameter estimates
			lblShapeValue.Text	= tbxShape.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxShape.Text),2).ToString();
			// Labels show two-decimal copies of the bound full-precision text, e.g. 1.23456 shows
			// as 1.23; an empty bound value leaves the label empty, which the handlers read as
			// missing data.
			lblScaleValue.Text	= tbxScale.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxScale.Text),2).ToString();
			
			// Round up the optimal parameter values
			lblOptimalPRAgeValue.Text	= tbxOptimalPRAge.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxOptimalPRAge.Text),2).ToString();
			lblAverageTotalCostValue.Text	= tbxAverageTotalCost.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxAverageTotalCost.Text),2).ToString();
			lblAveragePRCostValue.Text	= tbxAveragePRCost.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxAveragePRCost.Text),2).ToString();

			// Enable Save Optimal Policy button
			if(lblOptimalPRAgeValue.Text.Length != 0)
			{
				// A stored optimal age from an earlier save lets the policy be saved again without
				// recomputing it.
				btnSaveOptimalPolicy.Enabled	= true;
			}
		}
		/// <summary>
		/// Runs on every change of component; it refreshes the rounded labels from the newly bound
		/// values, hides any open cost plot of the previous component, and recomputes the grid's
		/// reference point because the new component may have no event rows.
		/// </summary>
		private void AgeReplacement_PositionChanged(object sender, System.EventArgs e)
		{
			// Round up the parameter estimates
			lblShapeValue.Text	= tbxShape.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxShape.Text),2).ToString();
			lblScaleValue.Text	= tbxScale.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxScale.Text),2).ToString();

			// Round up the optimal parameter values
			lblOptimalPRAgeValue.Text	= tbxOptimalPRAge.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxOptimalPRAge.Text),2).ToString();
			lblAverageTotalCostValue.Text	= tbxAverageTotalCost.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxAverageTotalCost.Text),2).ToString();
			lblAveragePRCostValue.Text	= tbxAveragePRCost.Text.Length==0? "":Math.Round(Convert.ToDouble(tbxAveragePRCost.Text),2).ToString();

			// Close the cost plotting form
			gfTotalCost.Visible = false;

			// Determine the visibility of Save Optimal Policy button
			if(lblOptimalPRAgeValue.Text.Length == 0)
			{
				btnSaveOptimalPolicy.Enabled	= false;
			}
			else
			{
				btnSaveOptimalPolicy.Enabled	= true;
			}

			// Set up the point in cell00
			if(this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"].Count == 0)
			{
				pointInCell00	= new Point(dgEventData.ClientRectangle.Left, dgEventData.ClientRectangle.Top);
			}
			else
			{
				pointInCell00	= new Point(dgEventData.GetCellBounds(0,0).X+4, dgEventData.GetCellBounds(0,0).Y+4);
			}
		}
		private void AgeReplacement_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Change back on visibility of owner form
			Owner.Visible	= true;
		}
		/// <summary>
		/// Computes the optimal age in units of the Weibull scale k, where ages are divided by k
		/// and costs are expressed relative to the failure cost, then converts the results back to
		/// real ages and cost units. The presence checks read the rounded labels, but the math uses
		/// the full-precision text boxes.
		/// </summary>
		private void btnOptimalPolicy_Click(object sender, System.EventArgs e) 
		{
			// Declare
			double prevReplCost, failReplCost, mu;
			double k, alpha, scaledLocation, OLC, expLC, AC;
			double applyAge;
			object[] disp				= new object[8];

			// Check cost data and Weibull parameter estimates existence
			if(lblPrevReplCostValue.Text.Length==0 || lblFailureCostValue.Text.Length==0)
			{
				MessageBox.Show(this, "You have to go to DataInput to enter the values for the preventive " +
					"replacement cost and the failure replacement cost first!", "Missing Cost Data",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;				
			}
			if(lblShapeValue.Text.Length==0 || lblScaleValue.Text.Length==0 || lblLocationValue.Text.Length==0)
			{
				MessageBox.Show(this, "You have to go to Weibull Analysis to estimate the Weibull " + 
					"parameters first!", "Missing Weibull Parameter Estimates",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			prevReplCost	= Convert.ToDouble(lblPrevReplCostValue.Text);
			failReplCost	= Convert.ToDouble(lblFailureCostValue.Text);
			// When this flag is set, both costs must exactly equal the fixed values; any other
			// pair stops the calculation with an information message. The same gate appears in the
			// user-defined and plot handlers.
			if(RalvavoVersion.ralvavoAcademic)
			{
				if(prevReplCost != RalvavoVersion.fixedPrevReplCost || failReplCost != RalvavoVersion.fixedFailReplCost)
				{
					MessageBox.Show(this, "The preventive replacement cost and the failure replacement " + 
						"cost are fixed to " + RalvavoVersion.fixedPrevReplCost.ToString() + " and " + 
						RalvavoVersion.fixedFailReplCost.ToString() + " respectively to find the optimal " + 
						"policy in RALVAVO educational version! The optimal policy for this component will " + 
						"not be given since the replacement costs for this component are different from the " +
						"values specified above. Please either change the costs or, create a new item " + 
						"with the above specified replacement costs and with the same event data as the " +
						"current component in Data Input. And then find the optimal policy for the revised " +
						"component or the new component. If you want to find the optimal policy using other " +
						"values of replacement costs, please buy the full version of RALVAVO.", 
						"Full Version of RALVAVO May Be Required", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			// Cost ratio used throughout the scaled formulas, e.g. preventive cost 20 and failure
			// cost 100 give mu = 0.2; the location is also divided by k to match the scaled ages.
			mu				= prevReplCost/failReplCost;
			alpha			= Convert.ToDouble(tbxShape.Text);
			k				= Convert.ToDouble(tbxScale.Text);
			scaledLocation	= Convert.ToDouble(lblLocationValue.Text)/k;

			// Find the optimal age replacement period
			if(alpha <= 1)
			{
				// With shape at most 1 no search is made: the preventive age is infinite,
				// preventive cost is 0, and the total cost is failReplCost / (location + k *
				// gamma(1 + 1/alpha)) once k is multiplied through.
				applyAge	= Double.PositiveInfinity;
				OLC			= failReplCost/k/(scaledLocation + bFunc.gamma(1 + 1/alpha));
				AC			= 0;
			}
			else
			{
				// Upper end of the bracket, in scaled units; the bisection searches from
				// scaledLocation up to x1 for the root of diffATCandWHR, with a tolerance of
				// 0.000001.
				double x1	= Math.Pow(1/(1-mu)/(alpha*scaledLocation+bFunc.gamma(1/alpha)), 1/(alpha-1)) + scaledLocation;
				applyAge	= biSectionFzero(scaledLocation, x1, 0.000001, alpha, scaledLocation, mu);
				// Both costs must be evaluated at the scaled age before it is converted; the
				// factor failReplCost/k turns the relative scaled rate back into cost per real age
				// unit.
				OLC			= failReplCost/k * averageTotalCost(applyAge, alpha, scaledLocation, mu);
				AC			= failReplCost/k * averageTotalPRCost(applyAge, alpha, scaledLocation, mu);
				// Converts the result to a real age, e.g. a scaled 0.8 with k = 1000 gives 800.
				applyAge	= applyAge * k;
			}
			btnSaveOptimalPolicy.Enabled = true;
			// For shape at most 1 this writes the string form of infinity into the bound row.
			tbxOptimalPRAge.Text		 = applyAge.ToString();
			tbxAverageTotalCost.Text	 = OLC.ToString();
			tbxAveragePRCost.Text		 = AC.ToString();
			lblOptimalPRAgeValue.Text	 = Math.Round(applyAge,2).ToString();
			lblAverageTotalCostValue.Text= Math.Round(OLC,2).ToString();
			lblAveragePRCostValue.Text	 = Math.Round(AC,2).ToString();

			// Bring back the DataSet info to BindingContext
			this.BindingContext[dvmRalvavoDS, "Components"].EndCurrentEdit();

			// Create a output report for the optimal age replacement policy
			expLC			= Math.Pow(applyAge/k-scaledLocation, alpha);
			disp[0]			= cbxComponentName.Text;
			disp[1]			= lblAgeUnitValue.Text;
			disp[2]			= lblCostUnitValue.Text;
			disp[3]			= Math.Round(applyAge,2);
			disp[4]			= Math.Round(AC,2);
			disp[5]			= Math.Round(OLC,2);
			// Failure-only replacement cost, the same expression used for OLC when shape is at
			// most 1, shown in the report for comparison.
			disp[6]			= Math.Round(failReplCost/k/(scaledLocation + bFunc.gamma(1 + 1/alpha)),2);
			disp[7]			= Math.Round(Math.Exp(-expLC)*100, 2);

			// Display the results
			OptimalAgeReplacement oar = new OptimalAgeReplacement(disp, true);
			oar.Show();
		}
		/// <summary>
		/// Evaluates the same cost formulas as the optimal policy at a typed age instead of a
		/// searched one, without writing anything to the bound row.
		/// </summary>
		private void btnUserDefinedPolicy_Click(object sender, System.EventArgs e) 
		{
			// Declare
			double prevReplCost, failReplCost, mu;
			double k, alpha, scaledLocation, OLC, expLC, AC;
			double applyAge;
			object[] disp				= new object[8];

			// Check cost data and Weibull parameter estimates existence
			if(lblPrevReplCostValue.Text.Length==0 || lblFailureCostValue.Text.Length==0)
			{
				MessageBox.Show(this, "You have to go to DataInput to enter the values for the preventive " +
					"replacement cost and the failure replacement cost first!", "Missing Cost Data",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;				
			}
			if(lblShapeValue.Text.Length==0 || lblScaleValue.Text.Length==0 || lblLocationValue.Text.Length==0)
			{
				MessageBox.Show(this, "You have to go to Weibull Analysis to estimate the Weibull " + 
					"parameters first!", "Missing Weibull Parameter Estimates",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if(tbxUserDefinedPRAge.Text.Length == 0)
			{
				MessageBox.Show(this, "Please enter the user-defined preventive replacement age in the " +
					"above textbox.", "Missing User-defined Preventive Replacement Age", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			prevReplCost	= Convert.ToDouble(lblPrevReplCostValue.Text);
			failReplCost	= Convert.ToDouble(lblFailureCostValue.Text);
			if(RalvavoVersion.ralvavoAcademic)
			{
				if(prevReplCost!=RalvavoVersion.fixedPrevReplCost || failReplCost!=RalvavoVersion.fixedFailReplCost)
				{
					MessageBox.Show(this, "The preventive replacement cost and the failure replacement " + 
						"cost are fixed to " + RalvavoVersion.fixedPrevReplCost.ToString() + " and " + 
						RalvavoVersion.fixedFailReplCost.ToString() + " respectively to calculate the cost " + 
						"of a replacement policy in RALVAVO educational version! The report for the " + 
						"user-defined policy for this component will not be given since the replacement " + 
						"costs for this component are different from the values specified above. Please " + 
						"either change the costs or, create a new item with the above specified replacement " + 
						"costs and with the same event data as the current component in Data Input. And then " + 
						"obtain a report for the user-defined policy for the revised component or the new " +
						"component. If you want to obtain a report for the user-defined policy using other " +
						"values of replacement costs, please buy the full version of RALVAVO.", 
						"Full Version of RALVAVO May Be Required", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			mu				= prevReplCost/failReplCost;
			alpha			= Convert.ToDouble(tbxShape.Text);
			k				= Convert.ToDouble(tbxScale.Text);
			scaledLocation	= Convert.ToDouble(lblLocationValue.Text)/k;
			// The typed age is parsed only after the cost gate has passed; text that cannot be
			// parsed stops the calculation here.
			if(!Double.TryParse(tbxUserDefinedPRAge.Text, out applyAge))
			{
				MessageBox.Show(this, "Please enter a number for the user-defined preventive replacement " +
					"age in the above textbox.", "Invalid User-defined Preventive Replacement Age", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The cost functions take scaled ages, so the typed real age is divided by k before
			// the call.
			OLC				= failReplCost/k * averageTotalCost(applyAge/k, alpha, scaledLocation, mu);
			AC				= failReplCost/k * averageTotalPRCost(applyAge/k, alpha, scaledLocation, mu);

			// Create a output report for the user-defined age replacement policy
			expLC			= Math.Pow(applyAge/k-scaledLocation, alpha);
			disp[0]			= cbxComponentName.Text;
			disp[1]			= lblAgeUnitValue.Text;
			disp[2]			= lblCostUnitValue.Text;
			// Unlike the optimal report, the typed age is shown unrounded.
			disp[3]			= applyAge;
			disp[4]			= Math.Round(AC,2);
			disp[5]			= Math.Round(OLC,2);
			disp[6]			= Math.Round(failReplCost/k/(scaledLocation + bFunc.gamma(1 + 1/alpha)),2);
			disp[7]			= Math.Round(Math.Exp(-expLC)*100, 2);

			// Display the results
			OptimalAgeReplacement oar = new OptimalAgeReplacement(disp, false);
			oar.Show();
		}
		/// <summary>
		/// Expected failures, preventive replacements and failure-only replacements over the
		/// planning horizon for all components in service, at either the optimal or the typed age.
		/// The radio button decides which age is used, and preRepAge stays false after any warning,
		/// so nothing is computed.
		/// </summary>
		private void btnSpareParts_Click(object sender, System.EventArgs e) 
		{
			// Declare
			double tau				= 0;
			double k, alpha, mu;
			double xi, gammaVar;
			bool preRepAge			= false;
			object[] disp			= new object[8];

			// Check data existence
			if(lblPlanningHorizonValue.Text.Length==0 || lblNumCompntServiceValue.Text.Length==0)
			{
				MessageBox.Show(this, "You have to go to DataInput to enter the values for the planning " +
					"horizon and the number of components in service first!", "Missing Spare Parts Parameters",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;	
			}
			if(rbtnOptimal.Checked)
			{
				if(lblOptimalPRAgeValue.Text.Length==0)
				{
					MessageBox.Show(this, "You have to calculate the optimal preventive replacement age " + 
						"first by clicking the Optimal Policy  button in the Optimal Age Replacement group box!",
						"Missing Optimal Prevevtive Replacement Age",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					preRepAge	= true;
					// Uses the two-decimal label rather than the full-precision bound value, so
					// results follow the rounded age.
					tau			= Convert.ToDouble(lblOptimalPRAgeValue.Text);
				}
			}
			else
			{
				if(tbxUserDefinedPRAge.Text.Length==0)
				{
					MessageBox.Show(this, "You have to enter the user-defined preventive replacement age " + 
						"in the text box in the User-defined Policy group box!", 
						"Missing User-defined Preventive Replacement Age",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					preRepAge	= Double.TryParse(tbxUserDefinedPRAge.Text, out tau);
					if(!preRepAge)
						MessageBox.Show(this, "You have to enter a number for the user-defined preventive " + 
							"replacement age in the text box in the User-defined Policy group box!", 
							"Invalid User-defined Preventive Replacement Age",
							MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			if(preRepAge)
			{
				// Declare
				alpha			= Convert.ToDouble(tbxShape.Text);
				k				= Convert.ToDouble(tbxScale.Text);
				gammaVar		= Convert.ToDouble(lblLocationValue.Text);

				// Calculate the spare parts requirement
				xi				= Math.Pow((tau-gammaVar)/k, alpha);
				// Horizon divided by (location + k/alpha * gammaIncomplete(1/alpha, xi) *
				// gamma(1/alpha)), multiplied by the number of components in service.
				mu				= Convert.ToDouble(lblPlanningHorizonValue.Text)/(gammaVar+k/alpha*
					bFunc.gammaIncomplete(1/alpha,xi)*bFunc.gamma(1/alpha)) * 
					Convert.ToDouble(lblNumCompntServiceValue.Text);

				// Output report
				disp[0]		= cbxComponentName.Text;				// Component Name
				disp[1]		= lblAgeUnitValue.Text;					// Age Unit
				disp[2]		= lblPlanningHorizonValue.Text;			// Planning horizon
				disp[3]		= lblNumCompntServiceValue.Text;		// Number of components in service
				disp[4]		= rbtnOptimal.Checked?					// Preventive replacement age
					lblOptimalPRAgeValue.Text:tbxUserDefinedPRAge.Text;
				disp[5]		= Math.Round(mu, 2);					// Expected number of component failure
				// Expected preventive replacements are mu scaled by exp(-xi), the same exponential
				// term used for the report percentage in the policy handlers.
				disp[6]		= Math.Round(mu*Math.Exp(-xi), 2);		// Expected number of prev replacement
				// Failure-only count: horizon / (location + k * gamma(1 + 1/alpha)) * components,
				// using the same denominator as the failure-only cost.
				disp[7]		= Math.Round(Convert.ToDouble(lblPlanningHorizonValue.Text)/(gammaVar+k * 
					bFunc.gamma(1+1/alpha)) * Convert.ToDouble(lblNumCompntServiceValue.Text), 2);	
																	// Expected number of age replacement

				// Display the report
				SparePartsRequirement spr = new SparePartsRequirement(disp, rbtnOptimal.Checked, true);
				spr.Show();
			}
		}
		/// <summary>
		/// An open plot is only brought to the front; a new one is built only when the current
		/// graph form is hidden, for example after a position change.
		/// </summary>
		private void btnPlotCostFunction_Click(object sender, System.EventArgs e) 
		{
			// Check existence
			if(!gfTotalCost.Visible)
			{
				// Declare
				double prevReplCost, failReplCost, mu;
				double k, alpha, scaledLocation;
				double startTau			= 0;
				double endTau			= 0;
				double accuracy			= 0.01;

				// Check cost data and Weibull parameter estimates existence
				if(lblPrevReplCostValue.Text.Length==0 || lblFailureCostValue.Text.Length==0)
				{
					MessageBox.Show(this, "You have to go to DataInput to enter the values for the preventive " +
						"replacement cost and the failure replacement cost first!", "Missing Cost Data",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;				
				}
				if(lblShapeValue.Text.Length==0 || lblScaleValue.Text.Length==0 || lblLocationValue.Text.Length==0)
				{
					MessageBox.Show(this, "You have to go to Weibull Analysis to estimate the Weibull " + 
						"parameters first!", "Missing Weibull Parameter Estimates",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				prevReplCost	= Convert.ToDouble(lblPrevReplCostValue.Text);
				failReplCost	= Convert.ToDouble(lblFailureCostValue.Text);
				if(RalvavoVersion.ralvavoAcademic)
				{
					if(prevReplCost != RalvavoVersion.fixedPrevReplCost || failReplCost != RalvavoVersion.fixedFailReplCost)
					{
						MessageBox.Show(this, "The preventive replacement cost and the failure replacement " + 
							"cost are fixed to " + RalvavoVersion.fixedPrevReplCost.ToString() + " and " + 
							RalvavoVersion.fixedFailReplCost.ToString() + " respectively to calculate the cost " + 
							"of a replacement policy in RALVAVO educational version! The cost function for " + 
							"this component will not be plotted since the replacement costs for this component " + 
							"are different from the values specified above. Please either change the costs or, " + 
							"create a new item with the above specified replacement costs and with the same event " + 
							"data as the current component in Data Input. And then obtain the plot of the cost " + 
							"function for the revised component or the new component. If you want to obtain the plot " +
							"of the cost function using other values of replacement costs, please buy the full version " + 
							"of RALVAVO.", 
							"Full Version of RALVAVO May Be Required", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				mu				= prevReplCost/failReplCost;
				alpha			= Convert.ToDouble(tbxShape.Text);
				k				= Convert.ToDouble(tbxScale.Text);
				scaledLocation	= Convert.ToDouble(lblLocationValue.Text)/k;

				// Determine start tau and end tau
				if(alpha>=1.1 && alpha<=1.3)
				{
					startTau	= 0.1;
					endTau		= 5;
				}
				else if(alpha>1.3)
				{
					startTau	= 0.03;
					endTau		= 3;
				}
				else
				{
					startTau	= 0.1;
					endTau		= 15;
				}
				startTau		+= scaledLocation;
				endTau			+= scaledLocation;

				// Output value
				int numOfEle	= Convert.ToInt32((endTau-startTau)/accuracy)+1;
				double[] xAry	= new double[numOfEle];
				double[] yAry	= new double[numOfEle];
				for(int i=0; i<numOfEle; i++)
				{
					// y is computed at the scaled age before x is multiplied by k, so the axis
					// shows real ages while the cost formula receives scaled ones.
					xAry[i]		= startTau + i*accuracy;
					yAry[i]		= (failReplCost/k) * (averageTotalCost(xAry[i],alpha,scaledLocation,mu));
					xAry[i]		= xAry[i] * k;
				}
				string title, xName, yName;
				title			= "Total Cost Per Unit Age";
				xName			= "Age At Replacement (" + lblAgeUnitValue.Text.ToLower() + ")";
				yName			= "Total Cost ("  + lblCostUnitValue.Text + " per " + 
					lblAgeUnitValue.Text.ToLower() + ")";
				// Replacing the field makes the Visible test at the top refer to this new window
				// from now on.
				gfTotalCost		= new GraphForm(title, xName, yName, xAry, yAry, false);
				gfTotalCost.Text= cbxComponentName.Text;
				gfTotalCost.Show();
			}
			else
			{
				gfTotalCost.Activate();
			}
		}
		/// <summary>
		/// Writes the edited Components rows of ralvavoDSdisp to the database and refreshes the
		/// shared dataset; merged EventData rows are never written.
		/// </summary>
		private void btnSaveOptimalPolicy_Click(object sender, System.EventArgs e) 
		{
			// Declare
			OleDbDataAdapter adapter	= new OleDbDataAdapter();
			// The adapter opens and closes the connection itself, so it is not opened here; the
			// command builder attached below generates update commands from the SELECT.
			OleDbConnection conn		= new OleDbConnection(ConnStr);
			
			// OleDbCommand
			adapter.SelectCommand		= new OleDbCommand("SELECT * FROM Components", conn);
			
			// Just use CommandBuilder
			new OleDbCommandBuilder(adapter);

			// Save data and update the dataset
			try
			{
				// Only rows whose state is changed are sent; AcceptChanges then marks them
				// unchanged so a second click does not resend them.
				adapter.Update(ralvavoDSdisp, "Components");
				ralvavoDSdisp.AcceptChanges();
			}
			catch(Exception evt)
			{
				MessageBox.Show(this, evt.Message, "Database Update Error", MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
			}
			// The refill runs even when the update failed, and it loads into ralvavoDS, not the
			// display copy, so the form keeps showing ralvavoDSdisp.
			try 
			{
				// Refill the Components table of the DataSet
				adapter.Fill(ralvavoDS, "Components");
			} 
			catch (Exception evt) 
			{
				MessageBox.Show(this, evt.Message, "Database Error", MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
			}
		}
		/// <summary>
		/// Opens Data Input modally on the shared dataset, then rebuilds the display copy, view
		/// manager and bindings so edits made there appear here.
		/// </summary>
		private void btnDataInput_Click(object sender, System.EventArgs e)
		{
			// Record the position
			DataInput di		= new DataInput(ConnStr, ralvavoDS);
			// The dialog starts at this form's component, and its final position is copied back at
			// the end.
			di.SetCurrentCompnt(this.BindingContext[dvmRalvavoDS, "Components"].Position);
			di.ShowDialog(this);

			// Create a copy version on the dataset
			ralvavoDSdisp = (RalvavoDataSet) ralvavoDS.Copy();

			// Call AgePool
			AgePool();

			// Create a DataView using the DataSet.
			dvmRalvavoDS					= new DataViewManager(ralvavoDSdisp);
			// Repeats setup's view and binding steps against the new copy; the old view manager is
			// no longer used.
			foreach(DataViewSetting dvs in dvmRalvavoDS.DataViewSettings)
			{
				if(dvs.Table.TableName == "EventData")
				{
					dvs.Sort = "ComponentName, Age, EventType ASC";
				}
				else
				{
					dvs.ApplyDefaultSort = true;
				}
			}

			// Bind components
			cbxComponentName.DataSource	= dvmRalvavoDS;
			cbxComponentName.DisplayMember = "Components.ComponentName";

			// Bind activities
			dgEventData.DataSource	= dvmRalvavoDS;
			dgEventData.DataMember	= "Components.ComponentsEventData";

			// Bind values
			lblPrevReplCostValue.DataBindings.Clear();
			// Each binding is cleared before it is re-added, because WinForms rejects a second
			// binding to the same property.
			lblPrevReplCostValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.PrevReplCost");
			lblFailureCostValue.DataBindings.Clear();
			lblFailureCostValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.FailReplCost");
			lblAgeUnitValue.DataBindings.Clear();
			lblAgeUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.AgeUnit");
			lblCostUnitValue.DataBindings.Clear();
			lblCostUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.CostUnit");
			lblPlanningHorizonValue.DataBindings.Clear();
			lblPlanningHorizonValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.PlanningHorizon");
			lblNumCompntServiceValue.DataBindings.Clear();
			lblNumCompntServiceValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.NumCompntService");
			tbxDescriptionValue.DataBindings.Clear();
			tbxDescriptionValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.Description");

			// Bind weibull parameters
			tbxShape.DataBindings.Clear();
			tbxShape.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullShape");
			tbxScale.DataBindings.Clear();
			tbxScale.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullScale");
			lblLocationValue.DataBindings.Clear();
			lblLocationValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullLocation");

			// Bind optimal age replacement parameters
			tbxOptimalPRAge.DataBindings.Clear();
			tbxOptimalPRAge.DataBindings.Add("Text", dvmRalvavoDS, "Components.OptimalAgeRepl");
			tbxAverageTotalCost.DataBindings.Clear();
			tbxAverageTotalCost.DataBindings.Add("Text", dvmRalvavoDS, "Components.CostOptimalAgeRepl");
			tbxAveragePRCost.DataBindings.Clear();
			tbxAveragePRCost.DataBindings.Add("Text", dvmRalvavoDS, "Components.PRCostOptimalAgeRepl");

			// Bind event data grouped
			lblIsEventDataGroupedValue.DataBindings.Clear();
			lblIsEventDataGroupedValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.IsEventDataGrouped");

			// Add event handling
			this.BindingContext[dvmRalvavoDS, "Components"].PositionChanged += new EventHandler(this.AgeReplacement_PositionChanged);

			// Restore current position
			this.BindingContext[dvmRalvavoDS, "Components"].Position	= di.GetCurrentCompnt();
			// The position is read from the dialog before it is disposed.
			di.Dispose();
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		// Auxiliary function
		private double averageTotalPRCost(double age, double beta, double gamma, double replCost)
		{
			// age becomes x = (age - gamma)^beta with ages in scale units; the rate is mu *
			// exp(-x) over a denominator built from gammaIncomplete, gamma and the location gamma,
			// and callers multiply by failReplCost/k.
			age				= Math.Pow(age-gamma, beta);
			double inv_beta	= 1/beta;
			double numerator, denominator;

			numerator		= replCost * Math.Exp(-age);
			denominator		= bFunc.gammaIncomplete(inv_beta, age) * 
							bFunc.gamma(inv_beta)/beta + gamma;	
			return numerator/denominator;
		}
		/// <summary>
		/// Relative total cost rate at a scaled age: (1 - (1 - mu)e^(-x)) over the same denominator
		/// as averageTotalPRCost. For mu = 0.2 and x = 1 the numerator is 1 - 0.8 * 0.368 = 0.706.
		/// </summary>
		private double averageTotalCost(double age, double beta, double gamma, double replCost)
		{
			age				= Math.Pow(age-gamma, beta);
			double inv_beta	= 1/beta;
			double numerator, denominator;

			numerator		= 1 - (1-replCost)*Math.Exp(-age);
			denominator		= bFunc.gammaIncomplete(inv_beta, age) * 
							bFunc.gamma(inv_beta)/beta + gamma;	
			return numerator/denominator;
		}
		/// <summary>
		/// Difference between the total cost rate and (1 - mu) * beta * (age - gamma)^(beta - 1);
		/// the optimal age is where this crosses zero.
		/// </summary>
		private double diffATCandWHR(double age, double beta, double gamma, double replCost)
		{
			return averageTotalCost(age, beta, gamma, replCost) - 
				(1-replCost)*beta*Math.Pow((age-gamma),beta-1);
		}
		/// <summary>
		/// Bisection on diffATCandWHR between x1 and x2 that keeps the side where the function is
		/// at most 0.
		/// </summary>
		private double biSectionFzero(double x1, double x2, double xAccuracy, double beta, double gamma, double replCost)
		{
			double xMid, xVal;
			double yMid		= diffATCandWHR(x1,beta,gamma,replCost);
			double yVal		= diffATCandWHR(x2,beta,gamma,replCost);
			double deltaX;
			// Starts from whichever end is non-positive according to the sign at x1, and steps
			// toward the other end.
			xVal			= yMid<0? x1:x2;
			deltaX			= yMid<0? x2-x1:x1-x2;
			for(int j=0;j<500;j++)
			{
				// Halves the step and probes from the current low point; a probe at or below 0
				// becomes the new low point.
				xMid		= xVal + (deltaX	= deltaX * 0.5);
				yVal		= diffATCandWHR(xMid,beta,gamma,replCost);
				if(yVal<=0) xVal = xMid;
				// Stops when the step is below the tolerance or the probe is exactly 0, returning
				// the last non-positive point.
				if(Math.Abs(deltaX)<xAccuracy || yVal==0)
					return xVal;
			}
			// After 500 halvings a message is shown and 0 is returned, which the caller then
			// multiplies by k and displays.
			MessageBox.Show("Bisection number limit exceeded!");
			return 0;
		}	

		// Function for imposing row header to the data grid
		private void dgEventData_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Numbers the visible rows 1, 2, ... in the row header, starting from the top visible
			// row so the numbers stay correct after scrolling.
			int currRow				= TopRow();
			if (currRow > -1)
			{
				int currY			= dgEventData.GetCellBounds(currRow, 0).Top + 2;
				int cellHeight		= dgEventData.GetCellBounds(currRow, 0).Height + 1;
				CurrencyManager cm	= (CurrencyManager) this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"];

				// Stops when the next row would pass the grid's bottom edge or when the
				// component's event rows run out.
				while (currY < dgEventData.Height - cellHeight  &&  currRow < cm.Count)
				{
					string rowHeader	= string.Format("{0}", currRow+1);
					int headerWidth		= Convert.ToInt32(e.Graphics.MeasureString(rowHeader, dgEventData.Font).Width);
					SolidBrush blackBrush	= new SolidBrush(Color.Black);
					e.Graphics.DrawString(rowHeader, dgEventData.Font, blackBrush, 
						(dgEventData.TableStyles["EventData"].RowHeaderWidth - headerWidth) / 2 + 2, currY);
					blackBrush.Dispose();
					currY		+= cellHeight;
					currRow++;
				}
			}
		}
		/// <summary>
		/// Returns the grid row under pointInCell00, or -1 when the point is not over a row.
		/// </summary>
		private int TopRow() 
		{
			DataGrid.HitTestInfo hitTstInfo	= dgEventData.HitTest(pointInCell00);
			return hitTstInfo.Row;
		}

		// Age pool function for events
		private void AgePool()
		{
			// Per component, merges consecutive sorted event rows with equal Age and EventType
			// text into one row with summed Frequency and a fresh sequence number starting at 0.
			// The new rows use the column order ComponentName, sequence number, Age, Frequency,
			// EventType.
			DataTable dtTemp		= ralvavoDSdisp.EventData.Clone();
			DataRow[] foundRows;
			int groupFirstRow, tempFreq, tempRowNum, j;
			foreach(DataRow dr in ralvavoDSdisp.Components.Rows)
			{
				// Apostrophes in the name are doubled so the filter expression stays valid.
				foundRows			= ralvavoDSdisp.EventData.Select("ComponentName='" + dr["ComponentName"].ToString().Replace("'", "''") + "'", "Age, EventType Asc");
				groupFirstRow		= 0;
				tempFreq			= 0;
				tempRowNum			= 0;
				for(int i=0; i<foundRows.Length; i++)
				{
					// Example: rows (10, F, 2), (10, F, 3), (12, S, 1) sum to 5 at i = 1; at i = 2
					// the group is emitted as (0, 10, 5, F) and a new group opens, which the
					// last-row check emits as (1, 12, 1, S).
					if(foundRows[i]["Age"].ToString()==foundRows[groupFirstRow]["Age"].ToString() && foundRows[i]["EventType"].ToString()==foundRows[groupFirstRow]["EventType"].ToString())
					{
						tempFreq	+= Convert.ToInt32(foundRows[i]["Frequency"]);
					}
					else
					{
						dtTemp.Rows.Add(new object[] {dr["ComponentName"].ToString(), tempRowNum++, foundRows[groupFirstRow]["Age"], tempFreq, foundRows[groupFirstRow]["EventType"].ToString()});
						groupFirstRow	= i;
						tempFreq	= Convert.ToInt32(foundRows[i]["Frequency"]);
					}
					// The final group has no following row to close it, so it is flushed here; a
					// component with no events adds nothing.
					if(i==foundRows.Length-1)
					{
						dtTemp.Rows.Add(new object[] {dr["ComponentName"].ToString(), tempRowNum++, foundRows[groupFirstRow]["Age"], tempFreq, foundRows[groupFirstRow]["EventType"].ToString()});
					}
				}
			}
			// Only ralvavoDSdisp is rewritten; the shared ralvavoDS keeps its unmerged rows.
			ralvavoDSdisp.EventData.Rows.Clear();
			for(j=0; j<dtTemp.Rows.Count; j++)
			{
				ralvavoDSdisp.EventData.Rows.Add(dtTemp.Rows[j].ItemArray);
			}
		}
	}
}
