/*
 * A dialog that closes with a true or false DialogResult, either from its own OK and Cancel
 * buttons or when a SupportPackageDialogViewModel set as its DataContext invokes CloseDialog.
 */
using System.Windows;
using System.Windows.Input;
using PRIVERIO.Client.WPF.ViewModels;

namespace PRIVERIO.Client.WPF.Views;

/// <summary>
/// Interaction logic for CreateSupportPackageWindow.xaml
/// </summary>
public partial class CreateSupportPackageWindow : Window
{
    public CreateSupportPackageWindow()
    {
        // The handler is subscribed before InitializeComponent, so a DataContext assigned while
        // the XAML loads is also caught.
        DataContextChanged += OnDataContextChanged;
        InitializeComponent();
    }

    protected override void OnActivated(EventArgs e)
    {
        // Takes keyboard focus each time the window is activated.
        Focus();

        base.OnActivated(e);
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Other DataContext types get no close callback.
        if (e.NewValue is SupportPackageDialogViewModel vm)
        {
            vm.CloseDialog = result =>
            {
                DialogResult = result;
                Close();
            };
        }
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
        Close();
    }

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        Close();
    }

    private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (e.LeftButton == MouseButtonState.Pressed)
            DragMove();
    }
}
