/*
 * Maps page codes into a target World by page number, then re-links their category by name and
 * their audio files through an AudioFileResolver. The DevicePageCode overloads update each wrapper
 * in place and skip null page codes.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    internal class PageCodeResolver : WorldEntityResolver<PageCode>
    {
        private readonly AudioFileResolver audioFileResolver;

        protected override PageCode Find(PageCode item, World targetWorld)
        {
            return targetWorld.FindPageCodeByPageNo(item.PageNo);
        }

        public PageCodeResolver()
        {
            audioFileResolver = new AudioFileResolver();
        }

        public void Resolve(DevicePageCode devicePageCode, World targetWorld)
        {
            if (devicePageCode.PageCode != null)
            {
                devicePageCode.PageCode = Resolve(devicePageCode.PageCode, targetWorld);
            }
        }

        public void Resolve(List<DevicePageCode> devicePageCodes, World targetWorld)
        {
            // Entries are replaced, not removed, so the backward loop visits each one exactly
            // once.
            for (int i = devicePageCodes.Count - 1; i >= 0; i--)
            {
                Resolve(devicePageCodes[i], targetWorld);
            }

        }

        public override PageCode Resolve(PageCode item, World targetWorld)
        {
            PageCode targetPagecode = base.Resolve(item, targetWorld);

            if (targetPagecode != null)
            {
                if (targetPagecode.PageCodeCategory != null)
                {
                    targetPagecode.PageCodeCategory = targetWorld.FindPageCodeCategoryByName(targetPagecode.PageCodeCategory.Name);
                    // index 0 is no category, and does not contain a world. This also resolves the reference.

                    if (targetPagecode.PageCodeCategory != null)
                    {
                        // When the name lookup returns null, setting World is skipped.
                        targetPagecode.PageCodeCategory.World = targetWorld;
                    }
                }

                // Each audio file of the matched page code is replaced with the resolver's result.
                foreach (PageCodeAudioFile pcMessage in targetPagecode.PageCodeAudioFiles)
                {
                    pcMessage.AudioFile = audioFileResolver.Resolve(pcMessage.AudioFile);
                }
            }

            return targetPagecode;
        }
    }
}
