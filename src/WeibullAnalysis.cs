/*
 * Lets the user choose a component, see its event data and fit a two-parameter Weibull
 * distribution to it. The combo box, event grid and parameter labels are all bound to one
 * DataViewManager over the shared RalvavoDataSet, so the Components position selects what every
 * control shows. Estimate and Weibull Plot both call estimate: Estimate writes the result into the
 * current row, while the plot only displays it. Save Result then sends Components to the database
 * through an adapter built on ConnStr.
 */
namespace RALVAVO
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;

	/// <summary>
	/// Estimates the Weibull parameters of a component from its event data by median-rank
	/// regression, shows them on a WeibullPlot and saves them (location 0) to Components, where
	/// AgeReplacement reads them.
	/// </summary>
	public class WeibullAnalysis : System.Windows.Forms.Form
	{
		string ConnStr;
		DataViewManager dvmRalvavoDS;
		RalvavoDataSet ralvavoDS;

		private RowHeaderTextDataGrid dgEventData;
		private System.Windows.Forms.DataGridTableStyle dgtsEventData;
		private DataGridNoActiveCellColumn dgcAge;
		private DataGridNoActiveCellColumn dgcFrequency;
		private DataGridNoActiveCellColumn dgcEventType;
		private System.Windows.Forms.Panel pnlRalvavoFrame;
		private System.Windows.Forms.Label lblRALVAVO;
		private System.Windows.Forms.GroupBox gbxCurrentComponent;
		private System.Windows.Forms.ComboBox cbxComponentName;
		private System.Windows.Forms.GroupBox gbxComponentInfo;
		private System.Windows.Forms.Label lblAgeUnit;
		private System.Windows.Forms.Label lblAgeUnitValue;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox tbxDescriptionValue;
		private System.Windows.Forms.GroupBox gbxWeibullAnalysis;
		private System.Windows.Forms.Button btnEstimate;
		private System.Windows.Forms.Label lblShape;
		private System.Windows.Forms.Label lblShapeValue;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.Label lblScaleValue;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblLocationValue;
		private System.Windows.Forms.Button btnPlot;
		private System.Windows.Forms.Button btnSaveResult;
		private System.Windows.Forms.Button btnDataInput;
		private System.Windows.Forms.Button btnClose;

		public WeibullAnalysis(String ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			InitializeComponent();

			setup(ConnStrMain, ralvavoDSmain);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlRalvavoFrame = new System.Windows.Forms.Panel();
			this.lblRALVAVO = new System.Windows.Forms.Label();
			this.gbxCurrentComponent = new System.Windows.Forms.GroupBox();
			this.cbxComponentName = new System.Windows.Forms.ComboBox();
			this.gbxComponentInfo = new System.Windows.Forms.GroupBox();
			this.lblAgeUnit = new System.Windows.Forms.Label();
			this.lblAgeUnitValue = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.tbxDescriptionValue = new System.Windows.Forms.TextBox();
			this.dgEventData = new RALVAVO.RowHeaderTextDataGrid();
			this.dgtsEventData = new System.Windows.Forms.DataGridTableStyle();
			this.dgcAge = new RALVAVO.DataGridNoActiveCellColumn();
			this.dgcFrequency = new RALVAVO.DataGridNoActiveCellColumn();
			this.dgcEventType = new RALVAVO.DataGridNoActiveCellColumn();
			this.gbxWeibullAnalysis = new System.Windows.Forms.GroupBox();
			this.btnEstimate = new System.Windows.Forms.Button();
			this.lblShape = new System.Windows.Forms.Label();
			this.lblShapeValue = new System.Windows.Forms.Label();
			this.lblScale = new System.Windows.Forms.Label();
			this.lblScaleValue = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblLocationValue = new System.Windows.Forms.Label();
			this.btnPlot = new System.Windows.Forms.Button();
			this.btnSaveResult = new System.Windows.Forms.Button();
			this.btnDataInput = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).BeginInit();
			this.pnlRalvavoFrame.SuspendLayout();
			this.gbxCurrentComponent.SuspendLayout();
			this.gbxComponentInfo.SuspendLayout();
			this.gbxWeibullAnalysis.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlRalvavoFrame
			// 
			this.pnlRalvavoFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRalvavoFrame.Controls.Add(this.lblRALVAVO);
			this.pnlRalvavoFrame.Controls.Add(this.gbxCurrentComponent);
			this.pnlRalvavoFrame.Controls.Add(this.gbxComponentInfo);
			this.pnlRalvavoFrame.Controls.Add(this.dgEventData);
			this.pnlRalvavoFrame.Controls.Add(this.gbxWeibullAnalysis);
			this.pnlRalvavoFrame.Controls.Add(this.btnDataInput);
			this.pnlRalvavoFrame.Controls.Add(this.btnClose);
			this.pnlRalvavoFrame.ForeColor = System.Drawing.Color.Blue;
			this.pnlRalvavoFrame.Location = new System.Drawing.Point(8, 8);
			this.pnlRalvavoFrame.Name = "pnlRalvavoFrame";
			this.pnlRalvavoFrame.Size = new System.Drawing.Size(776, 450);
			this.pnlRalvavoFrame.TabIndex = 0;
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
			// gbxCurrentComponent
			// 
			this.gbxCurrentComponent.Controls.Add(this.cbxComponentName);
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
			this.cbxComponentName.Location = new System.Drawing.Point(8, 18);
			this.cbxComponentName.Name = "cbxComponentName";
			this.cbxComponentName.Size = new System.Drawing.Size(584, 24);
			this.cbxComponentName.TabIndex = 3;
			// 
			// gbxComponentInfo
			// 
			this.gbxComponentInfo.Controls.Add(this.lblAgeUnit);
			this.gbxComponentInfo.Controls.Add(this.lblAgeUnitValue);
			this.gbxComponentInfo.Controls.Add(this.lblDescription);
			this.gbxComponentInfo.Controls.Add(this.tbxDescriptionValue);
			this.gbxComponentInfo.Location = new System.Drawing.Point(8, 68);
			this.gbxComponentInfo.Name = "gbxComponentInfo";
			this.gbxComponentInfo.Size = new System.Drawing.Size(760, 100);
			this.gbxComponentInfo.TabIndex = 4;
			this.gbxComponentInfo.TabStop = false;
			this.gbxComponentInfo.Text = "Component Information";
			// 
			// lblAgeUnit
			// 
			this.lblAgeUnit.Location = new System.Drawing.Point(48, 32);
			this.lblAgeUnit.Name = "lblAgeUnit";
			this.lblAgeUnit.Size = new System.Drawing.Size(56, 20);
			this.lblAgeUnit.TabIndex = 5;
			this.lblAgeUnit.Text = "Age Unit";
			this.lblAgeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAgeUnitValue
			// 
			this.lblAgeUnitValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAgeUnitValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAgeUnitValue.Location = new System.Drawing.Point(112, 32);
			this.lblAgeUnitValue.Name = "lblAgeUnitValue";
			this.lblAgeUnitValue.Size = new System.Drawing.Size(88, 20);
			this.lblAgeUnitValue.TabIndex = 6;
			this.lblAgeUnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(216, 16);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(160, 20);
			this.lblDescription.TabIndex = 7;
			this.lblDescription.Text = "Component Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbxDescriptionValue
			// 
			this.tbxDescriptionValue.Location = new System.Drawing.Point(232, 40);
			this.tbxDescriptionValue.Multiline = true;
			this.tbxDescriptionValue.Name = "tbxDescriptionValue";
			this.tbxDescriptionValue.ReadOnly = true;
			this.tbxDescriptionValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxDescriptionValue.Size = new System.Drawing.Size(512, 52);
			this.tbxDescriptionValue.TabIndex = 8;
			// 
			// dgEventData
			// 
			this.dgEventData.AllowSorting = false;
			this.dgEventData.CaptionText = "Event Data";
			this.dgEventData.DataMember = "";
			this.dgEventData.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEventData.Location = new System.Drawing.Point(8, 184);
			this.dgEventData.Name = "dgEventData";
			this.dgEventData.ReadOnly = true;
			this.dgEventData.Size = new System.Drawing.Size(311, 256);
			this.dgEventData.TabIndex = 9;
			this.dgEventData.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.dgtsEventData});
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
			this.dgtsEventData.ReadOnly = true;
			// 
			// dgcAge
			// 
			this.dgcAge.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcAge.HeaderText = "Age";
			this.dgcAge.MappingName = "Age";
			this.dgcAge.NullText = "";
			this.dgcAge.Width = 80;
			// 
			// dgcFrequency
			// 
			this.dgcFrequency.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcFrequency.HeaderText = "Frequency";
			this.dgcFrequency.MappingName = "Frequency";
			this.dgcFrequency.NullText = "";
			this.dgcFrequency.Width = 80;
			// 
			// dgcEventType
			// 
			this.dgcEventType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dgcEventType.HeaderText = "Event Type";
			this.dgcEventType.MappingName = "EventType";
			this.dgcEventType.NullText = "";
			this.dgcEventType.Width = 80;
			// 
			// gbxWeibullAnalysis
			// 
			this.gbxWeibullAnalysis.Controls.Add(this.btnEstimate);
			this.gbxWeibullAnalysis.Controls.Add(this.lblShape);
			this.gbxWeibullAnalysis.Controls.Add(this.lblShapeValue);
			this.gbxWeibullAnalysis.Controls.Add(this.lblScale);
			this.gbxWeibullAnalysis.Controls.Add(this.lblScaleValue);
			this.gbxWeibullAnalysis.Controls.Add(this.lblLocation);
			this.gbxWeibullAnalysis.Controls.Add(this.lblLocationValue);
			this.gbxWeibullAnalysis.Controls.Add(this.btnPlot);
			this.gbxWeibullAnalysis.Controls.Add(this.btnSaveResult);
			this.gbxWeibullAnalysis.Location = new System.Drawing.Point(336, 184);
			this.gbxWeibullAnalysis.Name = "gbxWeibullAnalysis";
			this.gbxWeibullAnalysis.Size = new System.Drawing.Size(320, 256);
			this.gbxWeibullAnalysis.TabIndex = 10;
			this.gbxWeibullAnalysis.TabStop = false;
			this.gbxWeibullAnalysis.Text = "Weibull Analysis";
			// 
			// btnEstimate
			// 
			this.btnEstimate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnEstimate.Location = new System.Drawing.Point(16, 28);
			this.btnEstimate.Name = "btnEstimate";
			this.btnEstimate.Size = new System.Drawing.Size(136, 30);
			this.btnEstimate.TabIndex = 11;
			this.btnEstimate.Text = "Estimate";
			this.btnEstimate.Click += new System.EventHandler(this.btnEstimate_Click);
			// 
			// lblShape
			// 
			this.lblShape.Location = new System.Drawing.Point(16, 76);
			this.lblShape.Name = "lblShape";
			this.lblShape.Size = new System.Drawing.Size(96, 20);
			this.lblShape.Text = "Shape";
			this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShapeValue
			// 
			this.lblShapeValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblShapeValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblShapeValue.Location = new System.Drawing.Point(120, 76);
			this.lblShapeValue.Name = "lblShapeValue";
			this.lblShapeValue.Size = new System.Drawing.Size(120, 20);
			this.lblShapeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblScale
			// 
			this.lblScale.Location = new System.Drawing.Point(16, 104);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(96, 20);
			this.lblScale.Text = "Scale";
			this.lblScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblScaleValue
			// 
			this.lblScaleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblScaleValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblScaleValue.Location = new System.Drawing.Point(120, 104);
			this.lblScaleValue.Name = "lblScaleValue";
			this.lblScaleValue.Size = new System.Drawing.Size(120, 20);
			this.lblScaleValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLocation
			// 
			this.lblLocation.Location = new System.Drawing.Point(16, 132);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(96, 20);
			this.lblLocation.Text = "Location";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLocationValue
			// 
			this.lblLocationValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLocationValue.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblLocationValue.Location = new System.Drawing.Point(120, 132);
			this.lblLocationValue.Name = "lblLocationValue";
			this.lblLocationValue.Size = new System.Drawing.Size(120, 20);
			this.lblLocationValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnPlot
			// 
			this.btnPlot.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnPlot.Location = new System.Drawing.Point(16, 200);
			this.btnPlot.Name = "btnPlot";
			this.btnPlot.Size = new System.Drawing.Size(136, 30);
			this.btnPlot.TabIndex = 12;
			this.btnPlot.Text = "Weibull Plot";
			this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
			// 
			// btnSaveResult
			// 
			this.btnSaveResult.Enabled = false;
			this.btnSaveResult.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSaveResult.Location = new System.Drawing.Point(168, 200);
			this.btnSaveResult.Name = "btnSaveResult";
			this.btnSaveResult.Size = new System.Drawing.Size(136, 30);
			this.btnSaveResult.TabIndex = 13;
			this.btnSaveResult.Text = "Save Result";
			this.btnSaveResult.Click += new System.EventHandler(this.btnSaveResult_Click);
			// 
			// btnDataInput
			// 
			this.btnDataInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDataInput.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDataInput.Location = new System.Drawing.Point(672, 224);
			this.btnDataInput.Name = "btnDataInput";
			this.btnDataInput.Size = new System.Drawing.Size(88, 48);
			this.btnDataInput.TabIndex = 14;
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
			this.btnClose.TabIndex = 15;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// WeibullAnalysis
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.pnlRalvavoFrame);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "WeibullAnalysis";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RALVAVO - Weibull Analysis";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WeibullAnalysis_Closing);
			this.Load += new System.EventHandler(this.WeibullAnalysis_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgEventData)).EndInit();
			this.pnlRalvavoFrame.ResumeLayout(false);
			this.gbxCurrentComponent.ResumeLayout(false);
			this.gbxComponentInfo.ResumeLayout(false);
			this.gbxWeibullAnalysis.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void setup(String ConnStrMain, RalvavoDataSet ralvavoDSmain)
		{
			ConnStr = ConnStrMain;
			ralvavoDS = ralvavoDSmain;

			dvmRalvavoDS = new DataViewManager(ralvavoDS);
			foreach (DataViewSetting dvs in dvmRalvavoDS.DataViewSettings)
				dvs.ApplyDefaultSort = true;

			cbxComponentName.DataSource = dvmRalvavoDS;
			cbxComponentName.DisplayMember = "Components.ComponentName";

			dgEventData.DataSource = dvmRalvavoDS;
			// Binding through the relation path makes the grid follow the component selected in
			// cbxComponentName.
			dgEventData.DataMember = "Components.ComponentsEventData";

			lblAgeUnitValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.AgeUnit");
			tbxDescriptionValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.Description");
			lblShapeValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullShape");
			lblScaleValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullScale");
			lblLocationValue.DataBindings.Add("Text", dvmRalvavoDS, "Components.WeibullLocation");
		}

		private void WeibullAnalysis_Load(object sender, System.EventArgs e)
		{
			// Hides the owning form while this window is open; closing shows it again.
			Owner.Visible = false;
		}

		private void WeibullAnalysis_Closing(object sender, CancelEventArgs e)
		{
			Owner.Visible = true;
		}

		/// <summary>
		/// Median-rank regression of the current component's event data, in record order and, in
		/// the educational version, the first iMaxNumObservations records only. Each failure of a
		/// record's frequency gets an adjusted rank that allows for the suspensions before it,
		/// and Benard's median rank (rank - 0.3)/(n + 0.4); the least-squares line of
		/// ln(-ln(1 - F)) on ln(age) has the shape as its slope and crosses zero at the scale.
		/// ages and ranks are the failures in age order, ranks as fractions.
		/// </summary>
		private bool estimate(out double[] ages, out double[] ranks, out double shape, out double scale)
		{
			// Out parameters must be set on every path, including the early false return.
			ages = ranks = null;
			shape = scale = 0;
			// This uses the same binding path as the grid, so the list holds the rows the grid
			// shows, in view order.
			IList eventData = ((CurrencyManager)this.BindingContext[dvmRalvavoDS, "Components.ComponentsEventData"]).List;
			int iEventDataCount = eventData.Count;
			if (RalvavoVersion.ralvavoAcademic && iEventDataCount > RalvavoVersion.iMaxNumObservations)
			{
				iEventDataCount = RalvavoVersion.iMaxNumObservations;
				MessageBox.Show(this, "Only the first 6 observations are included in the analysis! If you want to analyze more observations, please buy the full version of RALVAVO.", "Full Version of RALVAVO May Be Required",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			// By age, and at the same age failures (F) before suspensions (S).
			DataRowView[] events = new DataRowView[iEventDataCount];
			int n = 0;
			for (int i = 0; i < iEventDataCount; i++)
			{
				events[i] = (DataRowView)eventData[i];
				// n counts units, not records: a record with frequency 3 adds 3.
				n += Convert.ToInt32(events[i]["Frequency"]);
			}
			Array.Sort(events, delegate(DataRowView a, DataRowView b)
			{
				int c = Convert.ToDouble(a["Age"]).CompareTo(Convert.ToDouble(b["Age"]));
				return c != 0 ? c : String.Compare(a["EventType"].ToString(), b["EventType"].ToString());
			});

			ArrayList failureAges = new ArrayList(), medianRanks = new ArrayList();
			double rank = 0;
			int before = 0;
			foreach (DataRowView ev in events)
			{
				for (int j = 0; j < Convert.ToInt32(ev["Frequency"]); j++, before++)
				{
					// Suspensions are skipped here, but the loop still advances before for them,
					// and that is what lowers the ranks of later failures.
					if (ev["EventType"].ToString() != "F")
						continue;
					// The increment is (n + 1 - previous rank)/(1 + units left, this one included).
					rank += (n + 1 - rank) / (1 + n - before);
					failureAges.Add(Convert.ToDouble(ev["Age"]));
					medianRanks.Add((rank - 0.3) / (n + 0.4));
				}
			}
			if (failureAges.Count < 2)
			{
				MessageBox.Show(this, "At least two failures are required to estimate the Weibull parameters, you must go to Data Input window to enter more data!", "Data Input Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			ages = (double[])failureAges.ToArray(typeof(double));
			ranks = (double[])medianRanks.ToArray(typeof(double));

			double sx = 0, sy = 0, sxx = 0, sxy = 0;
			for (int i = 0; i < ages.Length; i++)
			{
				double x = Math.Log(ages[i]), y = Math.Log(-Math.Log(1 - ranks[i]));
				sx += x; sy += y; sxx += x * x; sxy += x * y;
			}
			shape = (ages.Length * sxy - sx * sy) / (ages.Length * sxx - sx * sx);
			// The fitted line y = shape·(x − ln scale) crosses zero at x = ln scale. So ln scale =
			// mean x − mean y / shape.
			scale = Math.Exp(sx / ages.Length - sy / ages.Length / shape);
			return true;
		}

		private void btnEstimate_Click(object sender, System.EventArgs e)
		{
			double[] ages, ranks;
			double shape, scale;
			if (!estimate(out ages, out ranks, out shape, out scale))
				return;
			// The result is written to the selected Components row, and the bound labels update at
			// once. Nothing reaches the database until Save Result.
			DataRowView drv = (DataRowView)this.BindingContext[dvmRalvavoDS, "Components"].Current;
			drv.BeginEdit();
			drv["WeibullShape"] = shape;
			drv["WeibullScale"] = scale;
			drv["WeibullLocation"] = 0;
			drv.EndEdit();
			btnSaveResult.Enabled = true;
		}

		private void btnPlot_Click(object sender, System.EventArgs e)
		{
			double[] ages, ranks;
			double shape, scale;
			if (!estimate(out ages, out ranks, out shape, out scale))
				return;
			// The parameters go to WeibullPlot in the order scale, then shape.
			WeibullPlot wpForm = new WeibullPlot("Weibull Probability Plot", "Age (" + lblAgeUnitValue.Text + ")",
				"Cumulative Percent Failed", ages, ranks, new double[] { scale, shape });
			wpForm.Text = cbxComponentName.Text;
			wpForm.Show();
		}

		private void btnSaveResult_Click(object sender, System.EventArgs e)
		{
			// Commits any pending edit of the current row into the DataSet, so the adapter sees
			// that row as modified.
			this.BindingContext[dvmRalvavoDS, "Components"].EndCurrentEdit();
			OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter();
			OleDbConnection oleDBConnection = new OleDbConnection(ConnStr);
			oleDBAdapter.SelectCommand = new OleDbCommand("SELECT * FROM Components", oleDBConnection);
			// The builder attaches to the adapter and derives the insert, update and delete
			// commands from the SELECT, so its reference need not be kept.
			new OleDbCommandBuilder(oleDBAdapter);
			try
			{
				oleDBAdapter.Update(ralvavoDS, "Components");
				// On success, every table in the DataSet is marked unchanged, not only Components.
				// On failure the changes stay pending and can be saved again.
				ralvavoDS.AcceptChanges();
			}
			catch(Exception exceptionOleDB)
			{
				MessageBox.Show(this, exceptionOleDB.Message, "Database Update Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnDataInput_Click(object sender, System.EventArgs e)
		{
			DataInput dataInputForm = new DataInput(ConnStr, ralvavoDS);
			dataInputForm.SetCurrentCompnt(this.BindingContext[dvmRalvavoDS, "Components"].Position);
			dataInputForm.ShowDialog(this);
			// Data Input may move to another component, so its position is copied back and this
			// form shows the same one.
			this.BindingContext[dvmRalvavoDS, "Components"].Position = dataInputForm.GetCurrentCompnt();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
