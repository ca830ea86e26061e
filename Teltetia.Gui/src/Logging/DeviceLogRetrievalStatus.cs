/*
 * Tracks one device's log retrieval: whether it is currently being queried and whether it was
 * retrieved successfully. Both flags start false and callers may set either.
 */
using Teltetia.Devices;

namespace Teltetia.Gui.Logging
{
    public class DeviceLogRetrievalStatus
    {
        private DeviceTypeId mDevice;
        private bool mIsBeingQueried;
        private bool mRetrievedSuccessfully;

        public DeviceLogRetrievalStatus(DeviceTypeId device)
        {
            mDevice = device;
            mIsBeingQueried = false;
            mRetrievedSuccessfully = false;
        }
        public DeviceTypeId Device
        {
            get { return mDevice; }
            // Private, so the device is fixed by the constructor.
            private set { mDevice = value; }
        }
        public bool IsBeenQueried
        {
            get { return mIsBeingQueried; }
            set { mIsBeingQueried = value; }
        }
        public bool RetrievedSuccessfully
        {
            get { return mRetrievedSuccessfully; }
            set { mRetrievedSuccessfully = value; }
        }
    }
}
