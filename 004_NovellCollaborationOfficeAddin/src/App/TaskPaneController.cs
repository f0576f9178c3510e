using Microsoft.Office.Core;

namespace Novell.Collaboration.OfficeAddin.App
{
	/// <summary>
	/// Shows a document's task pane: its own pane (Sdi) or one pane shared by all documents (Mdi).
	/// </summary>
	interface TaskPaneController
	{
		CustomTaskPane TaskPane { get; }
		bool Visible { get; set; }

		void Activate(object dataContext);
		void Deactivate(TaskPaneController activated);
		void Close();
		void OnVisibilityChanged(bool visible);
	}
}
