using Teltetia.Gui.AudioFiles;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// An audio file has changed.
    /// </summary>
    /// <param name="previousAudioFile">The previous audio file.</param>
    /// <param name="newAudioFile">The new audio file.</param>
    public delegate void AudioFileChangedEventHandler(AudioFileStatus previousAudioFile, AudioFileStatus newAudioFile);

    /// <summary>
    /// An audio file event.
    /// </summary>
    /// <param name="audioFile">The audio file.</param>
    public delegate void AudioFileEventHandler(AudioFileStatus audioFile);

    /// <summary>
    /// An audio folder has changed.
    /// </summary>
    /// <param name="oldValue">The old folder.</param>
    /// <param name="newValue">The new folder.</param>
    public delegate void AudioFolderChangedEventHandler(string oldValue, string newValue);

    /// <summary>
    /// An audio folder has been removed.
    /// </summary>
    /// <param name="relativePath">The relative path of the folder.</param>
    public delegate void AudioFolderRemovedEventHandler(string relativePath);
}
