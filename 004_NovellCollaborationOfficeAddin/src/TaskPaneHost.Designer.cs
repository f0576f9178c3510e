namespace Novell.Collaboration.OfficeAddin
{
	[System.Runtime.InteropServices.Guid("779DB2F7-7194-36E2-B9AA-09D61F5B53C8")]
	[System.Runtime.InteropServices.ProgId("Novell.Collaboration.OfficeAddin.TaskPaneHost")]
	public class TaskPaneHost : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Integration.ElementHost elementhost;
		private Novell.Collaboration.UX.TaskPane taskpane;
		
		public TaskPaneHost()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		internal Novell.Collaboration.UX.TaskPane TaskPane {
			get { return taskpane; }
		}
		
		/// <summary>
		/// Disposes resources used by this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.elementhost = new System.Windows.Forms.Integration.ElementHost();
			this.taskpane = new Novell.Collaboration.UX.TaskPane();
			this.SuspendLayout();
			// 
			// elementhost
			// 
			this.elementhost.BackColor = System.Drawing.SystemColors.Window;
			this.elementhost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementhost.Location = new System.Drawing.Point(0, 0);
			this.elementhost.Name = "elementhost";
			this.elementhost.Size = new System.Drawing.Size(186, 180);
			this.elementhost.TabIndex = 0;
			this.elementhost.Text = "Task Pane";
			this.elementhost.Child = this.taskpane;
			// 
			// TaskPaneHost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.elementhost);
			this.Name = "TaskPaneHost";
			this.Size = new System.Drawing.Size(186, 180);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
