/*
 * Asks how long a given log level should stay active, then passes the level and a computed end
 * time to the link and closes.
 */
using System.Windows;
using System.Windows.Input;
using Lanlalor.Priverio.Ui;
using PRIVERIO.Link;

namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Interaction logic for ChangeLogLevelView.xaml
    /// </summary>
    public partial class ChangeLogLevelView : Window
    {
        private readonly IPriverioLink _link;
        /// <summary>
        /// The level is fixed at construction; the dialog only chooses its duration.
        /// </summary>
        private readonly LogLevel _logLevel;

        public ChangeLogLevelView(LogLevel logLevel, IPriverioLink link)
        {
            InitializeComponent();
            _link = link;
            _logLevel = logLevel;
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void primaryButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime loggingEndTime;

            // Combo box positions 0 to 3 map to 1, 24, 48 and 72 hours from now in local time; for
            // example, index 2 at 10:00 gives 10:00 two days later. Any other index, including -1
            // when nothing is selected, falls back to one hour.
            switch (DurationComboBox.SelectedIndex)
            {
                case 0:
                    loggingEndTime = DateTime.Now.AddHours(1);
                    break;
                case 1:
                    loggingEndTime = DateTime.Now.AddHours(24);
                    break;
                case 2:
                    loggingEndTime = DateTime.Now.AddHours(48);
                    break;
                case 3:
                    loggingEndTime = DateTime.Now.AddHours(72);
                    break;
                default:
                    loggingEndTime = DateTime.Now.AddHours(1);
                    break;
            }

            _link.OnSetLogLevel(_logLevel, loggingEndTime);
            Close();
        }
    }
}
