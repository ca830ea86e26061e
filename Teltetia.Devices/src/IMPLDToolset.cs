namespace Teltetia.Devices
{
    public static class IMPLDToolset
    {
        /// <summary>
        /// Calcualte the bin frequency for a given center frequency
        /// </summary>
        /// <param name="centerFrequency">The center frequency for which a near bin frequency should be found</param>
        /// <param name="frequencyList">All possible frequencies</param>
        /// <returns>The frequency</returns>
        public static uint GetBinFrequency(float centerFrequency, float[] frequencyList)
        {
            /*
                Algorithm:
                1.) find between which frequencies it is
                2.) if the frequency is exactly one of the frequency list, done.
                3.) otherwise, calculate sum of distances, return which is the lower distance to the targeted frequency
            */
            if (frequencyList != null)
            {
                // Step 1
                int index = 0;
                // Stops at the first entry strictly greater than the target. An exact match
                // therefore lands one past itself, and step 3 then returns it with a lower
                // distance of 0. A NaN target never compares greater, so it runs to the end and
                // gets the last entry.
                for (index = 0; index < frequencyList.Length; index++)
                    if (frequencyList[index] > centerFrequency)
                        break;

                if (index < frequencyList.Length)
                {
                    if (index == 0)
                        return (uint)frequencyList[index];

                        // Step 3 
                    else
                    {
                        float frequencyHigh = frequencyList[index];
                        float frequencyLow = frequencyList[index - 1];

                        float deltaHigh = frequencyHigh - centerFrequency;
                        float deltaLow = centerFrequency - frequencyLow;

                        // Example on the VA8600 list. A target of 400 lies between 398.4375 and
                        // 421.875, and 1.5625 beats 23.4375, so the result is 398. A target of
                        // 1200 lies between 1171.875 and 1312.5, so the result is 1171.
                        if (deltaHigh < deltaLow)
                            return (uint)frequencyHigh;
                        else
                            return (uint)frequencyLow;
                    }
                }
                    // Step 2: the last one, if the frequency is bigger than the top of the frequency list use the max frequency
                else
                    return (uint)frequencyList[frequencyList.Length - 1];
            }

            // The device does not support bins, but frequencies directly
            return (uint)centerFrequency;
        }

    }
}
