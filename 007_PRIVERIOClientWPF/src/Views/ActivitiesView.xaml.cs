/*
 * Code-behind for an activities window. The constructor sets the view model as DataContext for
 * bindings and keeps the policy service and a UI-category logger. The handlers only close the
 * window or let it be dragged.
 */
using System.Windows;
using System.Windows.Input;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.ViewModel;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.WPF.Views;

/// <summary>
/// Interaction logic for ActivitiesView.xaml
/// </summary>
public partial class ActivitiesView
{
    private IPolicyService _policyService;
    private readonly ILog _log;
    private ActivitiesViewModel _vm;

    public ActivitiesView(ILog log, ActivitiesViewModel vm, IPolicyService policyService, ApplicationStateViewModel stateVm)
    {
        InitializeComponent();
        _policyService = policyService;
        _log = new LogWithContext(log, new LogContext() { Category = "UI" });
        _vm = vm;
        DataContext = vm;
    }

    private void exitButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Dragging starts only on the left mouse button.
    /// </summary>
    private void Border_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if(e.ChangedButton == MouseButton.Left)
            DragMove();
    }
}
