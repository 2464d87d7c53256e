/*
 * Declares an empty attribute in the Newtonsoft.Json namespace, allowed only on fields and
 * properties.
 */
using System;

namespace Newtonsoft.Json
{
    [AttributeUsage(
        AttributeTargets.Field |
        AttributeTargets.Property)
    ]
    public sealed class JsonIgnoreAttribute : Attribute
    {
        public JsonIgnoreAttribute()
        {
        }
    }
}
