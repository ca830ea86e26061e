using System;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Holds two independent slots, a single copied object and a list of named objects; setting one
    /// never clears the other.
    /// </summary>
    public static class ClipboardService
    {
        public static event EventHandler DataCopied;

        /// <summary>
        /// Sender is null because the class is static; subscribers must not rely on it.
        /// </summary>
        private static void OnDataCopied()
        {
            if (DataCopied != null)
            {
                DataCopied(null, new EventArgs());
            }
        }

        private static object mDataObject = null;
        /// <summary>
        /// The list passed to SetData is stored as is, so later changes by the caller show up in
        /// GetData.
        /// </summary>
        private static List<SpecialDataObject> mDataObjects = new List<SpecialDataObject>();

        /// <summary>
        /// Set the data to the service
        /// </summary>
        /// <param name="dataObject">The data that is being copied</param>
        public static void SetData(object dataObject)
        {
            mDataObject = dataObject;
            OnDataCopied();
        }

        public static void SetData(List<SpecialDataObject> dataObjects)
        {
            mDataObjects = dataObjects;
            OnDataCopied();
        }

        /// <summary>
        /// Check if the service contains a particular format
        /// </summary>
        /// <param name="format">The format to check</param>
        /// <returns>True if the format is available, False if not</returns>
        public static bool ContainsData(Type format)
        {
            if (mDataObject != null)
            {
                // Exact type match only; an object of a derived type does not satisfy a base type
                // format.
                return (mDataObject.GetType() == format);
            }
            return false;
        }

        /// <summary>
        /// True only if every requested type matches at least one stored object; an empty formats
        /// list returns false.
        /// </summary>
        public static bool ContainsData(List<Type> formats)
        {
            bool success = false;
            for (int formatCount = 0; formatCount < formats.Count; formatCount++)
            {
                // Reset per format so one format without a match ends the search with false.
                success = false;
                for (int dataCount = 0; dataCount < mDataObjects.Count; dataCount++)
                {
                    if (formats[formatCount] == mDataObjects[dataCount].DataObject.GetType())
                    {
                        success = true;
                        break;
                    }
                }
                if (!success)
                {
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Get the stored copied data contained in the service
        /// </summary>
        /// <param name="format">The format to check if it's contained in the service</param>
        /// <returns>The data or null if the data couldn't be found</returns>
        public static object GetData(Type format)
        {
            if (mDataObject != null && mDataObject.GetType() == format)
            {
                return mDataObject;
            }
            return null;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public static List<SpecialDataObject> GetData()
        {
            return mDataObjects;
        }
    }
}
