/*
 * Asks which Data Input tables to import or export and whether the file has a header row. The
 * choices come back in the public options array once OK is pressed; Cancel leaves all four false,
 * their initial value.
 */
using System;
using System.Windows.Forms;

namespace RALVAVO
{
	/// <summary>
	/// The options of an import or export of Data Input: which tables, and whether the file's
	/// first row holds the column names. options holds Components, EventData, OperatingCost and
	/// that last choice.
	/// </summary>
	public class DataImport : System.Windows.Forms.Form
	{
		public bool[] options = new bool[4];

		private System.Windows.Forms.GroupBox gbxTables;
		private System.Windows.Forms.CheckBox chkComponents;
		private System.Windows.Forms.CheckBox chkEventData;
		private System.Windows.Forms.CheckBox chkOperatingCost;
		private System.Windows.Forms.CheckBox chkHeader;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public DataImport(string extension, bool isImport)
		{
			InitializeComponent();

			// Any extension other than xls, in any letter case, is treated as a text file.
			Text = (isImport ? "Import Data from " : "Export Data to ") + (extension.ToLower() == "xls" ? "Microsoft Excel File" : "Text File");
			// An export always writes the column names.
			chkHeader.Visible = isImport;
			chkHeader.Checked = true;
		}

		private void InitializeComponent()
		{
			this.gbxTables = new System.Windows.Forms.GroupBox();
			this.chkComponents = new System.Windows.Forms.CheckBox();
			this.chkEventData = new System.Windows.Forms.CheckBox();
			this.chkOperatingCost = new System.Windows.Forms.CheckBox();
			this.chkHeader = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbxTables.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxTables
			// 
			this.gbxTables.Controls.Add(this.chkComponents);
			this.gbxTables.Controls.Add(this.chkEventData);
			this.gbxTables.Controls.Add(this.chkOperatingCost);
			this.gbxTables.ForeColor = System.Drawing.Color.Blue;
			this.gbxTables.Location = new System.Drawing.Point(8, 8);
			this.gbxTables.Name = "gbxTables";
			this.gbxTables.Size = new System.Drawing.Size(264, 104);
			this.gbxTables.TabIndex = 0;
			this.gbxTables.TabStop = false;
			this.gbxTables.Text = "Tables";
			// 
			// chkComponents
			// 
			this.chkComponents.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkComponents.Location = new System.Drawing.Point(16, 20);
			this.chkComponents.Name = "chkComponents";
			this.chkComponents.Size = new System.Drawing.Size(232, 24);
			this.chkComponents.TabIndex = 1;
			this.chkComponents.Text = "Components";
			// 
			// chkEventData
			// 
			this.chkEventData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkEventData.Location = new System.Drawing.Point(16, 46);
			this.chkEventData.Name = "chkEventData";
			this.chkEventData.Size = new System.Drawing.Size(232, 24);
			this.chkEventData.TabIndex = 2;
			this.chkEventData.Text = "Event Data";
			// 
			// chkOperatingCost
			// 
			this.chkOperatingCost.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkOperatingCost.Location = new System.Drawing.Point(16, 72);
			this.chkOperatingCost.Name = "chkOperatingCost";
			this.chkOperatingCost.Size = new System.Drawing.Size(232, 24);
			this.chkOperatingCost.TabIndex = 3;
			this.chkOperatingCost.Text = "Operating Cost";
			// 
			// chkHeader
			// 
			this.chkHeader.Location = new System.Drawing.Point(24, 120);
			this.chkHeader.Name = "chkHeader";
			this.chkHeader.Size = new System.Drawing.Size(248, 24);
			this.chkHeader.TabIndex = 4;
			this.chkHeader.Text = "First row contains column names";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(144, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// DataImport
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 192);
			this.Controls.Add(this.gbxTables);
			this.Controls.Add(this.chkHeader);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.gbxTables.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			options[0] = chkComponents.Checked;
			options[1] = chkEventData.Checked;
			options[2] = chkOperatingCost.Checked;
			options[3] = chkHeader.Checked;
			// Setting DialogResult closes the modal dialog, so options must be filled first.
			DialogResult = DialogResult.OK;
		}
	}
}
