/*
 * Holds an editable copy of a TTS sequence's settings, zones and elements, and writes them back to
 * the sequence when run as a command. Building it from an existing sequence loads the values into
 * private fields through PrepareForEditing, and the editor then changes those fields and the Zones
 * and Elements lists. Execute either removes the sequence from its world, when flagged deleted, or
 * pushes the fields back with Rebuild and merges the lists with RebuildChildCollections. It then
 * adds or updates the sequence and reloads the copies, so later edits start from the saved state.
 * CreateCopy gives a new, unsaved editor aimed at another world.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    public class UpdatableTTSSequence : ICommand
    {
        // track state
        private bool isNew;
        private bool isDeleted;

        /// <summary>
        /// Static, so one subscription receives the event raised through OnDeleted by any instance.
        /// </summary>
        public static event EventHandler Deleted;

        #region Member Properties

        // tts sequence
        private TTSSequence ttsSequence = new TTSSequence();
        /// <summary>
        /// The wrapped entity; edits reach it only when Execute runs Rebuild and
        /// RebuildChildCollections.
        /// </summary>
        public TTSSequence TtsSequence
        {
            get { return ttsSequence; }
        }

        // child collections
        private List<TTSElement> elements = new List<TTSElement>();
        /// <summary>
        /// Working copies whose Sequence stays unset until RebuildChildCollections attaches them;
        /// the setter replaces the whole list that will be written back.
        /// </summary>
        public List<TTSElement> Elements
        {
            get { return elements; }
            set { elements = value; }
        }
        private List<UpdatableZone> zones = new List<UpdatableZone>();
        public List<UpdatableZone> Zones
        {
            get { return zones; }
        }

        // updatable properties
        public bool IsNew
        {
            get { return isNew; }
        }
        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }
        private World world;
        public World World
        {
            get { return world; }
            set { world = value; }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private TTSVoice voice;
        public TTSVoice Voice
        {
            get { return voice; }
            set { voice = value; }
        }
        /// <summary>
        /// The default of 1 survives only with the parameterless constructor, since
        /// PrepareForEditing overwrites it.
        /// </summary>
        private byte priority = 1;
        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        private int colour;
        public int Colour
        {
            get { return colour; }
            set { colour = value; }
        }
        private bool preamble;
        public bool Preamble
        {
            get { return preamble; }
            set { preamble = value; }
        }
        private bool scrolling;
        public bool Scrolling
        {
            get { return scrolling; }
            set { scrolling = value; }
        }
        private bool signageEnabled;
        public bool SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }
        private string signageText;
        public string SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }
        private AutoRepeat autoRepeat;
        public AutoRepeat AutoRepeat
        {
            get { return autoRepeat; }
            set { autoRepeat = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// PrepareForEditing is not run here, so every editable field keeps its default (voice
        /// null, priority 1) until the caller sets it.
        /// </summary>
        public UpdatableTTSSequence()
        {
            isNew = true;
            ttsSequence = new TTSSequence();
        }

        public UpdatableTTSSequence(TTSSequence sequence, bool isNew)
        {
            this.isNew = isNew;
            this.ttsSequence = sequence;
            PrepareForEditing();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reloads every editable field and both lists from the wrapped sequence, discarding
        /// unsaved edits; runs from the constructor and after every save.
        /// </summary>
        private void PrepareForEditing()
        {
            // new sequence default voice
            if (IsNew)
            {
                // Written onto the sequence itself, so the voice copy below picks up the default.
                ttsSequence.Voice = BusinessLayer.Project.Universe.TTSVoices.GetDefaultVoice();
            }

            // properties
            world = TtsSequence.World;
            name = TtsSequence.Name;
            voice = TtsSequence.Voice;
            priority = TtsSequence.Priority;
            colour = TtsSequence.Colour;
            preamble = TtsSequence.Preamble;
            scrolling = TtsSequence.Scrolling;
            signageEnabled = TtsSequence.SignageEnabled;
            signageText = TtsSequence.SignageText;
            // Rebuild later assigns whatever object Copy returns straight back to the sequence.
            CopyAutoRepeat copyRepeat = new CopyAutoRepeat();
            autoRepeat = copyRepeat.Copy(TtsSequence.AutoRepeat);

            // child collections (zones)
            zones.Clear();
            foreach (TTSSequenceZone zone in ttsSequence.Zones)
            {
                UpdatableZone updatableZone = WorldAdapter.GetUpdatableZone(zone.Zone.World, zone.Zone.World, zone.Zone.Id);
                zones.Add(updatableZone);
            }

            // child collections (elements)
            elements = new List<TTSElement>();
            // Copied field by field into new objects, so list edits leave the sequence's own
            // elements alone until a save replaces them.
            foreach (TTSElement element in ttsSequence.Elements)
            {
                TTSElement copyElement = new TTSElement();
                copyElement.Name = element.Name;
                copyElement.Order = element.Order;
                copyElement.Text = element.Text;
                copyElement.IsAudioFile = element.IsAudioFile;
                copyElement.IsTextReadOnly = element.IsTextReadOnly;
                copyElement.IsList = element.IsList;
                copyElement.MaxTextLength = element.MaxTextLength;
                copyElement.TextInputMode = element.TextInputMode;
                copyElement.AudioFile = element.AudioFile;
                elements.Add(copyElement);
            }
        }

        /// <summary>
        /// The initial Update() should be done before rebuilding child collections 
        /// because preexisting children require a valid TTSSequence ID to 
        /// know which parent to join up with. Also the sequence in question is its
        /// own modeless editor, so you wouldn't require a child collection update
        /// and a parent entity update at the same time. 
        /// </summary>
        private void Rebuild()
        {
            // Pushes the edited scalar fields onto the sequence; child lists are handled by
            // RebuildChildCollections.
            TtsSequence.World = world;
            TtsSequence.Name = name;
            TtsSequence.Voice = voice;
            TtsSequence.Priority = priority;
            TtsSequence.Colour = colour;
            TtsSequence.Preamble = preamble;
            TtsSequence.Scrolling = scrolling;
            TtsSequence.SignageEnabled = signageEnabled;
            TtsSequence.SignageText = signageText;
            TtsSequence.AutoRepeat = autoRepeat;
        }

        /// <summary>
        /// Merges the edited zone list into the sequence, consuming the working list: each matched
        /// entry is removed from it, so only unmatched, new entries reach the add loop. Example:
        /// sequence zones A,B and list A, B(deleted), C: A is kept, B is removed from both, the
        /// loop ends, C is added, giving A,C.
        /// </summary>
        private void RebuildChildCollections()
        {
            // zones
            int i = 0;
            // i advances only when a zone is kept; a removal shifts the next zone down into slot
            // i.
            while (i < ttsSequence.Zones.Count)
            {
                UpdatableZone zone = zones.Find(delegate(UpdatableZone match)
                {
                    return match.Zone == ttsSequence.Zones[i].Zone;
                });
                
                if (zone != null && zones.Contains(zone))
                {
                    if (zone.IsDeleted)
                    {
                        zones.Remove(zone);
                        ttsSequence.Zones.RemoveAt(i);
                    }
                    else
                    {
                        zones.Remove(zone);
                        i++;
                    }
                }
                else
                {
                    // No editor entry refers to this zone, so it leaves the sequence.
                    ttsSequence.Zones.RemoveAt(i);
                }
            }

            // Entries left here had no counterpart in the sequence; each non-deleted one becomes a
            // new TTSSequenceZone owned by this sequence.
            foreach (UpdatableZone zone in zones)
            {
                if (!zone.IsDeleted)
                {
                    ttsSequence.Zones.Add(new TTSSequenceZone(ttsSequence, zone.Zone));
                }
            }

            // elements
            ttsSequence.Elements.Clear();
            // Elements are replaced wholesale rather than merged, each re-pointed at this sequence
            // before it is persisted below.
            foreach (TTSElement element in elements)
            {
                element.Sequence = ttsSequence;
                ttsSequence.Elements.Add(element);
            }
            foreach (TTSElement element in ttsSequence.Elements)
            {
                UpdateCoreCommand.Execute(element, true);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Scalar fields must be rebuilt before the child collections.
        /// </summary>
        public void Execute()
        {
            if (isDeleted)
            {
                // Delete
                if (!isNew)
                {
                    while (ttsSequence.Elements.Count > 0)
                    {
                        ttsSequence.Elements.RemoveAt(0);
                    }
                    while (ttsSequence.Zones.Count > 0)
                    {
                        ttsSequence.Zones.RemoveAt(0);
                    }
                    world.TTSSequences.Remove(ttsSequence);
                }
            }
            else
            {
                // Insert / Update
                Rebuild();
                RebuildChildCollections();
                if (isNew)
                {
                    world.TTSSequences.Add(ttsSequence);
                    isNew = false;
                }
                else
                {
                    UpdateCoreCommand.Execute(ttsSequence, true);
                }
                // Also refills the zones list that RebuildChildCollections emptied.
                PrepareForEditing();
            }
        }

        /// <summary>
        /// Returns an unsaved editor for targetWorld. MemberwiseClone shares every field, so the
        /// ones that must differ are replaced: a new empty TTSSequence, new elements pointing at
        /// it, and a field-by-field AutoRepeat copy. The new zones list holds the same
        /// UpdatableZone instances. The new sequence is filled only when the copy's Execute runs.
        /// </summary>
        public UpdatableTTSSequence CreateCopy(World targetWorld) 
        {
            UpdatableTTSSequence sequenceCopy = (UpdatableTTSSequence) this.MemberwiseClone();
            sequenceCopy.ttsSequence = new TTSSequence();
            sequenceCopy.elements = new List<TTSElement>();
            foreach (TTSElement element in elements)
            {
                TTSElement elementCopy = new TTSElement();
                elementCopy.Name = element.Name;
                elementCopy.Order = element.Order;
                elementCopy.Text = element.Text;
                elementCopy.AudioFile = element.AudioFile;
                elementCopy.Sequence = sequenceCopy.ttsSequence;
                elementCopy.IsAudioFile = element.IsAudioFile;
                elementCopy.IsTextReadOnly = element.IsTextReadOnly;
                elementCopy.IsList = element.IsList;
                elementCopy.MaxTextLength = element.MaxTextLength;
                elementCopy.TextInputMode = element.TextInputMode;
                sequenceCopy.elements.Add(elementCopy);
            }
            sequenceCopy.autoRepeat = new AutoRepeat()
            {
                Enabled = autoRepeat.Enabled,
                IsInfinitePlayback = autoRepeat.IsInfinitePlayback,
                RepetitionCount = autoRepeat.RepetitionCount,
                MinimumRepetitionCount = autoRepeat.MinimumRepetitionCount,
                MaximumRepetitionCount = autoRepeat.MaximumRepetitionCount,
                RepetitionInterval = autoRepeat.RepetitionInterval,
                MinimumRepetitionInterval = autoRepeat.MinimumRepetitionInterval,
                MaximumRepetitionInterval = autoRepeat.MaximumRepetitionInterval,
                AllowInfinitePlayback = autoRepeat.AllowInfinitePlayback,
                CanModifyRepetitionCount = autoRepeat.CanModifyRepetitionCount,
                CanModifyRepetitionInterval = autoRepeat.CanModifyRepetitionInterval,
                IsRepetitionIntervalSecondBased = autoRepeat.IsRepetitionIntervalSecondBased,
            };
            sequenceCopy.zones = new List<UpdatableZone>(zones.ToArray());
            sequenceCopy.world = targetWorld;
            // Makes the copy's Execute add it to targetWorld instead of updating.
            sequenceCopy.isNew = true;
            sequenceCopy.isDeleted = false;
            return sequenceCopy;
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public static void OnDeleted(object sender, UpdatableZoneEventArgs e)
        {
            if (Deleted != null)
            {
                Deleted(sender, e);
            }
        }

        #endregion
    }
}
