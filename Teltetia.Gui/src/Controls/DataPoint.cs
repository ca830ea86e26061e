/*
 * A value type that pairs two public float fields, Argument and Value; because it is a struct,
 * each copy is independent.
 */
namespace Teltetia.Gui.Controls
{
    public struct DataPoint
    {
        #region Public members

        public float Argument;
        public float Value;

        public DataPoint(float argument, float value)
        {
            this.Argument = argument;
            this.Value = value;
        }

        #endregion
    }
}
