/*
 * Copies a zone's Id, name, levels, volume range, mute and inhibit flags, local input and inhibit
 * priority threshold onto another zone. Its category is copied as a new object.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyZone : CopyBaseEntity<Zone>
    {
        /// <summary>
        /// There are no helper copiers to set up, so the constructor does nothing.
        /// </summary>
        public CopyZone() 
        { 
        }

        public override void Copy(Zone source, Zone target)
        {
            target.Id = source.Id;
            target.Name = source.Name;
            target.Description = source.Description;
            target.DefaultLevel = source.DefaultLevel;            
            target.VolumeRangeMin = source.VolumeRangeMin;
            target.VolumeRangeMax = source.VolumeRangeMax;            
            target.AllowPagingInhibit = source.AllowPagingInhibit;
            target.PagingInhibited = source.PagingInhibited;
            target.BackgroundMuted = source.BackgroundMuted;
            target.ZoneMuted = source.ZoneMuted;
            target.BackgroundLevel = source.BackgroundLevel;
            target.PagingLevel = source.PagingLevel;
            
            target.LocalInput = source.LocalInput; 
            target.LocalInputName = source.LocalInputName;

            target.PageInhibitPriorityThreshold = source.PageInhibitPriorityThreshold;

            // A new CopyCategory is made on each call. A null source category leaves the target's
            // category unchanged.
            if (source.Category != null)
            {
                target.Category = new CopyCategory().Copy(source.Category);
            } 
        }               
    }
}
