/*
 * Bundles an MS1's VoIP state into one paste-special clipboard item: the enabled flag, the
 * VoIPConfig, and lists of extensions, routes, voice prompts and PIN groups. The constructor sets
 * all six values once, and after that they are only read through getters. The fields are readonly,
 * but each list is the caller's own List instance, so an Add or Remove on the original list, or
 * through a getter, changes what this item holds.
 */
using Teltetia.Core;
using System.Collections.Generic;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class MS1VoIPPasteItem : PasteSpecialItem
    {
        #region private member variables

        private readonly bool voipEnabled;
        private readonly  VoIPConfig voipConfig;
        private readonly List<VoIPExtension> voipExtensions;
        private readonly List<VoIPRoute> voipRoutes;
        private readonly List<VoicePrompt> voipPrompts;
        private readonly List<PinGroup> voipPinGroups;

        #endregion

        #region constructors
        /// <summary>
        /// The constructor does no null or empty checks, so a null list passed here comes back
        /// unchanged from its getter. Callers reading the item must allow for that.
        /// </summary>
        public MS1VoIPPasteItem( bool voipEnabled,  VoIPConfig voipConfig, List<VoIPExtension> voipExtensions, List<VoIPRoute> voipRoutes, List<VoicePrompt> voipPrompts, List<PinGroup> voipPinGroups)
        {
            this.voipEnabled = voipEnabled;
            this.voipConfig = voipConfig;
            this.voipExtensions = voipExtensions;
            this.voipRoutes = voipRoutes;
            this.voipPrompts = voipPrompts;
            this.voipPinGroups = voipPinGroups;
        }
        #endregion

        #region functions


        #endregion

        #region properties

         public bool VoipEnabled {
             get { return this.voipEnabled; }
         }
         public  VoIPConfig VoIPConfig {
             get { return this.voipConfig; }
         }
         public List<VoIPExtension> VoIPExtensions {
             get { return this.voipExtensions; }
         }
         public List<VoIPRoute> VoIPRoutes {
             get { return this.voipRoutes; }
         }
         public List<VoicePrompt> VoIPPrompts {
             get { return this.voipPrompts; }
         }
         public List<PinGroup> VoipPinGroups {
             get { return this.voipPinGroups; }
         }
        #endregion
    }



}
