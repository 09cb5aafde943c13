using System.Windows;
using System.Windows.Input;

namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Asks the user to confirm exit. ShowDialog returns true only when exit is confirmed.
    /// </summary>
    public partial class ExitView : Window
    {
        public ExitView()
        {
            InitializeComponent();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window, and both buttons that do not confirm report
            // false.
            DialogResult = false;
        }

        private void primaryButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void secondaryButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
