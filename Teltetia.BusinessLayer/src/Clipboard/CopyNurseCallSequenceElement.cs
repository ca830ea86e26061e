/*
 * Copies a nurse call sequence element's type, index, name, field index and text, plus its keyed
 * text and audio file dictionaries.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallSequenceElement : CopyBaseEntity<NurseCallSequenceElement>
    {
        public CopyNurseCallSequenceElement() : base()
        {
        }

        public override void Copy(NurseCallSequenceElement source, NurseCallSequenceElement target)
        {
            target.ElementType = source.ElementType;
            target.Index = source.Index;
            target.Name = source.Name;
            target.FieldIndex = source.FieldIndex;
            target.Text = source.Text;
            // A new Dictionary built from the source gives the target its own map with the same
            // keys and values. Adding or removing keys on one element later leaves the other
            // alone. A null source map keeps the target's map.
            if (source.TextStrings != null)
            {
                target.TextStrings = new Dictionary<string, string>(source.TextStrings);
            }
            // AudioFile and the values in AudioFiles are assigned directly, without going through
            // an audio file copier.
            target.AudioFile = source.AudioFile;
            if (source.AudioFiles != null)
            {
                target.AudioFiles = new Dictionary<string, AudioFile>(source.AudioFiles);
            }
        }

    }
}
