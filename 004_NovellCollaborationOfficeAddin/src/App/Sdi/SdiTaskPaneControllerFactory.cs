/*
 * Builds one controller per data context: the base class creates the custom task pane, and each
 * controller receives that pane together with the same settings object this factory was given.
 */
using Microsoft.Office.Core;

namespace Novell.Collaboration.OfficeAddin.App.Sdi
{
	class SdiTaskPaneControllerFactory : TaskPaneControllerFactory
	{
        #region Constructors

        public SdiTaskPaneControllerFactory(ICTPFactory ctpfactory, TaskPaneSettings settings)
            : base(ctpfactory, settings)
        { }

        #endregion Constructors

        #region Public API

        public override TaskPaneController CreateController(object dataContext)
        {
            return new SdiTaskPaneController(CreateTaskPane(dataContext), _settings);
        }

        #endregion Public API
    }
}
