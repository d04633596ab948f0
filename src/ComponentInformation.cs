/*
 * Shows one component's fields read-only, through labels bound to the Components list of the
 * shared view manager. It browses by moving that list's position in the form's BindingContext.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RALVAVO
{
	/// <summary>
	/// A read-only view of the component at position of the sorted Components view, with
	/// browsing to the previous and next component; currentPositionView gives where it ended.
	/// </summary>
	public class ComponentInformation : System.Windows.Forms.Form
	{
		private DataViewManager dvmRalvavoDS;

		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;

		public ComponentInformation(DataViewManager dvmRalvavoDSIn, int position)
		{
			// Stored before InitializeComponent, which binds every value label to this manager.
			dvmRalvavoDS = dvmRalvavoDSIn;
			InitializeComponent();
			BindingContext[dvmRalvavoDS, "Components"].Position = position;
		}

		private void InitializeComponent()
		{
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			string[] fieldNames = ComponentDataInput.fieldNames;
			for (int i = 0; i < fieldNames.Length; i++)
			{
				Label lblField = new System.Windows.Forms.Label();
				lblField.ForeColor = System.Drawing.Color.Blue;
				lblField.Location = new System.Drawing.Point(8, 12 + 30 * i);
				lblField.Size = new System.Drawing.Size(216, 22);
				lblField.Text = ComponentDataInput.fieldLabels[i];
				lblField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				Label lblValue = new System.Windows.Forms.Label();
				lblValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				lblValue.Location = new System.Drawing.Point(232, 12 + 30 * i);
				lblValue.Name = "lbl" + fieldNames[i] + "Value";
				lblValue.Size = new System.Drawing.Size(232, 22);
				lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				lblValue.DataBindings.Add("Text", dvmRalvavoDS, "Components." + fieldNames[i]);
				this.Controls.Add(lblField);
				this.Controls.Add(lblValue);
			}
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(104, 24 + 30 * fieldNames.Length);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(88, 28);
			this.btnPrevious.TabIndex = 0;
			this.btnPrevious.Text = "< Previous";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(200, 24 + 30 * fieldNames.Length);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(88, 28);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(296, 24 + 30 * fieldNames.Length);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 28);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// ComponentInformation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 64 + 30 * fieldNames.Length);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnClose);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComponentInformation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Component Information";
			this.ResumeLayout(false);
		}

		public int currentPositionView()
		{
			return BindingContext[dvmRalvavoDS, "Components"].Position;
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// CurrencyManager clamps Position to the list, so stepping past either end stays on
			// the end component.
			BindingContext[dvmRalvavoDS, "Components"].Position--;
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			BindingContext[dvmRalvavoDS, "Components"].Position++;
		}
	}
}
