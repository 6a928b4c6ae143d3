/*
 * At startup, passes command-line arguments to the batch renamer as paths.
 */
using System.Windows;

namespace ListMaker
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            FileList.BatchRenameAll(e.Args);

        }
    }
}
