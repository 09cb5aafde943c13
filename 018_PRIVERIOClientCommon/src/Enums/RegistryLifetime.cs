namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Lifetime a service class asks for when it is registered in the DI container.
/// </summary>
public enum RegistryLifetime
{
  SINGLETON
}
