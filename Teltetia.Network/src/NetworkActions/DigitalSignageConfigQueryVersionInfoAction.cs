using System;
using Teltetia.Devices;
using System.Net;
using Teltetia.Network.Settings;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkInterface;
using System.Globalization;

namespace Teltetia.Network.NetworkActions
{
	/// <summary>
	/// Sends the "QG" command to a device on TCP port 8030 and parses the reply into a generation
	/// date and config version.
	/// </summary>
	public class DigitalSignageConfigQueryVersionInfoAction : TCPSocketProtocolAction
	{
		private enum DigitalSignageConfigQueryVersionInfoActionStates
		{
			WaitingToExecute,
			Done
		}

		private DigitalSignageConfigQueryVersionInfoActionStates _digitalSignageConfigQueryVersionInfoState;
		private DigitalSignageConfigVersionInfo _digitalSignageConfigVersionInfo = new DigitalSignageConfigVersionInfo();

		public DateTime DateofGeneration
		{
			get
			{
				return _digitalSignageConfigVersionInfo.DateOfGeneration;
			}
			private set
			{
				_digitalSignageConfigVersionInfo.DateOfGeneration = value;
			}
		}

		public ConfigId ConfigVersion
		{
			get
			{
				return _digitalSignageConfigVersionInfo.ConfigVersion;
			}
			private set
			{
				_digitalSignageConfigVersionInfo.ConfigVersion = value;
			}
		}

		private DigitalSignageConfigQueryVersionInfoActionStates State
		{
			get
			{
				return _digitalSignageConfigQueryVersionInfoState;
			}
		}

		public DigitalSignageConfigQueryVersionInfoAction(byte world, DeviceTypeId mb1, IPAddress ip)
		{
			World = world;
			Device = mb1;
			IP = ip;
			Port = 8030;
		}

		/// <summary>
		/// Returns true when the reply is understood. "FAILED" still counts as understood but marks
		/// the action failed; "BAD", empty replies and any field count other than 4 or 6 return
		/// false.
		/// </summary>
		internal static bool ParseDigitalSignageConfigVersionResponse(string response, NetworkAction action, DigitalSignageConfigVersionInfo digitalSignageConfigVersion)
		{
			bool retVal;

			if (String.IsNullOrEmpty(response) == false)
			{
				// Uppercased so "failed" and "bad" match the literals below.
				response = response.ToUpper(CultureInfo.InvariantCulture);

				if (response == "FAILED")
				{
					retVal = true;
					if (action != null)
					{
						action.SetStatusBit(NetworkActionStatus.Failed);
					}
				}
				else if (response == "BAD")
				{
					retVal = false;
				}
				else
				{
					// Runs of spaces collapse, so repeated spaces still give 4 or 6 fields.
					string[] subStrings = (response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries));
					if (subStrings.Length == 4)
					{
						digitalSignageConfigVersion.DateOfGeneration = ExtractDateTime(subStrings[0]);
						// The 4-field form carries no pending version, so it gets false and 0 for
						// those two fields.
						digitalSignageConfigVersion.ConfigVersion = new ConfigId(ExtractUInt32(subStrings[1]), ExtractDateTime(subStrings[2]), ExtractDateTime(subStrings[3]), false, 0);
						retVal = true;
					}
					else if (subStrings.Length == 6)
					{
						digitalSignageConfigVersion.DateOfGeneration = ExtractDateTime(subStrings[0]);
						digitalSignageConfigVersion.ConfigVersion = new ConfigId(ExtractUInt32(subStrings[1]), ExtractDateTime(subStrings[2]), ExtractDateTime(subStrings[3]), ExtractYesOrNo(subStrings[4]), ExtractUInt32(subStrings[5]));
						retVal = true;
					}
					else
					{
						retVal = false;
					}
				}
			}
			else
			{
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Function to parse the return text from the MS1 for "what version of the config do you have"?
		/// </summary>
		/// <remarks>
		/// The response is going to be in the form "HH:MM:SS 12-09-2008 1604 14:18:34 22-01-2009"
		/// corresponding to the Date of Generation, Version Number,  Date of Last Write and Time of Last write
		/// or the same with two more fields to indicated if a version is waiting to take effect, and at what time.
		/// Returns false if the text is unparsable. The string "FAILED" is accepted as a reply but marks
		/// the action as failed.
		/// </remarks>
		/// <param name="response"></param>
		/// <returns></returns>
		private bool ParseDigitalSignageConfigVersionResponse(string response)
		{
			return ParseDigitalSignageConfigVersionResponse(response, this, _digitalSignageConfigVersionInfo);
		}

		#region Network Actions
		private bool QueryVersion()
		{
			string command = "QG" + "\r\n";

			return SendSingleCommand(command, new ParseResponseDelegate(ParseDigitalSignageConfigVersionResponse));
		}
		#endregion

		#region Execute Network Action

		protected override void RunNetworkActionStateMachine()
		{
			while (State != DigitalSignageConfigQueryVersionInfoActionStates.Done)
			{
				switch (State)
				{
					case DigitalSignageConfigQueryVersionInfoActionStates.WaitingToExecute:
						{
							// A false result leaves the state unchanged, so the query repeats
							// until it succeeds or the retry limit is passed.
							if (QueryVersion() == true)
							{
								SetStatusBit(NetworkActionStatus.Finished);
								ChangeDigitalSignageConfigQueryVersionInfoState(DigitalSignageConfigQueryVersionInfoActionStates.Done);
							}
							break;
						}
				}

				// have we given up?
				if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
				{
					// A destination-offline status is kept as the reason rather than too many
					// retries.
					if (IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline) == false)
					{
						SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
					}

					SetStatusBit(NetworkActionStatus.Finished);
				}

				if (IsFinished == true)
				{
					return;
				}
			}
		}

		private void ChangeDigitalSignageConfigQueryVersionInfoState(DigitalSignageConfigQueryVersionInfoActionStates newState)
		{
			_digitalSignageConfigQueryVersionInfoState = newState;
		}

		#endregion
	}
}
