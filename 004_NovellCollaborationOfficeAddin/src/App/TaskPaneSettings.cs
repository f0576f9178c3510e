/*
 * Keeps the task pane width as a user-scoped setting stored through the named provider; the
 * constructor's key keeps one set of saved values apart from another. Save(ctp) writes only when
 * the pane's width differs from the stored value, and a missing value reads as zero.
 */
using System.Configuration;

using Microsoft.Office.Core;

namespace Novell.Collaboration.OfficeAddin.App
{
    [SettingsProvider(typeof(Novell.Collaboration.Core.Settings.AppDataSettingsProvider))]
	class TaskPaneSettings : ApplicationSettingsBase
	{
        public TaskPaneSettings(string key) 
            : base(key)
		{
        }
        
        public void Save(CustomTaskPane ctp)
        {
            if (ctp.Width != Width)
            {
                Width = ctp.Width;
                this.Save();
            }
        }

        [UserScopedSetting]
        public int Width
        {
            get 
            {
                if (this["Width"] == null)
                    return 0;
                return (int)this["Width"];
            }
            set 
            {
                this["Width"] = value; 
            }
        }
}
}
