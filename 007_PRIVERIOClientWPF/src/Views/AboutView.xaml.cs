using System.Drawing.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.ViewModel;
using System.Reflection;
using PRIVERIO.Client.ViewModel.Languages;
using System.Windows.Controls;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Client.Common.Enums;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.WPF.Views;

/// <summary>
/// Interaction logic for AboutView.xaml
/// </summary>
public partial class AboutView
{
    private IPolicyService _policyService;
    private readonly ILog _log;

    public AboutView(ILog log, AboutViewModel vm, IPolicyService policyService, ApplicationStateViewModel stateVm)
    {
        InitializeComponent();
        var assemblyHelper = new AssemblyHelper(log);
        CopyrightLabel.Text = assemblyHelper.RetrieveCopyrightInfo(string.Format(Resource.Form_About_Copyright, DateTime.Now.Year));
        var taskBarIcon = IconService.Instance.GetBitmapFrame("taskbar");
        if (taskBarIcon is not null)
            Icon = taskBarIcon;
        _policyService = policyService;
        _log = new LogWithContext(log, new LogContext() { Category = "UI" });
        vm.LoadLicenceKey();
        DataContext = vm;
        
        // To enable license key save
        vm.IsLicenseKeySaveEnabled = !stateVm.AllDrivesMounted;
        // Saving is allowed only while not every drive is mounted; otherwise the helper text
        // explains how to change the key.
        if (vm.IsLicenseKeySaveEnabled == false)
        {
            helperText.Text = Resource.About_ChangeLicenseKeyMessage;
            helperText.Visibility = Visibility.Visible;
        }
        
        // Policy lookups can throw; the tenancy line is then hidden and only the message is
        // logged, while save-button changes made before the throw remain.
        try
        {
            // Disable the saving of the licence key
            if (_policyService.LicenceKeyUpdateDisabled == true)
            {
                BttnSave.Visibility = Visibility.Collapsed;
                LicenceKeyTextBox.IsEnabled = false;
            }
            
            var tenancyId = _policyService.GetTenancyId();
            TenancyIdText.Text = $"Tenancy ID: {tenancyId}";
        }
        catch (Exception e)
        {
            TenancyIdText.Visibility = Visibility.Collapsed;
            _log.WriteError(e.Message);
        }
        
        // To disable license key save when offline
        if (stateVm.NetworkConnectionStatus == ConnectionState.Disconnected)
        {
            // This runs after the drive check, so when offline the offline message replaces the
            // drive-mount message in the same helper text.
            BttnSave.IsEnabled = false;
            helperText.Text = Resource.Form_About_OfflineText;
            helperText.Visibility = Visibility.Visible;
        }
        
        // The handler ignores its arguments, so passing nulls is enough to highlight General and
        // show the Logging policy at startup.
        General_Button_MouseDown(null, null); // For selects the default page on initiation
    }
    private void BttnClose_Click(object sender, RoutedEventArgs e)
    {   
        Close();
    }

    private void PoliciesButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        AboutGrid.Visibility = Visibility.Collapsed;
        PoliciesGrid.Visibility = Visibility.Visible;
        PoliciesButton.Background = ToSolidColorBrush("#E5E5E5"); 
        AboutButton.Background = Brushes.White;
    }

    private void AboutButton_MouseDown(object sender, MouseButtonEventArgs e)
    {
        AboutGrid.Visibility = Visibility.Visible;
        PoliciesGrid.Visibility = Visibility.Collapsed;
        AboutButton.Background = ToSolidColorBrush("#E5E5E5");
        PoliciesButton.Background = Brushes.White;
    }

    public SolidColorBrush ToSolidColorBrush(string hex_code)
    {
        return (SolidColorBrush)new BrushConverter().ConvertFromString(hex_code);
    }

    private void General_Button_MouseDown(object sender, MouseButtonEventArgs e)
    {
        SetActivePolicyPage(General_Button);
        ApplyText("Logging", _policyService.Logging);
    }

    private void UIPolicy_Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        SetActivePolicyPage(UIPolicy_Button);
        ApplyText("UI Policy", _policyService.UIPolicy);
    }

    private void Providers_Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        SetActivePolicyPage(Providers_Button);
        // Each provider is merged into one document; if none produced blocks, for example with an
        // empty Providers list, the previously shown page stays in PolicyTextBlock.
        var combined = new FlowDocument();
        foreach (var item in _policyService.Providers)
        {
            AppendText(combined, "Provider", item);
        }
        if (combined.Blocks.FirstBlock != null)
            PolicyTextBlock.Document = combined;
    }

    /// <summary>
    /// Renders one object through ApplyText, then moves its blocks into combined. ApplyText
    /// replaces PolicyTextBlock.Document only on success, so an unchanged reference means rendering
    /// failed and nothing is appended. Each block is removed before it is added because a WPF block
    /// can belong to only one document.
    /// </summary>
    private void AppendText(FlowDocument combined, string title, object json)
    {
        var before = PolicyTextBlock.Document;
        ApplyText(title, json);
        var built = PolicyTextBlock.Document;
        if (ReferenceEquals(built, before))
            return;
        while (built.Blocks.FirstBlock != null)
        {
            var block = built.Blocks.FirstBlock;
            built.Blocks.Remove(block);
            combined.Blocks.Add(block);
        }
    }

    private void Mapping_Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        SetActivePolicyPage(Mapping_Button);
        
        // When there is no mapping value, the button is still highlighted but the previous page's
        // text stays.
        if (_policyService?.MappingPolicy?.Value == null)
            return;

        var combined = new FlowDocument();
        foreach (var item in _policyService.MappingPolicy.Value)
        {
            // Null entries are skipped, and each drive of every entry becomes its own titled
            // section.
            if (item == null) continue;
            
            foreach (var drive in item.Drives)
            {
                AppendText(combined, "Mapping Policy", drive);
            }
        }
        if (combined.Blocks.FirstBlock != null)
            PolicyTextBlock.Document = combined;
    }

    /// <summary>
    /// All four policy buttons are reset to white first, so only the clicked one keeps the
    /// highlight.
    /// </summary>
    private void SetActivePolicyPage(Border activeButton)
    {
        General_Button.Background = Brushes.White;
        UIPolicy_Button.Background = Brushes.White;
        Providers_Button.Background = Brushes.White;
        Mapping_Button.Background = Brushes.White;
        // set the background of the active button
        activeButton.Background = ToSolidColorBrush("#E5E5E5");
    }

    /// <summary>
    /// Builds a fresh document with a bold title and one line for each string, bool or int
    /// property. Properties of any other type, such as nested objects or lists, are left out. For
    /// example, an object with Enabled = true and a long Count yields only "Enabled: True". A null
    /// json throws inside the try; the error is logged and the current document is kept.
    /// </summary>
    private void ApplyText(string title, object json)
    {
        try
        {
            var flowDoc = new FlowDocument();

            // Add a title with bold formatting
            flowDoc.Blocks.Add(new Paragraph(new Run(title)
            {
                FontWeight = FontWeights.Bold,
                FontSize = 14
            }));

            // iterate over the properties of the object and write the values
            foreach (var i in json.GetType().GetProperties())
            {
                if(i.PropertyType == typeof(string) ||
                   i.PropertyType == typeof(bool) ||
                   i.PropertyType == typeof(int))
                {
                    var paragraph = new Paragraph();
                
                    paragraph.Inlines.Add(new Run(i.Name + ": ")
                    {
                        FontWeight = FontWeights.Normal,
                        FontSize = 12
                    });
                
                    paragraph.Inlines.Add(new Run(i.GetValue(json)?.ToString())
                    {
                        FontWeight = FontWeights.Bold,
                        FontSize = 12
                    });
                
                    flowDoc.Blocks.Add(paragraph);
                }
            }
            PolicyTextBlock.Document = flowDoc;
        }
        catch (Exception e)
        {
            _log.WriteError(e.ToString());
        }
    }

    /// <summary>
    /// Lets the borderless window be dragged by holding the left button on its border.
    /// </summary>
    private void Border_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if(e.ChangedButton == MouseButton.Left)
            DragMove();
    }
    
}
