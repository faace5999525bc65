// Replacement for Odin Serializer's attribute (Sirenix.Serialization), written for this project. The engine stand-in's
// serializer keeps fields carrying an attribute of this type name.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class OdinSerializeAttribute : Attribute
    {
    }
}
