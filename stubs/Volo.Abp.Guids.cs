// Stand-in for the package Volo.Abp.Guids, which is not served here: only the members that src/ uses.
using System;

namespace Volo.Abp.Guids
{
    /// <summary>
    /// Makes ids for new entities.
    /// </summary>
    public interface IGuidGenerator
    {
        /// <summary>
        /// A new Guid each call.
        /// </summary>
        Guid Create();
    }

    /// <summary>
    /// Makes random Guids.
    /// </summary>
    public class SimpleGuidGenerator : IGuidGenerator
    {
        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
