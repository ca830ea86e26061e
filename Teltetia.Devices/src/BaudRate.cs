namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the possitble baud rate settings for a serial link.
	/// </summary>
	public enum BaudRate
	{
		/// <summary>
		/// 300 bits per second bit rate
		/// </summary>
		Baud300 = 300,

		/// <summary>
		/// 1200 bits per second bit rate
		/// </summary>
		Baud1200 = 1200,

		/// <summary>
		/// 2400 bits per second bit rate
		/// </summary>
		Baud2400 = 2400,

		/// <summary>
		/// 4800 bits per second bit rate.
		/// </summary>
		Baud4800 = 4800,

		/// <summary>
		/// 9600 bits per second bit rate.
		/// </summary>
		Baud9600 = 9600,

		/// <summary>
		/// 19200 bits per second bit rate.
		/// </summary>
		Baud19200 = 19200,

		/// <summary>
		/// 38400 bits per second bit rate.
		/// </summary>
		Baud38400 = 38400,

		/// <summary>
		/// 57600 bits per second bit rate.
		/// </summary>
		Baud57600 = 57600,

		/// <summary>
		/// 115200 bits per second bit rate.
		/// </summary>
		Baud115200 = 115200,
	}
}
