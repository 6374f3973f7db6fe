// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): help text of an enum value.
using System;
using System.Reflection;
using System.Resources;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Help text of an enum value, read from a resource class (its static property named by the
    /// key, or else its ResourceManager).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CliDescriptionAttribute : Attribute
    {
        #region Fields

        private const BindingFlags StaticMembers = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        #endregion

        #region .ctor

        /// <summary>Creates the description from a resource key and the resource class holding it.</summary>
        public CliDescriptionAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        #endregion

        #region Properties

        /// <summary>The resource key.</summary>
        public string ResourceKey { get; }

        /// <summary>The resource class (for example a generated strongly-typed resource class).</summary>
        public Type ResourceType { get; }

        /// <summary>The text the key stands for; the key itself when the resource class has no such text.</summary>
        public string Text
        {
            get
            {
                PropertyInfo property = ResourceType.GetProperty(ResourceKey, StaticMembers);
                if (property != null && property.PropertyType == typeof(string))
                {
                    return (string)property.GetValue(null);
                }
                ResourceManager manager = ResourceType.GetProperty("ResourceManager", StaticMembers)?.GetValue(null) as ResourceManager;
                return manager?.GetString(ResourceKey) ?? ResourceKey;
            }
        }

        #endregion
    }
}
