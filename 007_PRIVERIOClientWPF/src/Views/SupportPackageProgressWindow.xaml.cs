/*
 * Lets the support package progress window close itself when its view model calls
 * CloseProgressDialog. The window can also be dragged by its title bar, and it takes keyboard
 * focus whenever it is activated.
 */
using System;
using System.Windows;

namespace PRIVERIO.Client.WPF.Views
{
    public partial class SupportPackageProgressWindow :Window
    {
        public SupportPackageProgressWindow()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        protected override void OnActivated(EventArgs e)
        {
            this.Focus();
            base.OnActivated(e);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The close callback is wired each time a SupportPackageProgressDialogViewModel
            // becomes the DataContext; other DataContext types leave it unset.
            if (e.NewValue is ViewModels.SupportPackageProgressDialogViewModel SupportPackageProgressDialogVm)
            {
                // The success flag is ignored, so the window closes on success and failure alike.
                SupportPackageProgressDialogVm.CloseProgressDialog = (bool success) =>
                {
                    Close();
                };
            }
        }

        private void TitleBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, hence the check.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
