using Teltetia.Gui.AudioFiles;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// An audio file event.
    /// </summary>
    /// <param name="audioFile">The event args.</param>
    /// <param name="progress">The progress.</param>
    /// <param name="totalFiles">The total number of files.</param>
    public delegate void AudioFileParsedEventHandler(AudioFileStatus audioFile, int progress, int totalFiles);
}
