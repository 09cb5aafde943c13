/*
 * Tags a class with a provider type string and reads it back by reflection, giving null when the
 * class has none.
 */
using System;
using System.Linq;

namespace Lanlalor.Providers.Types.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ProviderTypeAttribute : Attribute
    {
        public string Type { get; }

        public ProviderTypeAttribute(string type)
        {
            this.Type = type;
        }
        
        public static string GetProviderType(Type providerType)
        {
            // Only the class's own attributes of exactly this type match; inherited ones are
            // ignored.
            var attribute = providerType.GetCustomAttributes(false).SingleOrDefault(x => x.GetType() == typeof(ProviderTypeAttribute));
            return (attribute != null) ? (attribute as ProviderTypeAttribute)?.Type : default;
        }
    }
}
