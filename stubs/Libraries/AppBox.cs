// Stand-in for CodeProject.Dialog.AppBox (a message box captioned with the product name), which no
// package registry serves.
using System.Windows.Forms;

namespace CodeProject.Dialog
{
    public static class AppBox
    {
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, Application.ProductName, buttons, icon, defaultButton);
        }
    }
}
