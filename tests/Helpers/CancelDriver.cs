using System;
using System.Windows.Forms;
using VelroVia.FaxOut.Controllers;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// Entry point for tests that need a process of their own: Cancel ends the whole program.
    /// Starts the wizard as Program does, presses Next as often as its argument says, then presses Cancel.
    /// </summary>
    internal static class CancelDriver
    {
        [STAThread]
        private static int Main(string[] args)
        {
            MainForm form = new MainForm();
            new MainController(form, new string[0]);
            form.Load += (s, e) => form.BeginInvoke((Action)(() =>
            {
                Ui.Find<Control>(form.InnerPage("FaxPage"), "_toTextBox").Text = "0215550199";
                for (int i = 0; i < int.Parse(args[0]); i++)
                {
                    form.WizardControl.ClickNextButton(null);
                }
                Console.WriteLine("on " + form.WizardControl.SelectedPage.Controls[0].Name);
                Ui.Find<Button>(form, "_cancelButton").PerformClick();
                Console.WriteLine("still running");
            }));
            Application.Run(form);
            return 3;
        }
    }
}
