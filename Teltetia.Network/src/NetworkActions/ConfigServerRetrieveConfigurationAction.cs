/*
 * Fetches a list of named config blocks from an MS1 over FTP, parses each one into a
 * ConfigBlockBase and stores it by name. The constructor records the connection details and marks
 * the action Initialised. RunNetworkActionStateMachine then opens one FTPConnection and requests
 * the blocks in list order, moving to the next one only when the reply is non-null and resetting
 * the retry counter after each success. If one block keeps failing, the action ends with
 * FailedTooManyRetries, and AbortAction can end it from outside. When the action finishes, it
 * unregisters itself from ConfigServerService.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.FTP;
using System.Net;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
	public class ConfigServerRetrieveConfigurationAction : NetworkAction, IConfigAction
	{
		/// <summary>
		/// Starts at WaitingToExecute, the enum's default value, so the first pass of the state
		/// machine opens the connection.
		/// </summary>
		private ConfigServerRetrieveConfigurationAction.ConfigServerFTPRetrieveConfigurationActionState _configServerFTPRetrieveConfigState;
		/// <summary>
		/// Index of the next block in ConfigBlocks to fetch, which is also the number of blocks
		/// already stored.
		/// </summary>
		private int _currentConfigBlock;
		private List<string> _configBlocks;
		private Dictionary<string, ConfigBlockBase> _retreivedConfigBlocks;
		private IPAddress _ipAddress;
		private string _username;
		private string _password;
		private FTPConnection _ftpConnection;
		private DeviceTypeId _ms1;
		private int _portNumber;
		private bool _enableSsl;

		private enum ConfigServerFTPRetrieveConfigurationActionState
		{
			WaitingToExecute,
			WaitingToFinishConfigBlockRetrievals,
			WaitingToFinishConfigFileRetrievals,
			Abort,
			Done
		}

		public string Password
		{
			get
			{
				return _password;
			}
			private set
			{
				_password = value;
			}
		}

		public string Username
		{
			get
			{
				return _username;
			}
			private set
			{
				_username = value;
			}
		}

		public IPAddress IPAddress
		{
			get
			{
				return _ipAddress;
			}
			private set
			{
				_ipAddress = value;
			}
		}

		public List<string> ConfigBlocks
		{
			get
			{
				return _configBlocks;
			}
		}

		public DeviceTypeId MS1
		{
			get
			{
				return _ms1;
			}
			private set
			{
				_ms1 = value;
			}
		}

		private FTPConnection Connection
		{
			get
			{
				return _ftpConnection;
			}
			set
			{
				_ftpConnection = value;
			}
		}

		/// <summary>
		/// Created on first read and keyed by block names from ConfigBlocks, so a name listed twice
		/// makes Dictionary.Add throw when it is fetched the second time.
		/// </summary>
		public Dictionary<string, ConfigBlockBase> RetreivedConfigBlocks
		{
			get
			{
				if (_retreivedConfigBlocks == null)
					_retreivedConfigBlocks = new Dictionary<string, ConfigBlockBase>();

				return _retreivedConfigBlocks;
			}
		}

		public ConfigServerRetrieveConfigurationAction(
			byte world,
			DeviceTypeId mb1,
			IPAddress ipAddress,
			int portNumber,
			string username,
			string password,
			bool enableSsl,
			List<string> configBlocks)
		{
			World = world;

			_configBlocks = configBlocks;
			MS1 = mb1;
			IPAddress = ipAddress;
			Username = username;
			Password = password;
			_portNumber = portNumber;
			_enableSsl = enableSsl;

			SetStatusBit(NetworkActionStatus.Initialised);
		}

		protected override void RunNetworkActionStateMachine()
		{
			// Each pass runs one state step and then checks the retry limit and the finished flag;
			// the normal exit is the return inside the loop.
			while (_configServerFTPRetrieveConfigState != ConfigServerFTPRetrieveConfigurationActionState.Done)
			{
				switch (_configServerFTPRetrieveConfigState)
				{
					case ConfigServerFTPRetrieveConfigurationActionState.WaitingToExecute:

						// Connect to the MS1.
						Connection = new FTPConnection(IPAddress, _portNumber, Username, Password, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentConfigBlocksFolder, _enableSsl);
						ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState.WaitingToFinishConfigBlockRetrievals);
						break;

					case ConfigServerFTPRetrieveConfigurationActionState.WaitingToFinishConfigBlockRetrievals:
						if (_currentConfigBlock < ConfigBlocks.Count)
						{
							// RetryCount counts attempts on the current block only, because it is
							// reset after each successful fetch.
							RetryCount++;
							byte[] data = Connection.RetreiveFileFromServer(ConfigBlocks[_currentConfigBlock].ToString());
							if (data != null)
							{
								RetreivedConfigBlocks.Add(ConfigBlocks[_currentConfigBlock].ToString(), ConfigBlockFactory.GenerateConfigBlock(data, 0));

								_currentConfigBlock++;
								ResetRetryCounter();
								// Integer percentage of blocks fetched; with three blocks it reads
								// 33, 66 and then 100.
								PercentageComplete = (_currentConfigBlock * 100) / (ConfigBlocks.Count);
							}
							else
							{
								// The index is not advanced here, so the next pass requests the
								// same block again and adds to RetryCount.
								NetworkServiceConsole.LogToConsole(
									this,
									"Unable to retrieve CFB: " + ConfigBlocks[_currentConfigBlock].ToString() + " from MS1: " +
										MS1.ToString() + " " + IPAddress.ToString());
							}
						}
						else
						{
							// An empty ConfigBlocks list reaches this branch at its first check
							// and finishes with nothing retrieved.
							ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState.Done);
							SetStatusBit(NetworkActionStatus.Finished);
						}
						break;
					case ConfigServerFTPRetrieveConfigurationActionState.Abort:
						ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState.Done);
						break;
				}

				// This is an equality test, so with a limit of 3 the third consecutive failed
				// attempt on one block ends the action as FailedTooManyRetries.
				if (RetryCount == NetworkSettingsProvider.Settings.DefaultRetryLimit)
				{
					SetStatusBit(
						NetworkActionStatus.FailedTooManyRetries);

					SetStatusBit(
						NetworkActionStatus.Finished);

					ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState.Done);
				}

				// Finished is set by success, by retry exhaustion or by AbortAction, and in each
				// case the action removes itself from ConfigServerService before returning.
				if (IsFinished)
				{
					ConfigServerService.UnregisterConfigAction(this);
					return;
				}
			}
		}

		private void ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState newState)
		{
			_configServerFTPRetrieveConfigState = newState;
		}

		/// <summary>
		/// Marks the action Failed and Finished and moves the state to Abort; the running loop sees
		/// the finished flag at the end of its current pass, then unregisters and returns.
		/// </summary>
		public void AbortAction()
		{
			ChangeConfigServerFTPExtractActionState(ConfigServerFTPRetrieveConfigurationActionState.Abort);
			SetStatusBit(NetworkActionStatus.Failed);
			SetStatusBit(NetworkActionStatus.Finished);
		}
	}
}
