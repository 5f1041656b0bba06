/*
 * Modal name prompt: OK sets exitCode to OK and closes the dialog, while Cancel, Escape or closing
 * the window leaves exitCode at Cancel. Callers read the typed text through getExtension.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mp3_shuffleman
{
	/// <summary>
	///	Asks for one name: a file extension here, a list name in ShuffleList.
	/// </summary>
	public class Extensions : System.Windows.Forms.Form
	{
		#region Global Variables

		/// <summary>
		/// OK only when OK was pressed.
		/// </summary>
		public DialogResult exitCode = DialogResult.Cancel;

		#endregion

		#region Controls

		/// <summary>
		/// Protected, not private, so ShuffleList can relabel it.
		/// </summary>
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtBoxName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#endregion

		#region *** Initialization ***

		public Extensions()
		{
			InitializeComponent();
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtBoxName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Extension";
			// 
			// txtBoxName
			// 
			this.txtBoxName.Location = new System.Drawing.Point(8, 24);
			this.txtBoxName.Name = "txtBoxName";
			this.txtBoxName.Size = new System.Drawing.Size(176, 20);
			this.txtBoxName.TabIndex = 1;
			this.txtBoxName.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(40, 56);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(120, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// Extensions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(192, 88);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtBoxName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Extensions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Extension";
			this.ResumeLayout(false);

		}
		#endregion

		#region *** Events and Methods ***

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The OK button has no DialogResult of its own, so this field is the only record that
			// OK was pressed.
			exitCode = DialogResult.OK;
			Close();
		}

		public string getExtension()
		{
			return txtBoxName.Text;
		}

		#endregion
	}
}
