/*
 * Returns a new random Guid from each call as an identifier.
 */
using System;

namespace Share
{
    /// <summary>
    /// 新标识
    /// </summary>
    public static class ID
    {
        public static Guid NewID()
        {
            return Guid.NewGuid();
        }
    }
}
