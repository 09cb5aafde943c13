/*
 * Runs the client's diagnostic actions for the UI: copying the startup and mapping policy JSON to
 * the clipboard, opening or deleting the log directory, and building a support package. Paths come
 * from the application paths object, policy text from the policy service, and package creation is
 * handed to the support package service. The three synchronous actions catch every exception and
 * only log it, while the package method lets exceptions reach its caller.
 */
#region using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Options;
using WELTERIA.PRIVERIO.Logger;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace PRIVERIO.Client.WPF.Services
{
	/// <summary>
	/// UI flows for diagnostic workflows (policy clipboard, log folder, support package).
	/// </summary>
	public class DiagnosticService : IDiagnosticService
	{
		private readonly string _configPath;
		private readonly IApplicationPaths _applicationPaths;
		private readonly ILog _log;
		private readonly IPolicyService _policyService;
		private readonly ISupportPackageService _supportPackageService;

		public DiagnosticService(string configPath, IApplicationPaths applicationPaths, ILog log, IPolicyService policyService, ISupportPackageService supportPackageService)
		{
			_configPath = configPath;
			_applicationPaths = applicationPaths;
			// Wrapping the logger tags every entry from this class with the "UI" category.
			_log = new LogWithContext(log, new LogContext { Category = "UI" });
			_policyService = policyService;
			_supportPackageService = supportPackageService;
		}

		public void CopyPoliciesToClipboard()
		{
			try
			{
				var startupPolicyJson = _policyService.StartupPolicy.GetPolicyJson();
				var mappingPolicyJson = _policyService.MappingPolicy.GetPolicyJson();
				
				string policyInformation = @"Startup Policies: " + Environment.NewLine + startupPolicyJson.ToString() + Environment.NewLine;
				policyInformation += @"Mappings Policies: " + Environment.NewLine + mappingPolicyJson.ToString() + Environment.NewLine;
				// WPF's Clipboard must be called from an STA thread such as the UI thread; a
				// failure here is caught and logged.
				Clipboard.SetText(policyInformation);
				
			}
			catch (Exception ex)
			{
				_log.WriteError("Copy Policies To Clipboard Error: " + ex.Message);
			}
		}
		
		public void OpenLogsFolder()
		{
			try
			{
				// The log directory path is passed as Explorer's argument, so Explorer opens a
				// window on that folder.
				Process.Start("explorer.exe", _applicationPaths.LogDirectoryPath);
			}
			catch (Exception ex)
			{
				_log.WriteError("Support Package Saving Error: " + ex.Message);
			}
			
		}
		
		public void DeleteLogsFolder()
		{
			try
			{
				var logsDirectoryPath = _applicationPaths.LogDirectoryPath;
				
				if (Directory.Exists(logsDirectoryPath))
				{
					// The second argument makes the delete recursive, removing all files and
					// subfolders; a missing directory is logged as an error rather than thrown.
					Directory.Delete(logsDirectoryPath, true);
					_log.WriteInfo("Delete Logs: Directory deleted successfully.");
				}
				else
				{
					_log.WriteError("Delete Logs Error: Directory does not exist.");
				}
			}
			catch (Exception ex)
			{
				_log.WriteError("Delete Logs Error: " + ex.Message);
			}
		}

		public async Task CreateSupportPackageAsZip(string? defaultSupportPackagePath, bool isSignedIn, bool showFileCacheOption)
		{
			// When the user is not signed in, both policy strings are empty and the policy service
			// is not read at all.
			var startupPolicyJson = isSignedIn ? _policyService.StartupPolicy.GetPolicyJson() : String.Empty;
			var mappingGroupJson = isSignedIn ? _policyService.MappingPolicy.GetPolicyJson() : String.Empty;

			await _supportPackageService.Create(new SupportPackageOptions
			{
				DefaultSupportPackagePath = defaultSupportPackagePath,
				IsSignedIn = isSignedIn,
				StartupPolicyJson = startupPolicyJson,
				MappingGroupJson = mappingGroupJson,
				ShowCacheOption = showFileCacheOption
			});
		}
	}
}
