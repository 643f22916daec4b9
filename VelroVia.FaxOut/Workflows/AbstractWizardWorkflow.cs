/*
 * Base for wizard navigation rules: subclasses decide in PageLeft which page comes next, using the
 * main form to find pages and a shared map of page controllers keyed by page name.
 */
using System.Collections.Generic;
using AeroWizard;
using VelroVia.FaxOut.Controllers;
using VelroVia.FaxOut.Pages;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using System.Windows.Forms;

namespace VelroVia.FaxOut.Workflows
{
    abstract class AbstractWizardWorkflow
    {
        protected MainForm _view;
        protected Dictionary<string, AbstractWizardPageController> _controllers;

        public AbstractWizardWorkflow(MainForm view, Dictionary<string, AbstractWizardPageController> controllers)
        {
            _view = view;
            _controllers = controllers;
        }

        public abstract void PageLeft(object sender, NextingEventArgs e);

        protected UserControl GetPage(string pageName)
        {
            return _view.InnerPage(pageName);
        }

        protected WizardPage GetWizardPage(string pageName)
        {
            // Pages are user controls hosted in a WizardPage; if the control's parent is anything
            // else, this returns null.
            return GetPage(pageName).Parent as WizardPage;
        }

        protected UserSettingsStub UserSettings
        {
            get 
            {
                // Read through the service provider on each access, so a reload of the settings is
                // seen here.
                return ServiceProvider.Instance.Get<IUserSettingsService>().CurrentUserSettings;
            }
        }
    }
}
