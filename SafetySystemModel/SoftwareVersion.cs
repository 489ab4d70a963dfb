using System;
using System.Linq;

namespace SafetySystemModel
{
    /// <summary>
    /// A firmware or software version of dot-separated numbers, such as "3" or "3.1".
    /// </summary>
    public class SoftwareVersion
    {
        /// <summary>
        /// The numbers of the version, most significant first.
        /// </summary>
        protected int[] parts;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SoftwareVersion"/> class.
        /// </summary>
        /// <param name="version">The version, such as "3.1".</param>
        public SoftwareVersion(string version)
        {
            this.parts = version.Split('.').Select(int.Parse).ToArray();
        }

        /// <summary>
        /// Whether this version is older than the other; missing numbers count as 0, so "3" and
        /// "3.0" are the same version.
        /// </summary>
        public bool OlderThan(SoftwareVersion other)
        {
            for (int i = 0; i < Math.Max(this.parts.Length, other.parts.Length); i++)
            {
                int mine = (i < this.parts.Length) ? this.parts[i] : 0;
                int theirs = (i < other.parts.Length) ? other.parts[i] : 0;
                if (mine != theirs)
                {
                    return mine < theirs;
                }
            }
            return false;
        }
    }
}
