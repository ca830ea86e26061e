using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source VA2060 to a target VA2060
    /// </summary>
    public class PasteVA2060 : PasteSmallAmplifier<VA2060>
    {
        /// <summary>
        /// Binds the generic paste to the VA2060 manager; the source is copied with CopyVA2060.
        /// </summary>
        public PasteVA2060() : base(Manager.VA2060)
        {
        }

        protected override VA2060 CopySource(VA2060 sourceItem)
        {
            return (VA2060)new CopyVA2060(sourceItem).Copy();
        }
    }
    
    /// <summary>
    /// Pastes the settings of source VA4030 to a target VA4030
    /// </summary>
    public class PasteVA4030 : PasteSmallAmplifier<VA4030>
    {
        /// <summary>
        /// Binds to the VA4030 manager.
        /// </summary>
        public PasteVA4030() : base(Manager.VA4030)
        {
        }

        protected override VA4030 CopySource(VA4030 sourceItem)
        {
            return (VA4030)new CopyVA4030(sourceItem).Copy();
        }
    }
    
    /// <summary>
    /// Pastes the settings of source VA8150CV to a target VA8150CV
    /// </summary>
    public class PasteVA8150CV : PasteSmallAmplifier<VA8150CV>
    {
        /// <summary>
        /// Binds to the VA8150CV manager.
        /// </summary>
        public PasteVA8150CV() : base(Manager.VA8150CV)
        {
        }
    }

    /// <summary>
    /// Pastes the settings of source VA4300CV to a target VA4300CV
    /// </summary>
    public class PasteVA4300CV : PasteSmallAmplifier<VA4300CV>
    {
        /// <summary>
        /// Binds to the VA4300CV manager.
        /// </summary>
        public PasteVA4300CV() : base(Manager.VA4300CV)
        {
        }
    }
}
