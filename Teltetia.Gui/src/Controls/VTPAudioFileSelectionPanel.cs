using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public partial class VTPAudioFileSelectionPanel : AudioFileListCreationPanel
    {
        /// <summary>
        /// Shows the audio files of a VTP announcement in the base list panel; duplicates are not
        /// allowed and the capacity is shown as a percentage of the total.
        /// </summary>
        public VTPAudioFileSelectionPanel()
        {
            /////////////////////////////////////
            // Add event handlers to the tree control
            TreeControl.Tree.FocusedNodeChanged += OnTreeControlNodeClicked;

            ////////////////////////////////////////////////////
            // change defaults, since this control doesn't need
            // to use VTP_AUDIO_FILE
            GridAllowsDuplicateAudioFiles = false;
            AudioListLengthText = Resource.Resources.IdAudioCapacityUsed;
            UsePercentageTotal = true;
        }

        private void OnTreeControlNodeClicked(object source, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (e != null)
            {
                // see if the clicked node is an audio file
                AudioFileNode clickedNode = TreeControl.Tree.GetDataRecordByNode(e.Node) as AudioFileNode;
                // Focus can move to folder nodes, or to nodes that carry no file status, and these
                // have no row in the grid.
                if (clickedNode != null && clickedNode.AudioFileStatus != null)
                {
                    // find corresponding audio file row and select it
                    for (int i = 0; i < SelectedElements.Count; ++i)
                    {
                        AudioFileElement element = SelectedElements[i];
                        // Matched by reference to the AudioFileStatus, so only the first element
                        // that holds that same status object gets selected.
                        if (clickedNode.AudioFileStatus == element.AudioFileStatus)
                        {
                            GridControl.ClearSelection();
                            // Assigning FirstDisplayedScrollingRowIndex can throw
                            // InvalidOperationException, for example when the grid has no room to
                            // show rows; the row stays selected even if it cannot be scrolled into
                            // view.
                            GridControl.Rows[i].Selected = true;
                            try
                            {
                                GridControl.FirstDisplayedScrollingRowIndex = i;
                            }
                            catch (InvalidOperationException)
                            {
                                // ignore
                            }

                            break;
                        }
                    }
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<VTPAudioFile> VTPAudioFiles
        {
            get => GetVTPAudioFileList();
            set
            {
                if (value != null)
                {
                    // first put the vtp audio files in the correct order (since they're unordered at this point)
                    // (pauses, given as null entries, keep their slots in the list)
                    List<VTPAudioFile> sortedFiles = value.Where(f => f != null).OrderBy(f => f.Order).ToList();
                    int nextSorted = 0;
                    for (int i = 0; i < value.Count; ++i)
                    {
                        if (value[i] != null)
                        {
                            value[i] = sortedFiles[nextSorted++];
                        }
                    }

                    // create a list of AudioFileElements
                    List<AudioFileElement> selectedElements = new List<AudioFileElement>(value.Count);

                    // construct AudioFileElements from the given VTPAudioFiles
                    foreach (VTPAudioFile vtpAudioFile in value)
                    {
                        AudioFileElement afe = null;
                        if (vtpAudioFile != null)
                        {
                            // A null entry in the incoming list becomes a pause element with a
                            // duration of zero, so the grid keeps its position in the order.
                            afe = new AudioFileElement(AudioFileService.GetAudioFileStatus(vtpAudioFile.AudioFile));
                        }
                        else
                        {
                            // insert a pause
                            afe = new AudioFileElement(0);
                        }

                        // The original VTPAudioFile, or null for a pause, is kept as the Tag;
                        // GetVTPAudioFileList does not read it back.
                        afe.Tag = vtpAudioFile;
                        selectedElements.Add(afe);
                    }

                    // now tell AudioFileListCreationPanel what the user selected
                    SelectedElements = selectedElements;
                }
            }
        }

        protected override void AudioFileElementContentChanged(AudioFileElement afe)
        {
            // don't have to do any kind of special updating here, like VTPAudioFileListCreationPanel
        }

        /// <summary>
        /// Builds new VTPAudioFile objects from the grid's current rows. Order is renumbered from
        /// zero in grid order, so elements at rows 0, 1 and 2 get Order 0, 1 and 2, whatever Order
        /// values were set before.
        /// </summary>
        private List<VTPAudioFile> GetVTPAudioFileList()
        {
            List<VTPAudioFile> retValue = new List<VTPAudioFile>();

            int order = 0;

            foreach (AudioFileElement afe in SelectedElements)
            {
                VTPAudioFile vtpAudioFile = new VTPAudioFile(AudioFileService.GetAudioFile(afe.AudioFileStatus));
                vtpAudioFile.Order = order++; // initialize order
                retValue.Add(vtpAudioFile);
            }

            return retValue;
        }

        /// <summary>
        /// Upper limit on the number of entries the base panel accepts in this list.
        /// </summary>
        protected override int GetMaxAudioFileCount()
        {
            return 10000;
        }
    }
}
