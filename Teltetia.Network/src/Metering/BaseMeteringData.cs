/*
 * Abstract base for the metering payload classes: each subclass constructor sets the protected
 * dataType field, and callers read it back through DataType.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public abstract class BaseMeteringData
    {
        protected MeteringDataTypes dataType;

        public MeteringDataTypes DataType
        {
            get
            {
            return dataType;
            }
        }

        protected BaseMeteringData()
        {

        }
    }
}
