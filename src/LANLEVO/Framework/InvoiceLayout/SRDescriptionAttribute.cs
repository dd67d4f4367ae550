using System;
using System.ComponentModel;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    // This class replaces the base Description attribute to make it localizable.  
    // It keeps a flag to indicate whether the localization has completed yet.
    [AttributeUsageAttribute(AttributeTargets.All)]
    internal sealed class SRDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Set before the lookup, so the resource string is fetched at most once, even if
        /// SR.GetString throws.
        /// </summary>
        private bool replaced = false;

        public override string Description
        {
            get
            {
                if (!replaced)
                {
                    replaced = true;
                    // Replaces the stored key with its localized text; later reads return that
                    // text unchanged.
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }


        /// <summary>
        /// The argument is a resource key, not display text; it is resolved on the first read of
        /// Description.
        /// </summary>
        public SRDescriptionAttribute(string description)
            : base(description)
        {
        }
    }
}
