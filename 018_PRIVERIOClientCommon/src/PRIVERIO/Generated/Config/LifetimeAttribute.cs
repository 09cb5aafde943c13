using System;
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Generated.Config
{
    /// <summary>
    /// Marks a service class with the DI lifetime it is to be registered with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LifetimeAttribute : Attribute
    {
        public RegistryLifetime Lifetime { get; }

        public LifetimeAttribute(RegistryLifetime lifetime)
        {
            Lifetime = lifetime;
        }
    }
}
