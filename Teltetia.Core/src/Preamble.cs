/*
 * Links an audio file to a priority range given by MinPriority and MaxPriority. The values are
 * stored as given, and SortedPreambleList orders preambles by MinPriority alone.
 */
namespace Teltetia.Core
{
    using System;
	
	/// <summary>
	/// Summary description for Preamble.
	/// </summary>
	[Serializable]
	public class Preamble : UniverseEntity
	{
		#region Private fields

		private AudioFile audioFile;
		private byte minPriority;
		private byte maxPriority;

		#endregion


		#region Public properties

		public AudioFile AudioFile
		{
			get { return audioFile; }
			set { audioFile = value; }
		}

		public byte MinPriority
		{
			get { return minPriority; }
			set { minPriority = value; }
		}

		public byte MaxPriority
		{
			get { return maxPriority; }
			set { maxPriority = value; }
		}

		#endregion
	}
}
