using System;
using System.Windows.Forms;

namespace Wizard
{
    static class Program
    {
        /// <summary>
        /// The main entry point: runs the new-project wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WizardForm());
        }
    }
}
