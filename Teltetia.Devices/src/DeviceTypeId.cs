/*
 * Identifies a device by its type plus a one-byte ID, with value equality over both fields. Its
 * text form "TYPE:HH" is what Parse reads back, so ToString, GetHashCode and Parse have to stay in
 * step.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Teltetia.Devices {
/// <summary>
/// POD struct for maintaining system uniqueness for interconnected devices.
/// </summary>
[Serializable]
[DebuggerDisplay("[Type: {DeviceType.ToString()}; Id: {DeviceId.ToString(\"X2\")}]")]
public struct DeviceTypeId {
	public DeviceType DeviceType;
	public byte DeviceId;

	public DeviceTypeId(DeviceType devType, byte id)
	{
		this.DeviceType = devType;
		this.DeviceId = id;
	}

	public static bool operator==(DeviceTypeId device1, DeviceTypeId device2)
	{
		if (device1.DeviceId == device2.DeviceId &&
		    device1.DeviceType == device2.DeviceType)
			return true;
		return false;
	}

	public static bool operator !=(DeviceTypeId device1, DeviceTypeId device2)
	{
		return !(device1 == device2);
	}

	public override bool Equals(object obj)
	{
		if (obj is DeviceTypeId) {
			DeviceTypeId dev = (DeviceTypeId) obj;
			return this == dev;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Hashes the text form, which includes both fields, so values that compare equal always
		// hash alike.
		return ToString().GetHashCode();
	}

	public override string ToString()
	{
		return String.Format("{0}:{1}", DeviceType, DeviceIdToHexString());
	}

	/// <summary>
	/// Returns Empty for null, blank or input without exactly one colon. An unknown type name or
	/// bad hex still throws.
	/// </summary>
	public static DeviceTypeId Parse(String s)
	{
		DeviceTypeId result = Empty;
		if (!String.IsNullOrWhiteSpace(s)) {
			string[] parts = s.Split(':');
			if (parts.Length == 2) {
				DeviceType dt = (DeviceType)Enum.Parse(typeof(DeviceType), parts[0]);
				Byte id = Byte.Parse(parts[1], NumberStyles.AllowHexSpecifier);
				
				result.DeviceType = dt;
				result.DeviceId = id;
			}
		}
		return result;
	}
	
	public static DeviceTypeId Empty
	{
		get
		{
			return new DeviceTypeId(DeviceType.NONE, 0);
		}
	}

	// returns the ID as a two byte hex string
	public String DeviceIdToHexString()
	{
		// A byte always gives exactly two uppercase hex digits; for example, 10 gives "0A", which
		// is the form Parse expects after the colon.
		return DeviceId.ToString("X2");
	}
}
}
