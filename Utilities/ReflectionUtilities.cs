using System.Reflection;

namespace Utilities
{
    /// <summary>
    /// Reads the attributes of an assembly.
    /// </summary>
    public static class ReflectionUtilities
    {
        /// <summary>
        /// Returns the company attribute of the assembly, or an empty string when it has none.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>The company.</returns>
        public static string getCompanyAttribute(Assembly assembly)
        {
            AssemblyCompanyAttribute attribute = assembly.GetCustomAttribute<AssemblyCompanyAttribute>();
            return (attribute != null) ? attribute.Company : string.Empty;
        }

        /// <summary>
        /// Returns the product attribute of the assembly, or an empty string when it has none.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>The product.</returns>
        public static string getProductAtribute(Assembly assembly)
        {
            AssemblyProductAttribute attribute = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            return (attribute != null) ? attribute.Product : string.Empty;
        }
    }
}
