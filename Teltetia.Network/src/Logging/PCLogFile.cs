using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Globalization;

using Teltetia.Network.Time;
using Teltetia.Devices;
using Teltetia.Network.Settings;

namespace Teltetia.Network.Logging
{
	/// <summary>
	/// This class is a static class with methods to 
	/// read and parse PC Console log files
	/// </summary>
	public static class PCLogFile
	{ 

		/// <summary>
		/// The number of characters to follow an entry
		/// </summary>
		public const int NumberOfCharactersPerLineEntry=130;

		/// <summary>
		/// Column offsets of each field within a fixed-width log line, read in this order with one
		/// space between fields.
		/// </summary>
		private const int TimeTPosition=0;
		private const int TimeInASCIIPosition=1;
		private const int DeviceTypeIdPosition=2;
		private const int SequencePosition=3;
		private const int CategoryPosition=4;
		private const int SeverityPosition=5;
		private const int MessagePosition=6;
		private const int NumberOfFields=7;
		/// <summary>
		/// Widths in characters; a full line is 10+1+24+1+13+1+10+1+4+1+3+1+60 = 130, matching
		/// NumberOfCharactersPerLineEntry.
		/// </summary>
		private const int TimeTLength=10;
		private const int TimeInASCIILength=24;
		/// <summary>
		/// Older lines pad the device field to 11 characters, newer ones to 13; the parser tries 11
		/// first and falls back to 13.
		/// </summary>
		private const int DeviceTypeIdLengthV16=11;
		private const int DeviceTypeIdLength=13;
		private const int SequenceLength=10;
		private const int CategoryLength=4;
		private const int SeverityLength=3;
		private const int MessageLength=60;

		private static string[] deviceTypeStrings;
		private static DeviceType[] deviceTypes;

		/// <summary>
		/// Enum names ending in "CV" are trimmed so that a log name without the suffix still
		/// matches the enum value at the same index.
		/// </summary>
		static PCLogFile()
		{
			deviceTypeStrings=Enum.GetNames(typeof(DeviceType));
			deviceTypes=(DeviceType[])Enum.GetValues(typeof(DeviceType));

			for(int i=0;i<deviceTypeStrings.Length;i++)
			{
				// deviceTypeStrings and deviceTypes stay index-aligned because both come from the
				// same enum in the same order and only the strings are edited in place.
				if(deviceTypeStrings[i].EndsWith("CV"))
				{
					deviceTypeStrings[i]=deviceTypeStrings[i].Substring(0,deviceTypeStrings[i].Length-2);
				}
			}
		}

		/// <summary>
		/// A method used to convert any PC console log file into 
		/// a list of <see cref="LogFileEntry"/> objects.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		static public List<LogFileEntry> ExtractPCLogFileEntries(Stream stream)
		{
			// Entries parsed before a failure to read are kept; every outer catch below returns this
			// partial list instead of throwing.
			List<LogFileEntry> entries=new List<LogFileEntry>();

			try
			{
				// All entries from one call share one arrival time, taken once before reading
				// starts.
				DateTime arrivalTime=System.DateTime.Now;
				TextReader reader=new StreamReader(stream);
				string inputLine=reader.ReadLine();

				// Reading goes on to the end of stream; an empty line, one too short for its fields or
				// one whose fields do not parse is skipped, and the lines after it are still read.
				while(inputLine!=null)
				{
					try
					{
						string[] fields=new string[NumberOfFields];
						int startIndex=0;

						fields[TimeTPosition]=inputLine.Substring(startIndex, TimeTLength);
						startIndex+=TimeTLength;
						// Skip the space 
						startIndex+=1;
						fields[TimeInASCIIPosition]=inputLine.Substring(startIndex, TimeInASCIILength);
						startIndex+=TimeInASCIILength;
						// Skip the space 
						startIndex+=1;
						// If a closing bracket falls within the first 11 characters, the line uses the
						// 11-wide device field; otherwise it is re-read as 13 wide and the cursor
						// moves by 13.
						fields[DeviceTypeIdPosition]=inputLine.Substring(startIndex, DeviceTypeIdLengthV16);

						if(fields[DeviceTypeIdPosition].IndexOf(']')>0)
						{
							startIndex+=DeviceTypeIdLengthV16;
						}
						else
						{
							fields[DeviceTypeIdPosition]=inputLine.Substring(startIndex, DeviceTypeIdLength);
							startIndex+=DeviceTypeIdLength;
						}

						// Skip the space 
						startIndex+=1;
						fields[SequencePosition]=inputLine.Substring(startIndex, SequenceLength);
						startIndex+=SequenceLength;
						// Skip the space 
						startIndex+=1;
						fields[CategoryPosition]=inputLine.Substring(startIndex, CategoryLength);
						startIndex+=CategoryLength;
						// Skip the space 
						startIndex+=1;
						fields[SeverityPosition]=inputLine.Substring(startIndex, SeverityLength);
						startIndex+=SeverityLength;
						// Skip the space 
						startIndex+=1;

						// A short final field is accepted: the message takes up to 60 characters, or
						// fewer if the line ends sooner. A line too short for the earlier fields makes
						// Substring throw ArgumentOutOfRangeException, which skips that line.
						int numberOfRemainingCharactersToGrab=Math.Min(MessageLength, inputLine.Length-startIndex);
						fields[MessagePosition]=inputLine.Substring(startIndex,numberOfRemainingCharactersToGrab);
						// Skip this message
						startIndex+=numberOfRemainingCharactersToGrab;

						LogFileEntry logFileEntry=new LogFileEntry();
						int timeT=Int32.Parse(fields[TimeTPosition]);
						// The first field holds seconds since KermitTime.TheEpoch.
						logFileEntry.TimeOfEntry=KermitTime.TheEpoch.AddSeconds((double)timeT);
						logFileEntry.ArrivalTime=arrivalTime;
						logFileEntry.Device=ExtractDeviceTypeId(fields[DeviceTypeIdPosition]);
						logFileEntry.SequenceNumber=UInt32.Parse(fields[SequencePosition]);
						logFileEntry.Severity=(LogEventSeverity)Byte.Parse(fields[SeverityPosition]);
						// The category is written as four hex digits, e.g. "001A" parses to 26.
						logFileEntry.Category=(LogEventCategory)UInt16.Parse(fields[CategoryPosition], System.Globalization.NumberStyles.HexNumber);
						logFileEntry.Message=fields[MessagePosition];

						entries.Add(logFileEntry);
					}
					catch(IndexOutOfRangeException exception)
					{
						System.Diagnostics.Debug.Print("Failed to extract a valid log file entry from the input: '" + inputLine + "'");
						System.Diagnostics.Debug.Print(exception.Message);
						System.Diagnostics.Debug.Print(exception.StackTrace);
						System.Diagnostics.Debug.Print(exception.InnerException!=null? exception.InnerException.Message : "Inner Exception is Null");
						System.Diagnostics.Debug.Print("Continuing");
					}
					catch(ArgumentOutOfRangeException exception)
					{
						System.Diagnostics.Debug.Print("Skipped a log line too short for its fields: '" + inputLine + "' " + exception.Message);
					}
					catch(FormatException exception)
					{
						System.Diagnostics.Debug.Print("Skipped a log line whose fields do not parse: '" + inputLine + "' " + exception.Message);
					}
					catch(OverflowException exception)
					{
						System.Diagnostics.Debug.Print("Skipped a log line whose fields do not parse: '" + inputLine + "' " + exception.Message);
					}

					inputLine=reader.ReadLine();
				}
			}
			catch(ArgumentNullException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(ArgumentOutOfRangeException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(ArgumentException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(IOException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(OutOfMemoryException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(ObjectDisposedException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(OverflowException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}
			catch(FormatException exception)
			{
				System.Diagnostics.Debug.Print(exception.Message);

				return entries;
			}

			return entries;
		}

		/// <summary>
		/// Parses a device field such as "[Name:1Ah]": brackets, colon, spaces and 'h' are
		/// separators, so the id "1A" becomes 26 and the name becomes the type. A type name
		/// containing a lowercase 'h' is also split at it.
		/// </summary>
		private static DeviceTypeId ExtractDeviceTypeId(string deviceString)
		{
			string[] fields=deviceString.Split(new char[]{'[', ':', ' ', ']', 'h'}, StringSplitOptions.RemoveEmptyEntries);

			// The id stays 0 when it is missing or not valid hex, because the TryParse result is
			// ignored.
			byte deviceId=0;
			if(fields.Length>=2)
			{
				Byte.TryParse(fields[1], System.Globalization.NumberStyles.HexNumber, null, out deviceId);
			}

			// Hyphens are removed so that "A-B" is compared as "AB" against the trimmed enum
			// names.
			fields=fields[0].Split(new Char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);

			string deviceTypeString=String.Join("", fields);
			DeviceType deviceType=0;

			for(int i=0; i<deviceTypeStrings.Length; i++)
			{
				if(deviceTypeStrings[i]==deviceTypeString)
				{
					deviceType=deviceTypes[i];
					break;
				}
			}

			// A value of 0 means no enum name matched, so the name is passed on to
			// SystemLogDeviceType.
			if(deviceType==0)
			{
				deviceType=SystemLogDeviceType.GetDeviceType(deviceTypeString);
			}

			return new DeviceTypeId(deviceType, deviceId);
		}

		/// <summary>
		/// Generate a PC Console 1.6 compatible line for the log file.
		/// </summary>
		/// The entry returned is intended to allow your device to generate 
		/// log file entries compatible with the PC Console...
		/// <param name="timeOfEntry"></param>
		/// <param name="device"></param>
		/// <param name="severity"></param>
		/// <param name="category"></param>
		/// <param name="sequenceNumber"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		static public string GeneratePCLogEntry(DateTime timeOfEntry, DeviceTypeId device, uint sequenceNumber, LogEventCategory category, LogEventSeverity severity, string message)
		{
			// Append the TimeT
			StringBuilder fileEntry=new StringBuilder();


			// Produces the 130-character line that ExtractPCLogFileEntries reads back, with the
			// device field padded to the 11-wide older layout.
			fileEntry.Append(KermitTime.ConvertToTimeTFromDateTime(timeOfEntry).ToString("0000000000"));
			fileEntry.Append(" ");

			// Append the time in ASCII
			fileEntry.Append(timeOfEntry.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture));
			fileEntry.Append(" ");

			// Append the device and it's id
			fileEntry.Append(string.Format("{0,11}", "[" + device.DeviceType.ToString() +":" + device.DeviceIdToHexString() + "h]"));
			fileEntry.Append(" ");

			// Append the sequence number
			fileEntry.Append(sequenceNumber.ToString("0000000000"));
			fileEntry.Append(" ");

			// Append the category
			fileEntry.Append(((UInt16)category).ToString("X4"));
			fileEntry.Append(" ");

			// Append the severity
			fileEntry.Append(string.Format("{0,3}",(Byte)severity));
			fileEntry.Append(" ");

			// Append the message
			fileEntry.Append(string.Format("{0,-60}",message.Substring(0, Math.Min(message.Length, MessageLength))));

			return fileEntry.ToString();
		}

	}
}
