/*
 * Collects Authenticode certificate thumbprints for three kinds of file: the running executable,
 * the assemblies that define IBifrostClient and IHuginnClient, and the executable named by the
 * CorePath registry value. Each thumbprint is then checked with the static Compare of the
 * Comparator type parameter. AssemblyService finds the files and reads their thumbprints, throwing
 * when a file cannot be located or AuthenticodeTools.IsTrusted rejects it.
 * SignatureVerificationService turns every such exception and every refused thumbprint into a
 * logged false result.
 */
using PRIVERIO.Client.WPF.Verification.Interfaces;
using CommunityToolkit.Mvvm.Input;
using BriteNex.Client;
using Renrolor.Huginn.Client;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace PRIVERIO.Client.WPF.Verification.Implementation
{
	public class AssemblyService : IAssemblyService
	{
		private readonly ILog _log;

        public AssemblyService(ILog log)
		{
			_log = new LogWithContext(log, new LogContext
			{
				Category = "Utils"
			});
		}

		public Dictionary<string, string> GetMainCertificatesThumbprints()
		{
			var certificatesThumprints = new Dictionary<string, string>();
			var entryAssembly = Assembly.GetEntryAssembly()!;
			if (entryAssembly is null)
			{
				throw new InvalidOperationException("The AssemblyService can't be used in unmanaged context");
			}

			// An empty Location means the entry assembly is bundled into a single-file executable,
			// so the process path is checked instead and the separate client assemblies are not
			// looked up.
			var isEntryAssemblySingleFile = string.IsNullOrEmpty(entryAssembly.Location);

			var entryAssemblyPath = entryAssembly.Location;
			if (isEntryAssemblySingleFile)
			{
				entryAssemblyPath = Environment.ProcessPath!;
				if (entryAssemblyPath is null)
				{
					throw new InvalidOperationException("Can't locate executable.");
				}
			}

			// Keys are the file name for the executable and the type's full name for the client
			// libraries; Dictionary.Add throws on a duplicate key.
			certificatesThumprints.Add(Path.GetFileName(entryAssemblyPath), GetCertificateThumbprint(entryAssemblyPath));

			if (!isEntryAssemblySingleFile)
			{
				var assemblies = new List<Type>() {typeof(IBifrostClient), typeof(IHuginnClient) };

				foreach (var type in assemblies)
				{
					var assemblyLocation = Assembly.GetAssembly(type)?.Location;
					if (assemblyLocation is null)
					{
						throw new InvalidOperationException($"Can't locate binary for '{type}'.");
					}

					certificatesThumprints.Add(type.ToString(), GetBinaryCertificateThumbprint(assemblyLocation));
				}
			}

			return certificatesThumprints;
		}

		public string GetBinaryCertificateThumbprint(string path)
		{
			return GetCertificateThumbprint(path);
		}

		private string GetCertificateThumbprint(string path)
		{
			_log.WriteDebug("Trying to get certificate for '" + path + "'");
            // The certificate is read before the trust check so its thumbprint can appear in the
            // exception message; CreateFromSignedFile throws for an unsigned file.
            var certificate = X509Certificate.CreateFromSignedFile(path);
            if (!AuthenticodeTools.IsTrusted(path))
            {
                throw new System.Security.Cryptography.CryptographicException("Certificate with thumbprint '" + certificate.GetCertHashString() + "' failed verification.");
            }

            // GetCertHashString returns the hash as hex text; callers compare it with
            // OrdinalIgnoreCase, so the letter case of the expected value does not matter.
            return certificate.GetCertHashString();
		}
	}

	public class SignatureVerificationService<Comparator> : ISignatureVerificationService where Comparator : IVerificationComparator
	{
		private readonly ILog _log;
		private readonly IAssemblyService _assemblyService;
		private readonly IRegistryKeyHelper _registryKeyHelper;

		public SignatureVerificationService(ILog log, IAssemblyService assemblyService, IRegistryKeyHelper registryKeyHelper)
		{
			_log = new LogWithContext(log, new LogContext
			{
				Category = "Utils"
			});
			_assemblyService = assemblyService;
			_registryKeyHelper = registryKeyHelper;
		}

		/// <summary>
		/// Every main binary (this executable and the API client libraries) must carry a trusted
		/// signature whose certificate thumbprint the comparator accepts. Any failure counts as invalid.
		/// </summary>
		public bool IsMySignatureValid()
		{
			try
			{
				// Stops at the first thumbprint the comparator refuses; the dictionary is never
				// empty here because the executable's entry is always added or an exception is
				// thrown.
				foreach (var thumbprint in _assemblyService.GetMainCertificatesThumbprints())
				{
					if (!Comparator.Compare(thumbprint.Value, StringComparison.OrdinalIgnoreCase))
					{
						_log.WriteError("Certificate of '" + thumbprint.Key + "' is not the expected one.");
						return false;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				_log.WriteError("Signature verification failed: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The core executable that the UI starts (registry CorePath) must carry a trusted signature
		/// whose certificate thumbprint the comparator accepts. Any failure counts as invalid.
		/// </summary>
		public bool IsToolsSignatureValid()
		{
			try
			{
				// The path comes from the registry rather than from a loaded assembly, so a
				// missing or empty value returns false before any file is opened.
				var corePath = _registryKeyHelper.GetStringValue("CorePath");
				if (string.IsNullOrEmpty(corePath))
				{
					_log.WriteError("Core path is not set, its signature can't be verified.");
					return false;
				}

				if (!Comparator.Compare(_assemblyService.GetBinaryCertificateThumbprint(corePath), StringComparison.OrdinalIgnoreCase))
				{
					_log.WriteError("Certificate of '" + corePath + "' is not the expected one.");
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				_log.WriteError("Tools signature verification failed: " + ex.Message);
				return false;
			}
		}
	}
}
