/*
 * Copies a VoIP extension's number, ring duration and prompt and paging flags. Its mapped page
 * code is copied through a CopyPageCode built once per copier.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIPExtension : CopyBaseEntity<VoIPExtension>
    {
        private CopyPageCode copyPageCode;

        public CopyVoIPExtension()
            : base()
        {
            copyPageCode = new CopyPageCode();
        }

        public override void Copy(VoIPExtension source, VoIPExtension target)
        {
            target.Name = source.Name;
            target.Extension = source.Extension;
            target.RingDuration = source.RingDuration;
            target.IsConferenceSyncRequired = source.IsConferenceSyncRequired;
            target.IsPinAccessEnabled = source.IsPinAccessEnabled;
            target.IsWelcomePromptEnabled = source.IsWelcomePromptEnabled;
            target.IsPageNowPromptEnabled = source.IsPageNowPromptEnabled;
            target.IsPageRecordedPromptEnabled = source.IsPageRecordedPromptEnabled;
            target.IsTransmitPageAfterHangUp = source.IsTransmitPageAfterHangUp;
            target.IsContinuousPaging = source.IsContinuousPaging;

            // Only a non-null MappedPageCode is copied. When the source has none, the target keeps
            // any page code it already had instead of being cleared.
            if(source.MappedPageCode != null)
            {
                target.MappedPageCode = copyPageCode.Copy(source.MappedPageCode);
            }
        }
    }
}
