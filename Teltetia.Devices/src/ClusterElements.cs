/*
 * Cluster elements, numbered 0 to 4 in declared order.
 */
namespace Teltetia.Devices
{
	public enum ClusterElements
	{
		LF,
		MF,
		MF1,
		MF2,
		HF
	}
}
