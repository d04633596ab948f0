/*
 * Runs the main window, which loads the Components, EventData and OperatingCost tables into one
 * data set at start. It passes the connection string and that same data set to each module it
 * opens, so edits made in one module are seen by the others.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RALVAVO
{
	/// <summary>
	/// The main window: it fills one RalvavoDataSet from the database named by connstr and opens
	/// the modules on it. The modules hide this window while they are open.
	/// </summary>
	public class RalvavoMain : System.Windows.Forms.Form
	{
		private string ConnStr;
		private RalvavoDataSet ralvavoDS = new RalvavoDataSet();

		private System.Windows.Forms.Label lblRALVAVO;
		private System.Windows.Forms.Button btnDataInput;
		private System.Windows.Forms.Button btnTrendAnalysis;
		private System.Windows.Forms.Button btnWeibullAnalysis;
		private System.Windows.Forms.Button btnAgeReplacement;
		private System.Windows.Forms.Button btnExit;

		public RalvavoMain() : this(ConfigurationManager.AppSettings["connstr"])
		{
		}

		public RalvavoMain(string ConnStrIn)
		{
			InitializeComponent();

			ConnStr = ConnStrIn;
			try
			{
				// Components is filled first; a failure stops the loop and leaves the later tables
				// empty, but the window still opens after the error message.
				foreach (string table in new string[] { "Components", "EventData", "OperatingCost" })
					new OleDbDataAdapter("SELECT * FROM " + table, ConnStr).Fill(ralvavoDS, table);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RalvavoMain));
			this.lblRALVAVO = new System.Windows.Forms.Label();
			this.btnDataInput = new System.Windows.Forms.Button();
			this.btnTrendAnalysis = new System.Windows.Forms.Button();
			this.btnWeibullAnalysis = new System.Windows.Forms.Button();
			this.btnAgeReplacement = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblRALVAVO
			// 
			this.lblRALVAVO.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblRALVAVO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRALVAVO.Font = new System.Drawing.Font("Times New Roman", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRALVAVO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(75)))), ((int)(((byte)(150)))));
			this.lblRALVAVO.Location = new System.Drawing.Point(16, 16);
			this.lblRALVAVO.Name = "lblRALVAVO";
			this.lblRALVAVO.Size = new System.Drawing.Size(256, 56);
			this.lblRALVAVO.Text = "RALVAVO";
			this.lblRALVAVO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnDataInput
			// 
			this.btnDataInput.Location = new System.Drawing.Point(48, 88);
			this.btnDataInput.Name = "btnDataInput";
			this.btnDataInput.Size = new System.Drawing.Size(192, 36);
			this.btnDataInput.TabIndex = 0;
			this.btnDataInput.Text = "Data Input";
			this.btnDataInput.Click += new System.EventHandler(this.btnDataInput_Click);
			// 
			// btnTrendAnalysis
			// 
			this.btnTrendAnalysis.Location = new System.Drawing.Point(48, 132);
			this.btnTrendAnalysis.Name = "btnTrendAnalysis";
			this.btnTrendAnalysis.Size = new System.Drawing.Size(192, 36);
			this.btnTrendAnalysis.TabIndex = 1;
			this.btnTrendAnalysis.Text = "Trend Analysis";
			this.btnTrendAnalysis.Click += new System.EventHandler(this.btnTrendAnalysis_Click);
			// 
			// btnWeibullAnalysis
			// 
			this.btnWeibullAnalysis.Location = new System.Drawing.Point(48, 176);
			this.btnWeibullAnalysis.Name = "btnWeibullAnalysis";
			this.btnWeibullAnalysis.Size = new System.Drawing.Size(192, 36);
			this.btnWeibullAnalysis.TabIndex = 2;
			this.btnWeibullAnalysis.Text = "Weibull Analysis";
			this.btnWeibullAnalysis.Click += new System.EventHandler(this.btnWeibullAnalysis_Click);
			// 
			// btnAgeReplacement
			// 
			this.btnAgeReplacement.Location = new System.Drawing.Point(48, 220);
			this.btnAgeReplacement.Name = "btnAgeReplacement";
			this.btnAgeReplacement.Size = new System.Drawing.Size(192, 36);
			this.btnAgeReplacement.TabIndex = 3;
			this.btnAgeReplacement.Text = "Age Replacement";
			this.btnAgeReplacement.Click += new System.EventHandler(this.btnAgeReplacement_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(48, 276);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(192, 36);
			this.btnExit.TabIndex = 4;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// RalvavoMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(288, 332);
			this.Controls.Add(this.lblRALVAVO);
			this.Controls.Add(this.btnDataInput);
			this.Controls.Add(this.btnTrendAnalysis);
			this.Controls.Add(this.btnWeibullAnalysis);
			this.Controls.Add(this.btnAgeReplacement);
			this.Controls.Add(this.btnExit);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "RalvavoMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RALVAVO";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Data Input is a dialog: it reads its owner's title when it closes.
		/// </summary>
		private void btnDataInput_Click(object sender, System.EventArgs e)
		{
			new DataInput(ConnStr, ralvavoDS).ShowDialog(this);
		}

		private void btnTrendAnalysis_Click(object sender, System.EventArgs e)
		{
			// Show, unlike ShowDialog, returns at once, so several modules can be open together on
			// the shared data set.
			new TrendAnalysis(ConnStr, ralvavoDS).Show(this);
		}

		private void btnWeibullAnalysis_Click(object sender, System.EventArgs e)
		{
			new WeibullAnalysis(ConnStr, ralvavoDS).Show(this);
		}

		private void btnAgeReplacement_Click(object sender, System.EventArgs e)
		{
			new AgeReplacement(ConnStr, ralvavoDS).Show(this);
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
