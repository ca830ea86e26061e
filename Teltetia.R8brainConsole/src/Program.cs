/*
 * Command-line entry point that takes exactly seven arguments, checks that the input file exists,
 * parses the other five numeric arguments as integers and passes them all to the native
 * r8b_execute call. A failed check, an exception from the call or an error flagged in the returned
 * buffer prints a message and returns -1. Success returns 0.
 */
using System;
using System.IO;
using System.Text;

namespace Teltetia.R8brainConsole
{
	public class Program
	{
		/// <summary>
		/// Capacity given to the StringBuilder that r8b_execute writes its error text into.
		/// </summary>
		private const int TR8BErrLength = 129;
		private static object _rateBrainLock = new object();

		private static int Main(string[] args)
		{
			if(args.Length == 0)
			{
				Console.WriteLine("Usage: Teltetia.R8brainConsole.exe <InFile> <OutFile> <OutRate> <BitDepth> <Quality> <PreAllocate> <CancelFlag>");
				return -1;
			}

			if(args.Length == 7)
			{
				string inFile = args[0];
				if(!File.Exists(inFile))
				{
					Console.WriteLine(inFile + " does not exist!");
					return -1;
				}

				string outFile = args[1];
				int outRate = -1;
				if(!Int32.TryParse(args[2], out outRate))
				{
					Console.WriteLine(args[2] + " is not a valid output sample rate!");
					return -1;
				}

				int outDepth = -1;
				if(!Int32.TryParse(args[3], out outDepth))
				{
					Console.WriteLine(args[3] + " is not a valid output bit depth!");
					return -1;
				}

				int outQuality = -1;
				if(!Int32.TryParse(args[4], out outQuality))
				{
					Console.WriteLine(args[4] + " is not a valid output quality value!");
					return -1;
				}

				int preAlloc = -1;
				if(!Int32.TryParse(args[5], out preAlloc))
				{
					Console.WriteLine(args[5] + " is not a valid preallocation size!");
					return -1;
				}

				int cancelFlag = -1;
				if(!Int32.TryParse(args[6], out cancelFlag))
				{
					Console.WriteLine(args[6] + " is not a valid cancel flag value!");
					return -1;
				}

				StringBuilder error = new StringBuilder(TR8BErrLength);

				// The native call and the reading of its error buffer both run under one static
				// lock, so within this process only one r8b_execute runs at a time.
				lock(_rateBrainLock)
				{
					try
					{
						// cancelFlag is passed by reference. The callback and its parameter are
						// both passed as null.
						UnsafeNativeMethods.r8b_execute(inFile, outFile, outRate, outDepth, outQuality, preAlloc, ref cancelFlag, null, null, error);
					}
					catch(Exception ex)
					{
						Console.WriteLine("WaveFileConverter::Convert::r8b_execute failed: " + ex.ToString());
						return -1;
					}

					string rateBrainError = error.ToString();
					if(!String.IsNullOrEmpty(rateBrainError) && rateBrainError[0] == 0x01)
					{
						Console.WriteLine("WaveFileConverter::Convert::r8b_execute failed: " + rateBrainError.Substring(1));
						return -1;
					}
				}

				return 0;
			}

			Console.WriteLine("Invalid number of arguments");
			return -1;
		}
	}
}
