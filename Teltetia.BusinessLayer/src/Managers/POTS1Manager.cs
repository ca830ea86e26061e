/*
 * Creates, counts, adds and deletes POTS 1 devices within a world, filling each new device with
 * fixed per-line audio and call settings. The constructor builds a map from the three-letter ISO
 * region name reported by the runtime to a POTS1CountryCode. GetCurrentCountryCode uses that map
 * so a new device starts with the host's country, falling back to USA. CreateAndAssignId builds a
 * device through Create, attaches the world and gives it an id and a numbered name.
 * AddDeviceToWorld, CanAdd and Delete keep world.POTS1s in step with the observer notifications
 * sent through BaseManager.
 */
namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Resource;

    /// <summary>
    /// POTS 1 Manager
    /// </summary>
    public class POTS1Manager : TelcoDeviceManager<POTS1>
    {
        /// <summary>
        /// The map from three letter ISO region names to POTS 1 country codes.
        /// </summary>
        private Dictionary<string, POTS1CountryCode> countryCodeMap;

        /// <summary>
        /// Create this instance.
        /// </summary>
        public POTS1Manager()
            : base()
        {
            // Keys are ISO 3166 alpha-3 codes as given by RegionInfo; Romania is entered as both
            // "ROM" and "ROU", since runtimes may report either.
            countryCodeMap = new Dictionary<string, POTS1CountryCode>();            
            // Dictionary.Add throws ArgumentException on a repeated key, so each region name may
            // appear only once, though two keys may share one country code. Keys must be upper
            // case, because the default string comparer is case-sensitive and RegionInfo reports
            // upper-case names.
            countryCodeMap.Add("ARG", POTS1CountryCode.Argentina);
            countryCodeMap.Add("AUS", POTS1CountryCode.Australia);
            countryCodeMap.Add("AUT", POTS1CountryCode.Austria);
            countryCodeMap.Add("BHR", POTS1CountryCode.Bahrain);
            countryCodeMap.Add("BEL", POTS1CountryCode.Belgium);
            countryCodeMap.Add("BRA", POTS1CountryCode.Brazil);
            countryCodeMap.Add("BGR", POTS1CountryCode.Bulgaria);
            countryCodeMap.Add("CAN", POTS1CountryCode.Canada);
            countryCodeMap.Add("CHL", POTS1CountryCode.Chile);
            countryCodeMap.Add("CHN", POTS1CountryCode.China);
            countryCodeMap.Add("COL", POTS1CountryCode.Colombia);
            countryCodeMap.Add("HRV", POTS1CountryCode.Croatia);
            countryCodeMap.Add("CYP", POTS1CountryCode.Cyprus);
            countryCodeMap.Add("CZE", POTS1CountryCode.Czech_Republic);
            countryCodeMap.Add("DNK", POTS1CountryCode.Denmark);
            countryCodeMap.Add("ECU", POTS1CountryCode.Ecuador);
            countryCodeMap.Add("EGY", POTS1CountryCode.Egypt);
            countryCodeMap.Add("SLV", POTS1CountryCode.El_Salvador);
            countryCodeMap.Add("FIN", POTS1CountryCode.Finland);
            countryCodeMap.Add("FRA", POTS1CountryCode.France);
            countryCodeMap.Add("DEU", POTS1CountryCode.Germany);
            countryCodeMap.Add("GRC", POTS1CountryCode.Greece);
            countryCodeMap.Add("GUM", POTS1CountryCode.Guam);
            countryCodeMap.Add("HKG", POTS1CountryCode.Hong_Kong);
            countryCodeMap.Add("HUN", POTS1CountryCode.Hungary);
            countryCodeMap.Add("ISL", POTS1CountryCode.Iceland);
            countryCodeMap.Add("IND", POTS1CountryCode.India);
            countryCodeMap.Add("IDN", POTS1CountryCode.Indonesia);
            countryCodeMap.Add("IRL", POTS1CountryCode.Ireland);
            countryCodeMap.Add("ISR", POTS1CountryCode.Israel);
            countryCodeMap.Add("ITA", POTS1CountryCode.Italy);
            countryCodeMap.Add("JPN", POTS1CountryCode.Japan);
            countryCodeMap.Add("JOR", POTS1CountryCode.Jordan);
            countryCodeMap.Add("KAZ", POTS1CountryCode.Kazakhstan);
            countryCodeMap.Add("KWT", POTS1CountryCode.Kuwait);
            countryCodeMap.Add("LVA", POTS1CountryCode.Latvia);
            countryCodeMap.Add("LBN", POTS1CountryCode.Lebanon);
            countryCodeMap.Add("LUX", POTS1CountryCode.Luxembourg);
            countryCodeMap.Add("MAC", POTS1CountryCode.Macao);
            countryCodeMap.Add("MYS", POTS1CountryCode.Malaysia);
            countryCodeMap.Add("MLT", POTS1CountryCode.Malta);
            countryCodeMap.Add("MEX", POTS1CountryCode.Mexico);
            countryCodeMap.Add("MAR", POTS1CountryCode.Morocco);
            countryCodeMap.Add("NLD", POTS1CountryCode.Netherlands);
            countryCodeMap.Add("NZL", POTS1CountryCode.New_Zealand);
            countryCodeMap.Add("NGA", POTS1CountryCode.Nigeria);
            countryCodeMap.Add("NOR", POTS1CountryCode.Norway);
            countryCodeMap.Add("OMN", POTS1CountryCode.Oman);
            countryCodeMap.Add("PAK", POTS1CountryCode.Pakistan);
            countryCodeMap.Add("PER", POTS1CountryCode.Peru);
            countryCodeMap.Add("PHL", POTS1CountryCode.Philippines);
            countryCodeMap.Add("POL", POTS1CountryCode.Poland);
            countryCodeMap.Add("PRT", POTS1CountryCode.Portugal);
            countryCodeMap.Add("ROM", POTS1CountryCode.Romania);
            countryCodeMap.Add("ROU", POTS1CountryCode.Romania);
            countryCodeMap.Add("RUS", POTS1CountryCode.Russia);
            countryCodeMap.Add("SAU", POTS1CountryCode.Saudi_Arabia);
            countryCodeMap.Add("SGP", POTS1CountryCode.Singapore);
            countryCodeMap.Add("SVK", POTS1CountryCode.Slovakia);
            countryCodeMap.Add("SVN", POTS1CountryCode.Slovenia);
            countryCodeMap.Add("ZAF", POTS1CountryCode.South_Africa);
            countryCodeMap.Add("KOR", POTS1CountryCode.South_Korea);
            countryCodeMap.Add("ESP", POTS1CountryCode.Spain);
            countryCodeMap.Add("SWE", POTS1CountryCode.Sweden);
            countryCodeMap.Add("CHE", POTS1CountryCode.Switzerland);
            countryCodeMap.Add("SYR", POTS1CountryCode.Syria);
            countryCodeMap.Add("TWN", POTS1CountryCode.Taiwan);
            countryCodeMap.Add("THA", POTS1CountryCode.Thailand);
            countryCodeMap.Add("GBR", POTS1CountryCode.United_Kingdom);
            countryCodeMap.Add("USA", POTS1CountryCode.USA);
            countryCodeMap.Add("YEM", POTS1CountryCode.Yemen);                                    
        }

        /// <summary>
        /// Gets the system limit.
        /// </summary>
        /// <value>
        /// The system limit.
        /// </value>
        protected override int SystemLimit
        {
            // The limit comes from SystemLimits and is what CanAdd compares against.
            get { return SystemLimits.MaxPOTS1s; }
        }

        /// <summary>
        /// Determines whether this instance can add the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>
        ///   <c>true</c> if this instance can add the specified world; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanAdd(World world)
        {
            // The comparison is strict: with a limit of 8, seven existing devices allow one more
            // and eight do not. Only the count is checked, and the caller must ask before adding.
            return world.POTS1s.Count < SystemLimit;
        }

        /// <summary>
        /// Adds the device to world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="pots1">The device.</param>
        protected override void AddDeviceToWorld(World world, POTS1 pots1)
        {
            // The device is in the collection before the added event is raised, so handlers that
            // read world.POTS1s see it. Nothing here checks CanAdd.
            world.POTS1s.Add(pots1);
            BaseManager.OnEntityAdded(this, pots1);
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>A POTS 1 device.</returns>
        public override POTS1 Create()
        {
            // The parameterless override always builds with false.
            return Create(false);
        }

        /// <summary>
        /// Creates the specified is E variant.
        /// </summary>
        /// <param name="isEVariant">if set to <c>true</c> [is E variant].</param>
        /// <returns>A POTS 1 device.</returns>
        public POTS1 Create(bool isEVariant)
        {
            // Two cards with two lines each give four lines.
            const int DefaultCardCount = 2;
            const byte DefaultHybridBalance = 0;

            POTS1 pots1 = new POTS1();
            pots1.Name = Resources.IdPOTS1;
            pots1.Description = Resources.IdPOTS1;
            // This runs before the explicit assignments below, so those assignments overwrite any
            // of the same properties it sets.
            SetDefaults(pots1);

            // set the country
            pots1.Country = (uint)GetCurrentCountryCode();

            // the number of cards
            pots1.CardQty = DefaultCardCount;

            // Two lines are created per card. With the default 2 cards, i runs from 0 to 3 and the
            // names end in 1 to 4. Lines are appended in order, so Lines[i] is the line built with
            // index i.
            for (int i = 0; i < pots1.CardQty * 2; i++)
            {
                POTS1Line pots1Line = new POTS1Line();

                // default properties
                SetDefaults(pots1, pots1Line, i);

                // lines
                pots1Line.Name = string.Format("{0} {1}", Resources.IdPOTSLine, i + 1);                
                pots1Line.Description = Resources.IdPOTSLine;
                pots1Line.LineEchoCancellation = true;
                pots1Line.CallerIdEnable = true;
                pots1Line.AGCEnable = false;
                pots1Line.AutoAnswer = true;
                pots1Line.DTMFToneOffDuration = 160;
                pots1Line.DTMFToneOnDuration = 80;
                // Only existing entries are overwritten, and the count comes from the new line. So
                // this adds no entries and does nothing if the list is empty.
                for (int j = 0; j < pots1Line.HybridBalances.Count; j++)
                {
                    // set the hybrid balance
                    pots1Line.HybridBalances[j] = DefaultHybridBalance;
                }
                // The as-cast gives null if LiveControl is not a POTS1LineLiveControl, and the
                // next line would then throw NullReferenceException. This code relies on POTS1Line
                // supplying that type.
                POTS1LineLiveControl pots1LiveControl = pots1Line.LiveControl as POTS1LineLiveControl;
                pots1LiveControl.CompLimitEnable = false;
                pots1LiveControl.CompLimitAttack = 10.0;
                pots1LiveControl.CompLimitRelease = 1000.0;
                pots1LiveControl.CompLimitRatio = 2.0;
                pots1LiveControl.CompLimitThreshold = 0.0;
                pots1LiveControl.CompLimitSoftKnee = false;
                // Five parametric second-order filters are added per line, numbered 1 to 5 through
                // FilterNumber. All start inactive with zero gain, so they are present but
                // switched off until edited.
                for (int j = 0; j < 5; j++)
                {
                    DeviceBiquadEq pots1LineEq = new DeviceBiquadEq();
                    pots1LineEq.Order = BiquadEqOrders.Second;
                    pots1LineEq.Type = BiquadEqTypes.Parametric;
                    pots1LineEq.Frequency = 1000.0;
                    pots1LineEq.Gain = 0.0;
                    pots1LineEq.FilterNumber = Convert.ToByte(j + 1);
                    pots1LineEq.IsActive = false;
                    pots1LineEq.Q = 1.414;
                    pots1LiveControl.BiquadEqs.Add(pots1LineEq);
                }                
                pots1LiveControl.LocalDtmfLevel = -20.0f;
                pots1LiveControl.AutoAnswerRingCount = POTS1RingCount.Ring2;
                pots1LiveControl.AutoDisconnect = POTS1AutoDisconnection.LoopDropAndCallProcess;
                pots1LiveControl.InputTrimLevel = 0.0f;
                pots1LiveControl.RingToneLevel = -20.0f;
                pots1LiveControl.OutputTrimLevel = 0.0f;
                              
                pots1.Lines.Add(pots1Line);
            }
            return pots1;
        }

        /// <summary>
        /// Gets the current country code.
        /// </summary>
        /// <returns>The country code of the current region.</returns>
        public POTS1CountryCode GetCurrentCountryCode()
        {
            // RegionInfo.CurrentRegion comes from the current culture of the running process, not
            // from where the hardware is installed. A culture for Germany gives "DEU" and maps to
            // Germany, while a region name absent from the map falls through to USA.
            RegionInfo regionInfo = RegionInfo.CurrentRegion;
            if (this.countryCodeMap.ContainsKey(regionInfo.ThreeLetterISORegionName))
            {
                return this.countryCodeMap[regionInfo.ThreeLetterISORegionName];
            }
            else
            {
                // map unknown country to USA
                return POTS1CountryCode.USA;
            }
        }

        /// <summary>
        /// Creates and assigns the id.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A POTS 1 device.</returns>
        public override POTS1 CreateAndAssignId(World world)
        {
            // Create() builds the device with false for the variant. The device is not added to
            // world.POTS1s here; that is left to AddDeviceToWorld.
            POTS1 pots1 = Create();
            // World is set before IdManager.AssignNextAvailableId runs.
            pots1.World = world;
            IdManager.AssignNextAvailableId(pots1);
            // This replaces the name Create set and appends the assigned id: id 3 gives the
            // resource name followed by " (3)".
            pots1.Name = string.Format("{0} ({1})", Resources.IdPOTS1, pots1.Id);
            pots1.Description = Resources.IdPOTS1;

            return pots1;
        }

        /// <summary>
        /// Deletes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns><c>true</c> if device is deleted; otherwise, <c>false</c>.</returns>
        public override bool Delete(POTS1 device)
        {
            // device.World must be set, or this throws NullReferenceException. Remove returns
            // false when the device is not in its world's collection, and then no deleted event is
            // raised.
            if (device.World.POTS1s.Remove(device) == true)
            {
                BaseManager.OnEntityDeleted(this, device);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
