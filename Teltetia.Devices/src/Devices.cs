namespace Teltetia.Devices {

	using System;

// Note: these labels have to identical the ones in the C++ DeviceStrings class.
public static class Devices {
	/// <summary>
	/// These strings are matched exactly, and case-sensitively, by GetDeviceType. Changing one
	/// breaks parsing of stored or received names.
	/// </summary>
	public const string ds10 = "DS-10";
	public const string ds4 = "DS-4";
	public const string ws10 = "WS-10";
	public const string ws4 = "WS-4";
	public const string lsi = "LSI-16";
	public const string vi6 = "VI-6";
	public const string vo4 = "VO-4";
	public const string vo4e = "VO-4e";
	public const string gpio1 = "GPIO-1";
	public const string wr1 = "WR-1";
	public const string ms1 = "MS-1";
	public const string va8600 = "VA-8600";
	public const string va8150CV = "VA-8150CV";
	public const string va4300CV = "VA-4300CV";
	public const string va4030 = "VA-4030";
	public const string va2060 = "VA-2060";
	public const string eld = "ELD-1";
	public const string tts1 = "TTS-1";
	public const string anc = "ANC-1";
	public const string vi8 = "VI-8";
	public const string voip1 = "VoIP-1";
	public const string pots1 = "POTS-1";
	public const string none = "NONE";

	static public string GetDeviceString(DeviceType dt)
	{
		// DeviceType values with no case here, such as GUI, map to "UNKNOWN?". That text does not
		// parse back in GetDeviceType.
		switch(dt){
		
		case DeviceType.DS10: return ds10;
		case DeviceType.DS4: return ds4;	
		case DeviceType.WS10: return ws10;	
		case DeviceType.WS4: return ws4;	
		case DeviceType.LSI: return lsi;	
		case DeviceType.VI6: return vi6;
		case DeviceType.VI8: return vi8;
		case DeviceType.VO4: return vo4;	
		case DeviceType.WR1: return wr1;	
		case DeviceType.MS1: return ms1;	
		case DeviceType.VA8600: return va8600;	
		case DeviceType.VA8150CV: return va8150CV;	
		case DeviceType.VA4300CV: return va4300CV;	
		case DeviceType.VA4030: return va4030;	
		case DeviceType.VA2060: return va2060;
		case DeviceType.ELD: return eld;	
		case DeviceType.TTS1: return tts1;	
		case DeviceType.ANC: return anc;
		case DeviceType.NONE: return none;
		case DeviceType.VO4e: return vo4e;
		case DeviceType.GPIO1: return gpio1;
		case DeviceType.VoIP1: return voip1;
		case DeviceType.POTS1: return pots1;
		default: return "UNKNOWN?";
		}

	}
	
	static public DeviceType GetDeviceType(string dev)
	{
		// Exact, case-sensitive match. Any other string, null or "NONE" gives DeviceType.NONE, so
		// an unknown name cannot be told apart from NONE.
		switch(dev){
		
		case ds10: return DeviceType.DS10;
		case ds4: return DeviceType.DS4;	
		case ws10: return DeviceType.WS10;	
		case ws4: return DeviceType.WS4;	
		case lsi: return DeviceType.LSI;
		case vi6: return DeviceType.VI6;
		case vi8: return DeviceType.VI8;
		case vo4: return DeviceType.VO4;	
		case wr1: return DeviceType.WR1;	
		case ms1: return DeviceType.MS1;	
		case va8600: return DeviceType.VA8600;	
		case va8150CV: return DeviceType.VA8150CV;	
		case va4300CV: return DeviceType.VA4300CV;	
		case va4030: return DeviceType.VA4030;	
		case va2060: return DeviceType.VA2060;
		case eld: return DeviceType.ELD;	
		case tts1: return DeviceType.TTS1;	
		case anc: return DeviceType.ANC;
		case vo4e: return DeviceType.VO4e;
		case gpio1: return DeviceType.GPIO1;
		case voip1: return DeviceType.VoIP1;	
		case pots1: return DeviceType.POTS1;	
		default: return DeviceType.NONE;
		}
	}
	
	/// <summary>
	/// Returns true if device1 is a higher priority device than device2.
	/// </summary>
	static public bool HigherPriorityDevice(DeviceTypeId device1, DeviceTypeId device2) {
		// A lower numeric DeviceType ranks higher, and the DeviceId only decides between devices
		// of the same type. Reordering the DeviceType enum changes priority.
		if (device1.DeviceType != device2.DeviceType)
			return Convert.ToByte(device1.DeviceType) < Convert.ToByte(device2.DeviceType);
			
		// Within one type, the lower id wins. Equal devices return false either way round.
		return device1.DeviceId < device2.DeviceId;
	}
	
	static public bool DeviceIsAGUI(DeviceTypeId device) {
		return device.DeviceType == DeviceType.GUI;
	}
	
	static public bool DeviceCanAlwaysUpdateBootloader(DeviceTypeId device) {
		return DeviceCanAlwaysUpdateBootloader(device.DeviceType);
	}

	/// <summary>
	/// Finds out if this device type can update its bootloader when the system indicates bootloader update is allowed
	/// </summary>
	/// <param name="deviceType">The device type of interest</param>
	/// <returns>Whether the device can always update its bootloader or not.  If this is the case, then regardless
	/// of whether the system has bootloader updates allowed, the update process will target the bootloader.
	/// In addition to just returning true/false, it will NOT display to the user in any way that the main 
	/// application is being updated, but instead it will simply say that the bootloader is being updated to the
	/// new version.</returns>
	static public bool DeviceCanAlwaysUpdateBootloader(DeviceType deviceType)
	{
		// A true result makes an update target the bootloader even when the system does not allow
		// bootloader updates.
		switch(deviceType)
		{
			// these are the problematic devices.  They have had trouble with the main app end up corrupt so we
			// have decided to always update the bootloader in these cases.
			case DeviceType.VA8600:
			case DeviceType.VA8150CV:
			case DeviceType.VA4300CV:
			case DeviceType.VA4030:
			case DeviceType.VA2060:
			case DeviceType.VO4e:
			case DeviceType.VI8:
			case DeviceType.VoIP1:
			case DeviceType.POTS1:
				return true;
			default:
				return false;
		}
	}

	static public bool DeviceIsIdSwitchless(DeviceTypeId device) {
		switch(device.DeviceType) {
		
		case DeviceType.ELD:
			
			return true;
		
		default:
			return false;
		}
	}

	/// <summary>
	/// Written as an exclusion list: any DeviceType not listed, including ones added later, counts
	/// as CobraNet.
	/// </summary>
	static public bool IsCobraNetDevice(DeviceType deviceType) {
		switch (deviceType) {
		case DeviceType.LSI:
		case DeviceType.MS1:
		case DeviceType.WR1:
		case DeviceType.GUI:
		case DeviceType.GPIO1:
		case DeviceType.ELD:
		case DeviceType.TTS1:
			return false;
		default:
			return true;
		}
	}
}
}
