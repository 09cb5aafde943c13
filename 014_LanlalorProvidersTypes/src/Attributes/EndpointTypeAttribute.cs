/*
 * Tags a class with an EndpointTypes value and reads it back by reflection; a class without the
 * tag yields null, not Undefined.
 */
using Lanlalor.Providers.Types.Enums;
using System;
using System.Linq;

namespace Lanlalor.Providers.Types.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EndpointTypeAttribute : Attribute
    {
        public EndpointTypes Type { get; }

        public EndpointTypeAttribute(EndpointTypes type)
        {
            this.Type = type;
        }
        
        public static EndpointTypes? GetEndpointType(Type endpointType)
        {
            // Only attributes declared on the class itself and of exactly this type count;
            // inherited or derived attributes are skipped.
            var attribute = endpointType.GetCustomAttributes(false).SingleOrDefault(x => x.GetType() == typeof(EndpointTypeAttribute));
            return (attribute != null) ? (attribute as EndpointTypeAttribute)?.Type : default;
        }
    }
}
