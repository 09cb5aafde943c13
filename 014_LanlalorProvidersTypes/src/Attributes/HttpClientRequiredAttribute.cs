/*
 * Marker attribute for classes; it carries no data, only its presence matters.
 */
using System;

namespace Lanlalor.Providers.Types.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class HttpClientRequiredAttribute : Attribute
    {
    }
}
