/*
 * Declares an internal, memberless class whose public parameterless constructor has an empty body.
 */
namespace Teltetia.RIFF.Wave.Subchunks
{
    class LabelSubchunk
    {
        public LabelSubchunk()
        {
        }
    }
}
