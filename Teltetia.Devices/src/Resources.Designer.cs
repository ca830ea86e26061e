using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Teltetia.Devices
{
	/// <summary>
	/// Strongly typed access to the localized strings of this assembly.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Teltetia.Devices.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string IdAcknowledge { get { return ResourceManager.GetString("IdAcknowledge", resourceCulture); } }
		internal static string IdActivate { get { return ResourceManager.GetString("IdActivate", resourceCulture); } }
		internal static string IdAlarm { get { return ResourceManager.GetString("IdAlarm", resourceCulture); } }
		internal static string IdAllPass { get { return ResourceManager.GetString("IdAllPass", resourceCulture); } }
		internal static string IdBad { get { return ResourceManager.GetString("IdBad", resourceCulture); } }
		internal static string IdBandPass { get { return ResourceManager.GetString("IdBandPass", resourceCulture); } }
		internal static string IdBessel2nd { get { return ResourceManager.GetString("IdBessel2nd", resourceCulture); } }
		internal static string IdBessel3rd { get { return ResourceManager.GetString("IdBessel3rd", resourceCulture); } }
		internal static string IdBessel4th { get { return ResourceManager.GetString("IdBessel4th", resourceCulture); } }
		internal static string IdButterworth1st { get { return ResourceManager.GetString("IdButterworth1st", resourceCulture); } }
		internal static string IdButterworth2nd { get { return ResourceManager.GetString("IdButterworth2nd", resourceCulture); } }
		internal static string IdButterworth3rd { get { return ResourceManager.GetString("IdButterworth3rd", resourceCulture); } }
		internal static string IdButterworth4th { get { return ResourceManager.GetString("IdButterworth4th", resourceCulture); } }
		internal static string IdCtrlInAdc { get { return ResourceManager.GetString("IdCtrlInAdc", resourceCulture); } }
		internal static string IdCtrlInBistableHi { get { return ResourceManager.GetString("IdCtrlInBistableHi", resourceCulture); } }
		internal static string IdCtrlInBistableLo { get { return ResourceManager.GetString("IdCtrlInBistableLo", resourceCulture); } }
		internal static string IdCtrlInDecrementHi { get { return ResourceManager.GetString("IdCtrlInDecrementHi", resourceCulture); } }
		internal static string IdCtrlInDecrementLo { get { return ResourceManager.GetString("IdCtrlInDecrementLo", resourceCulture); } }
		internal static string IdCtrlInIncrementHi { get { return ResourceManager.GetString("IdCtrlInIncrementHi", resourceCulture); } }
		internal static string IdCtrlInIncrementLo { get { return ResourceManager.GetString("IdCtrlInIncrementLo", resourceCulture); } }
		internal static string IdCtrlInToggleHi { get { return ResourceManager.GetString("IdCtrlInToggleHi", resourceCulture); } }
		internal static string IdCtrlInToggleLo { get { return ResourceManager.GetString("IdCtrlInToggleLo", resourceCulture); } }
		internal static string IdCtrlOutPulseHi { get { return ResourceManager.GetString("IdCtrlOutPulseHi", resourceCulture); } }
		internal static string IdCtrlOutPulseLo { get { return ResourceManager.GetString("IdCtrlOutPulseLo", resourceCulture); } }
		internal static string IdCtrlOutStaticHigh { get { return ResourceManager.GetString("IdCtrlOutStaticHigh", resourceCulture); } }
		internal static string IdCtrlOutStaticHighMonitored { get { return ResourceManager.GetString("IdCtrlOutStaticHighMonitored", resourceCulture); } }
		internal static string IdCtrlOutStaticLow { get { return ResourceManager.GetString("IdCtrlOutStaticLow", resourceCulture); } }
		internal static string IdCtrlOutStaticLowMonitored { get { return ResourceManager.GetString("IdCtrlOutStaticLowMonitored", resourceCulture); } }
		internal static string IdEqOrder { get { return ResourceManager.GetString("IdEqOrder", resourceCulture); } }
		internal static string IdEqType { get { return ResourceManager.GetString("IdEqType", resourceCulture); } }
		internal static string IdFirst { get { return ResourceManager.GetString("IdFirst", resourceCulture); } }
		internal static string IdGood { get { return ResourceManager.GetString("IdGood", resourceCulture); } }
		internal static string IdHighPass { get { return ResourceManager.GetString("IdHighPass", resourceCulture); } }
		internal static string IdHighShelf { get { return ResourceManager.GetString("IdHighShelf", resourceCulture); } }
		internal static string IdInitialized { get { return ResourceManager.GetString("IdInitialized", resourceCulture); } }
		internal static string IdLinkwitzRiley4th { get { return ResourceManager.GetString("IdLinkwitzRiley4th", resourceCulture); } }
		internal static string IdLowPass { get { return ResourceManager.GetString("IdLowPass", resourceCulture); } }
		internal static string IdLowShelf { get { return ResourceManager.GetString("IdLowShelf", resourceCulture); } }
		internal static string IdMonitoredActiveLow { get { return ResourceManager.GetString("IdMonitoredActiveLow", resourceCulture); } }
		internal static string IdNone { get { return ResourceManager.GetString("IdNone", resourceCulture); } }
		internal static string IdNotch { get { return ResourceManager.GetString("IdNotch", resourceCulture); } }
		internal static string IdPagingPriorityEmergencyHigh { get { return ResourceManager.GetString("IdPagingPriorityEmergencyHigh", resourceCulture); } }
		internal static string IdPagingPriorityEmergencyLow { get { return ResourceManager.GetString("IdPagingPriorityEmergencyLow", resourceCulture); } }
		internal static string IdPagingPriorityEmergencyMedium { get { return ResourceManager.GetString("IdPagingPriorityEmergencyMedium", resourceCulture); } }
		internal static string IdPagingPriorityEmergencyUrgent { get { return ResourceManager.GetString("IdPagingPriorityEmergencyUrgent", resourceCulture); } }
		internal static string IdPagingPriorityHigh { get { return ResourceManager.GetString("IdPagingPriorityHigh", resourceCulture); } }
		internal static string IdPagingPriorityLow { get { return ResourceManager.GetString("IdPagingPriorityLow", resourceCulture); } }
		internal static string IdPagingPriorityMedium { get { return ResourceManager.GetString("IdPagingPriorityMedium", resourceCulture); } }
		internal static string IdPagingPriorityUrgent { get { return ResourceManager.GetString("IdPagingPriorityUrgent", resourceCulture); } }
		internal static string IdParametric { get { return ResourceManager.GetString("IdParametric", resourceCulture); } }
		internal static string IdSecond { get { return ResourceManager.GetString("IdSecond", resourceCulture); } }
		internal static string IdUnknown { get { return ResourceManager.GetString("IdUnknown", resourceCulture); } }
		internal static string IdVoipPromptSelectFrom { get { return ResourceManager.GetString("IdVoipPromptSelectFrom", resourceCulture); } }
		internal static string IdVoipPromptWelcome { get { return ResourceManager.GetString("IdVoipPromptWelcome", resourceCulture); } }
	}
}
