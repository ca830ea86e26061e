/*
 * Copies a page code's settings onto another page code. Its category and auto-repeat are copied as
 * new objects, and its zone and audio file lists are copied through helper copiers made once in
 * the constructor. The copied settings include the page number, priority, signage text, live page
 * length and remote streaming settings.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPageCode : CopyBaseEntity<PageCode>
    {
        CopyCategory copyCategory;
        CopyZone copyZone;
        CopyPageCodeAudioFile copyPageCodeAudioFile;
        CopyAutoRepeat copyAutoRepeat; 
 
        public CopyPageCode() 
        {
            copyCategory = new CopyCategory(); 
            copyZone = new CopyZone();
            copyPageCodeAudioFile = new CopyPageCodeAudioFile();
            copyAutoRepeat = new CopyAutoRepeat();
        }

        public override void Copy(PageCode source, PageCode target)
        {
            target.PageNo = source.PageNo;
            target.Name = source.Name;
            target.Description = source.Description;
            target.PlayPreamble = source.PlayPreamble;
            target.IsRecordedAnnouncement = source.IsRecordedAnnouncement;
            target.SignageEnabled = source.SignageEnabled;
            target.SignageText = source.SignageText;
            target.PagingPriority = source.PagingPriority;
            target.DelayedRelease = source.DelayedRelease;
            target.StoreAndForward = source.StoreAndForward;
            target.LivePageLengthType = source.LivePageLengthType;
            target.CustomPageLength = source.CustomPageLength;
            target.StreamLiveToRemoteWorlds = source.StreamLiveToRemoteWorlds;

            // A null category or auto-repeat on the source leaves the target's existing value
            // unchanged.
            if (source.PageCodeCategory != null)
            {
                target.PageCodeCategory = copyCategory.Copy(source.PageCodeCategory);
            }

            if (source.AutoRepeat != null)
            {
                target.AutoRepeat = copyAutoRepeat.Copy(source.AutoRepeat);
            }

            // Both lists are cleared and then refilled with new copies. For example, a target with
            // five zones pasted from a source with two ends up with exactly two.
            copyZone.Copy(source.Zones, target.Zones);
            copyPageCodeAudioFile.Copy(source.PageCodeAudioFiles, target.PageCodeAudioFiles);
        }
    }
}
