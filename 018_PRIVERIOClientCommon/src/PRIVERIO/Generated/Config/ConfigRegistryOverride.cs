/*
 * Marker attribute with no members, allowed only on properties.
 */
using System;

namespace PRIVERIO.Generated.Config
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigRegistryOverride : Attribute
    {
    }
}
