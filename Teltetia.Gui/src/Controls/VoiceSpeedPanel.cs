/*
 * Shows text-to-speech voices in a grid where only the playback speed can be edited, and writes
 * edited speeds back to the voices. SetControlDetail fills a private DataTable and binds it to the
 * grid. SetEntityDetail later copies the Speed column back by row index, so both calls need the
 * same list in the same order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public partial class VoiceSpeedPanel : UserControl
    {
        #region Fields

        private DataTable voiceDataSourceTable;

        #endregion
        #region Constructors & Destructors

        public VoiceSpeedPanel()
        {
            InitializeComponent();

            // Column names must match the grid columns' FieldName values, or those cells stay
            // empty.
            this.voiceDataSourceTable = new DataTable("Voices");
            this.voiceDataSourceTable.Columns.Add("Name", typeof(string));
            this.voiceDataSourceTable.Columns.Add("Description", typeof (string));
            this.voiceDataSourceTable.Columns.Add("Language", typeof(string));
            this.voiceDataSourceTable.Columns.Add("TTS2", typeof (string));
			this.voiceDataSourceTable.Columns.Add("Speed", typeof (int));
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Runs on each change of the speed spin editor and passes the editor on as sender.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (this.Modified != null)
                this.Modified(sender, e);
        }

        #endregion
        #region Entity Manipulation

        public void SetControlDetail(SortedTTSVoiceList voices)
        {
            foreach (TTSVoice voice in voices)
            {
                // The TTS2 column is display text: a check mark for Vivoka voices, otherwise
                // empty.
                voiceDataSourceTable.Rows.Add(voice.Name, voice.Description, voice.Language,
                                              (voice.IsVivokaVoice ? "√" : string.Empty), voice.PlaybackSpeed);
            }

            this.voiceSpeedGridControl.DataSource = voiceDataSourceTable;
        }

        public void SetEntityDetail(SortedTTSVoiceList voices)
        {
            for (int i = 0; i < voices.Count; i++)
            {
                // Row i is taken to belong to voices[i], and a list longer than the table makes
                // the row lookup throw.
                int speed = (int)this.voiceDataSourceTable.Rows[i]["Speed"];
				voices[i].PlaybackSpeed = speed;
            }
        }

        #endregion
        #region Events

        public event EventHandler Modified;

        #endregion
    }
}
