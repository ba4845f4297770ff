/*
 * Carries a product id and a hook-off flag as event arguments. The constructor sets both, and both
 * stay writable afterwards.
 */
using System;

namespace SolvaRia.Headsets.Headsets
{
    internal class HeadsetHookEventArgs : EventArgs
    {
        #region Construction

        internal HeadsetHookEventArgs(int productId, bool hookOff)
        {
            ProductId = productId;
            HookOff = hookOff;
        }

        #endregion

        #region Internal Properties

        internal int ProductId { get; set; }

        internal bool HookOff { get; set; }

        #endregion
    }
}
