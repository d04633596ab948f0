using System;
using System.Data;
using System.Windows.Forms;

namespace RALVAVO
{
	/// <summary>
	/// The dialog that adds a component (position equal to the number of components) or edits the
	/// one at position of the sorted Components view. OK commits the row to the dataset; a row the
	/// dataset refuses (an empty or a duplicate name, a number that is not one) is reported and
	/// the dialog stays open.
	/// </summary>
	public class ComponentDataInput : System.Windows.Forms.Form
	{
		/// <summary>
		/// The Components fields these dialogs and PrintData show, with their captions.
		/// </summary>
		internal static readonly string[] fieldNames = { "ComponentName", "Description", "AgeUnit", "CostUnit",
			"PrevReplCost", "FailReplCost", "PlanningHorizon", "NumCompntService", "IsEventDataGrouped" };
		internal static readonly string[] fieldLabels = { "Component Name", "Description", "Age Unit", "Cost Unit",
			"Preventive Replacement Cost", "Failure Replacement Cost", "Planning Horizon",
			"Number of Components in Service", "Event data is grouped" };

		private DataView dvComponents;
		private int position;
		private int newPosition;

		private System.Windows.Forms.TextBox[] tbxFields;
		private System.Windows.Forms.CheckBox chkIsEventDataGrouped;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public ComponentDataInput(DataViewManager dvmRalvavoDS, int positionIn)
		{
			InitializeComponent();

			// The view has the manager's sort, so positions are those of the caller's list.
			dvComponents = dvmRalvavoDS.CreateDataView(dvmRalvavoDS.DataSet.Tables["Components"]);
			position = positionIn;
			newPosition = positionIn;
			if (position < dvComponents.Count)
			{
				Text = "Edit Component";
				for (int i = 0; i < tbxFields.Length; i++)
					tbxFields[i].Text = dvComponents[position][fieldNames[i]].ToString();
				chkIsEventDataGrouped.Checked = Convert.ToBoolean(dvComponents[position]["IsEventDataGrouped"]);
			}
			else
				Text = "Add Component";
		}

		private void InitializeComponent()
		{
			this.tbxFields = new System.Windows.Forms.TextBox[fieldNames.Length - 1];
			this.chkIsEventDataGrouped = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			for (int i = 0; i < tbxFields.Length; i++)
			{
				Label lblField = new System.Windows.Forms.Label();
				lblField.ForeColor = System.Drawing.Color.Blue;
				lblField.Location = new System.Drawing.Point(8, 12 + 30 * i);
				lblField.Size = new System.Drawing.Size(216, 22);
				lblField.Text = fieldLabels[i];
				lblField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.tbxFields[i] = new System.Windows.Forms.TextBox();
				this.tbxFields[i].Location = new System.Drawing.Point(232, 12 + 30 * i);
				this.tbxFields[i].Name = "tbx" + fieldNames[i];
				this.tbxFields[i].Size = new System.Drawing.Size(232, 22);
				this.tbxFields[i].TabIndex = i;
				this.Controls.Add(lblField);
				this.Controls.Add(this.tbxFields[i]);
			}
			// 
			// chkIsEventDataGrouped
			// 
			this.chkIsEventDataGrouped.Location = new System.Drawing.Point(232, 12 + 30 * tbxFields.Length);
			this.chkIsEventDataGrouped.Name = "chkIsEventDataGrouped";
			this.chkIsEventDataGrouped.Size = new System.Drawing.Size(232, 22);
			this.chkIsEventDataGrouped.TabIndex = tbxFields.Length;
			this.chkIsEventDataGrouped.Text = fieldLabels[tbxFields.Length];
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 56 + 30 * tbxFields.Length);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(248, 56 + 30 * tbxFields.Length);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// ComponentDataInput
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 96 + 30 * tbxFields.Length);
			this.Controls.Add(this.chkIsEventDataGrouped);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComponentDataInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The position of the committed row in the sorted view.
		/// </summary>
		public int getNewPosition()
		{
			return newPosition;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DataRowView drv = position < dvComponents.Count ? dvComponents[position] : dvComponents.AddNew();
			drv.BeginEdit();
			try
			{
				// An empty box leaves the field empty; the dataset converts the rest to the
				// column's type.
				for (int i = 0; i < tbxFields.Length; i++)
					drv[fieldNames[i]] = tbxFields[i].Text.Trim().Length == 0 ? DBNull.Value : (object)tbxFields[i].Text.Trim();
				drv["IsEventDataGrouped"] = chkIsEventDataGrouped.Checked;
				drv.EndEdit();
				newPosition = dvComponents.Find(drv["ComponentName"]);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				drv.CancelEdit();
				MessageBox.Show(this, ex.Message, "Component Data Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
