using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks that a world has the minimum mix of sources, outputs and controllers needed to form a
    /// working system.
    /// </summary>
    public static class ValidationRuleWorldMeetsMinimumSystemRequirements
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            bool worldHasBackgroundInputSource = false;
            bool worldHasAudioOutputDevice = false;
            bool worldHasLSI = false;

            // Check for existence of a background input source.
            if (world.CobraNetBackgroundInputs.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.VI6s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.VI8s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.DS4s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.WS4s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.DS10s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.WS10s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.VoIP1s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.POTS1s.Count > 0)
            {
                worldHasBackgroundInputSource = true;
            }
            else if (world.VA2060s.Count > 0)
            {
                // Only E variants are allowed as sound sources, non-E variants are not allowed as sound sources.
                foreach (VA2060 va2060 in world.VA2060s)
                {
                    if (va2060.IsAnEVariant)
                    {
                        worldHasBackgroundInputSource = true;
                        break;
                    }
                }
            }

            // VA4030s are checked outside the chain, so they can supply the source even when only
            // non-E VA2060s were found.
            if (!worldHasBackgroundInputSource && world.VA4030s.Count > 0)
            {
                // Only E variants are allowed as sound sources, non-E variants are not allowed as sound sources.
                foreach (VA4030 va4030 in world.VA4030s)
                {
                    if (va4030.IsAnEVariant)
                    {
                        worldHasBackgroundInputSource = true;
                        break;
                    }
                }
            }

            // Check for existence of an output device.
            if (world.VO4s.Count > 0)
            {
                worldHasAudioOutputDevice = true;
            }
            else if (world.GetPrimaryNetworkedAmplifierProcessors().Count > 0)
            {
                worldHasAudioOutputDevice = true;
            }
          
            // Check for an LSI.
            if (world.LSIs.Count > 0)
            {
                worldHasLSI = true;
            }

            // An LSI takes priority over the other checks, and it alone demands an amplifier.
            // Source and output devices are not checked in that case.
            if (worldHasLSI)
            {
                if (world.GetPrimaryNetworkedAmplifierProcessors().Count == 0)
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, world,
                        Resources.IdErrWorldWithAnLSIMustHaveAtLeastOneAmplifier, null, null));
                }
            }
            else if (world.MS1s.Count > 0) // No LSI, but an MS-1 is present
            {
                // Does the world have an input or output device?
                if (!worldHasBackgroundInputSource && !worldHasAudioOutputDevice)
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, world,
                        Resources.IdErrWorldRequiresAtLeastOneAudioInputOrAudioOutputDevice, null, null));
                }
	        }
            else // Failure, we should have an LSI or an MS-1 in the world
            {
                // Does the world have a background input source?
                if (!worldHasBackgroundInputSource)
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, world,
                        Resources.IdErrWorldWithoutMS1RequiresAtLeastOneAudioInputDevice, null, null));
                }

                // Does the world have an output device?                
                if (!worldHasAudioOutputDevice)
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, world,
                        Resources.IdErrWorldWithoutMS1RequiresAtLeastOneAudioOutputDevice, null, null));
                }
            }
 
            return validationMessages;
        }
    }
}
