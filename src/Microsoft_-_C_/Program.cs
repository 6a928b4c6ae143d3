/*
 * Main window that hands files and folders dropped on its grid, or chosen in a multi-select file
 * dialog opened by a mouse-up on it, to the batch renamer.
 */
using System.Windows;
using System.Windows.Controls;


namespace ListMaker
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Grid_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var paths = e.Data.GetData(DataFormats.FileDrop) as string[];


                FileList.BatchRenameAll(paths);

            }
        }

        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            // The Link effect only sets the drag cursor; Grid_Drop checks the format again before
            // renaming.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effects = DragDropEffects.Link;
            else
                e.Effects = DragDropEffects.None;
        }

        private void Grid_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.Multiselect = true;

            // ShowDialog returns a nullable bool; renaming runs only when it is true.
            if (dlg.ShowDialog().Value)
            {
                FileList.BatchRenameAll(dlg.FileNames);

            }

        }




    }
}
