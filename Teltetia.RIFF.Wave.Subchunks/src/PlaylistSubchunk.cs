/*
 * Declares an internal class deriving only from object, holding no data.
 */
namespace Teltetia.RIFF.Wave.Subchunks
{
    class PlaylistSubchunk
    {
        public PlaylistSubchunk()
        {
        }
    }
}
