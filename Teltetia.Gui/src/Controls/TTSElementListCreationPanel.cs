using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.IO;
using System.Windows.Forms;


using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.BusinessLayer;
using Teltetia.Resource;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public partial class TTSElementListCreationPanel : AudioFileListCreationPanel
    {
        #region Private members

        private List<TTSElement> mElements;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the element list.
        /// </summary>
        /// <value>The element list.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TTSElement> ElementList
        {
            get { return mElements; }
            set 
            {
                // Null is stored but leaves the grid elements as they were, since the grid is
                // rebuilt only for a non-null list.
                mElements = value; 

                if (mElements != null)
                { 
                    List<AudioFileElement> list = new List<AudioFileElement>();
                    foreach (TTSElement element in mElements)
                    {
                        AudioFileElement afe = null;
                        // Audio-file elements need a file and text elements need text; elements
                        // with neither are left out of the grid but stay in the list.
                        if (element.IsAudioFile && (element.AudioFile != null))
                        {
                            AudioFileStatus status = AudioFileService.GetAudioFileStatus(element.AudioFile);
                            afe = new AudioFileElement(status);
                        }
                        else if (element.Text != null)
                        {
                            afe = new AudioFileElement(element.Text);
                            afe.IsTextReadOnly = element.IsTextReadOnly;
                        }

                        if (afe != null)
                        {
                            // Each grid element keeps its TTSElement in Tag, which
                            // UpdateTtsElementList and AudioFileElementContentChanged rely on.
                            afe.Tag = element;
                            list.Add(afe);
                        }
                    }
                    SelectedElements = list;
                }
            }
        }

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="TTSElementListCreationPanel"/> class.
        /// </summary>
        public TTSElementListCreationPanel()
        {
            AudioListLengthText = Resources.IdMessageLength;

            if (Project.Universe != null)
            {
                // Limit to 30 minutes
                MaxAudioFileListLength = 1800;
            }

            // This static event keeps the panel alive until ReleaseEventHandlers is called.
            AudioFileService.AudioFileDeleted += OnAudioFileDeleted;
        }

        public override void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileDeleted -= OnAudioFileDeleted;

            base.ReleaseEventHandlers();
        }

        void OnAudioFileDeleted(AudioFileStatus status)
        {
            if (InvokeRequired)
            {
                // The service may raise the event from another thread, so the handler re-runs
                // itself on the UI thread.
                BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), new object[] { status });
                return;
            }

            if (mElements != null)
            {
                int i = 0;
                // The index moves on only when nothing is removed, so the element that shifts into
                // place after a removal is still checked.
                while (i < mElements.Count)
                {
                    if (mElements[i].IsAudioFile && (mElements[i].AudioFile != null))
                    {
                        // Files match by name without folder or extension, so a file with the same
                        // name in another folder or format is removed as well.
                        if (Path.GetFileNameWithoutExtension(mElements[i].AudioFile.FilenameAndRelativePath) == Path.GetFileNameWithoutExtension(status.FilenameAndRelativePath))
                        {
                            mElements.Remove(mElements[i]);
                        }
                        else
                        {
                            ++i;
                        }
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }

        /// <summary>
        /// Updates an element in the list given that its text has been changed
        /// </summary>
        /// <param name="afe"></param>
        protected override void AudioFileElementContentChanged(AudioFileElement afe)
        {
            TTSElement ttse = afe.Tag as TTSElement;
            if (ttse != null)
            {
                ttse.Text = afe.Text;
                ttse.IsTextReadOnly = afe.IsTextReadOnly;
            }
        }

        /// <summary>
        /// Updates the TTS element list, according to the data in the GridView, taking the TTSElement
        /// held by each of its elements.
        /// </summary>
        private void UpdateTtsElementList()
        {
            // Rebuilds the element list from the grid, numbering Order from 0 in grid order; every
            // grid element must carry a TTSElement in Tag.
            mElements.Clear();
            int order = 0;
            foreach (AudioFileElement afe in SelectedElements)
            {
                TTSElement element = afe.Tag as TTSElement;
                element.Order = order++;
                mElements.Add(element);
            }

            if (AudioListChanged != null)
            {
                AudioListChanged(this, System.EventArgs.Empty);
            }
        }

        #region Overriden methods

        protected override int GetMaxAudioFileCount()
        {
            return SystemLimits.MaxTTSSequenceElements;
        }

        protected override List<AudioFileElement> RunCmdAddAudioFile(int i)
        {
            List <AudioFileElement> list = base.RunCmdAddAudioFile(i);
            if (list != null)
            {
                foreach (AudioFileElement element in list)
                {
                    // Create a new TTSElement for this, assuming its an audiofile element
                    TTSElement ttsElement = new TTSElement();
                    ttsElement.IsAudioFile = true;
                    ttsElement.AudioFile = AudioFileService.GetAudioFile(element.AudioFileStatus);

                    // Fails if the service finds no audio file, because the name is read from it
                    // at once.
                    ttsElement.Name = ttsElement.AudioFile.Filename;

                    element.Tag = ttsElement;
                }

                // Always update the TTS element list, so it at all times matches what is in the grid view
                UpdateTtsElementList();
            }
            return list;
        }

        protected override AudioFileElement RunCmdAddText(int i)
        {
            TTSElementInputBox dlg = new TTSElementInputBox(Resources.IdTextElement, Resources.IdEnterTextElement, string.Empty, false, TextInputMode.Normal, false, TTSElement.MaximumMaxTextLength);
            
            // Cancelling, or confirming with empty text, adds nothing and returns null.
            if ((dlg.ShowDialog(this) == DialogResult.OK) && (dlg.InputText.Length > 0))
            {
                // Create a new TTSElement for this
                TTSElement ttsElement = new TTSElement();
                ttsElement.IsAudioFile = false;
                ttsElement.Text = dlg.InputText;
                ttsElement.Name = dlg.InputText;
                ttsElement.IsTextReadOnly = dlg.ReadOnly;
                ttsElement.TextInputMode = dlg.TextMode;
                ttsElement.IsList = dlg.IsList;
                ttsElement.MaxTextLength = dlg.TextLength;

                GridViewBoundAudioFile info = RunCmdAddText(i, dlg.InputText, dlg.ReadOnly, ttsElement);
                if (info != null)
                {
                    // List text is shown on one line, with each line break turned into a comma and
                    // a space, inside square brackets.
                    if (ttsElement.IsList)
                        info.AudioFileText = string.Format("[{0}]", ttsElement.Text.Replace(System.Environment.NewLine, ", "));
                    else
                        info.AudioFileText = string.Format("[{0}]", ttsElement.Text);

                    // Always update the TTS element list, so it at all times matches what is in the grid view
                    UpdateTtsElementList();
                    OnAfterModified();

                    // Returns the audio file element
                    return info.AudioFileElement;
                }
            }

            return null;
        }

        protected override List<int> RunCmdDelete()
        {
            List<int> list = base.RunCmdDelete();

            // Always update the TTS element list, so it at all times matches what is in the grid view
            UpdateTtsElementList();

            return list;
        }

        protected override void RunCmdMoveUp()
        {
            base.RunCmdMoveUp();

            // Always update the TTS element list, so it at all times matches what is in the grid view
            UpdateTtsElementList();
        }

        protected override void RunCmdMoveDown()
        {
            base.RunCmdMoveDown();

            // Always update the TTS element list, so it at all times matches what is in the grid view
            UpdateTtsElementList();
        }
        #endregion

        public event EventHandler AudioListChanged;

        public event EventHandler AfterModified;

        /// <summary>
        /// Calls the 'after modified' event, to monitor changes made to this panel
        /// </summary>
        private void OnAfterModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, new EventArgs());
            }
        }
    }
}
