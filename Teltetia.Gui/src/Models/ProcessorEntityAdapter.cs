using System;
using System.Drawing;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// This class is a Adapter representing processors in the network.  
   /// The public interface of this class consists of the public properties and public 
   /// methods inherited from the base class, but defined here in order to provide processor specific behavior.
   /// </summary>
   public class ProcessorEntityAdapter : HardwareEntityAdapter
   {
      #region Private Fields

      /// <summary>
      /// Flag indicating whether this device is connected to the default interworld tunnel.
      /// </summary>
      private bool interworldTunnelConnected = false;
      /// <summary>
      /// Flag indicating whether the other devices in this device's interworld tunnel specify
      /// a different version of the tunnel than this device specifies.
      /// </summary>
      private bool interworldTunnelMismatch = false;
      #endregion

      #region Public Properties

      /// <summary>
      /// Gets or sets the flag indicating whether this device is connected to the default interworld tunnel.
      /// </summary>
      public bool InterworldTunnelConnected
      {
         get
         {
            return interworldTunnelConnected;
         }
         set
         {
            interworldTunnelConnected = value;
         }
      }
      /// <summary>
      /// Gets or sets the flag indicating whether the other devices in this device's interworld tunnel specify
      /// a different version of the tunnel than this device specifies.
      /// </summary>
      public bool InterworldTunnelMismatch
      {
         get
         {
            return interworldTunnelMismatch;
         }
         set
         {
            interworldTunnelMismatch = value;
         }
      }
      #endregion

      #region Public Overriden Properties
      /// <summary>
      /// This property is based on the DeviceType enumeration.
      /// </summary>
      public override string Type
      {
         get
         {
            string type = string.Empty;
            // Anything that is not a HardwareDevice yields an empty type string.
            if (UniverseEntity is HardwareDevice)
            {
               type = Teltetia.Core.EnumHelper.GetDescription((UniverseEntity as HardwareDevice).DeviceType);

               switch ((UniverseEntity as HardwareDevice).DeviceType)
               {
                  case DeviceType.MS1:
                     // The cast assumes that the device type MS1 always means an MS1 object;
                     // another class with that type would throw.
                     if ((UniverseEntity as MS1).IsExtendedHardware)
                     {
                        // Extended hardware gets an "e" suffix, for example the MS1 description
                        // followed by "e".
                        type += "e";
                     }

                     break;
                  case DeviceType.TTS1:
                     // A TTS-typed device is assumed to be a TTS1; otherwise tts is null and the
                     // next line throws.
                     var tts = UniverseEntity as TTS1;
                     if (tts.Model == TTSModel.TTS1e)
                     {
                        type += "e";
                     }
                     else if (tts.Model == TTSModel.TTS2)
                     {
                        // The Audio2020 model replaces the whole description with its own resource
                        // name instead of adding a suffix.
                        type = Resource.Resources.IdTTS2;
                     }
                     break;
               }
            }

            return type;
         }
      }
      /// <summary>
      /// This property returns the command list for this device's entity adapter
      /// </summary>
      public override EntityCommandList CommandList
      {
         get
         {
            HardwareDevice hardwareDevice = UniverseEntity as HardwareDevice;
            // This throws if the adapter does not wrap a HardwareDevice. Types other than MS1 and
            // TTS keep whatever commandList already holds.
            switch (hardwareDevice.DeviceType)
            {
               case DeviceType.MS1:
                  if ((hardwareDevice as MS1).IsExtendedHardware)
                     commandList = CommandLists.ms1ecommandList;
                  else
                     commandList = CommandLists.ms1commandList;
                  break;
               case DeviceType.TTS1:
                  TTS1 tts1Device = hardwareDevice as TTS1;
                  if (tts1Device.Model == TTSModel.TTS1e)
                  {
                     commandList = CommandLists.tts1ecommandList;
                  }
                  else if (tts1Device.Model == TTSModel.TTS2)
                  {
                     commandList = CommandLists.tts2commandList;
                  }
                  else
                  {
                     // Any TTS model other than HN or Audio2020 falls back to the classic list.
                     commandList = CommandLists.tts1commandList;
                  }
                  break;
            }
            return commandList;
         }
      }
      #endregion

      #region Construction
      /// <summary>
      /// The ProcessorEntityAdapter constructor
      /// </summary>
      public ProcessorEntityAdapter(HardwareDevice entity)
         : base(entity)
      {
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// This method overrides the base _class method in UniverseEntityAdapter.cs.  The event types observed
      /// by a processor differ from the event types observed by a universe entity.
      /// </summary>
      public override void ConsumeEvent(EventType type, Object e)
      {
         switch (type)
         {
            case EventType.CoreEntityUpdated:
            case EventType.ConfigServiceStateChanged:
            case EventType.AlarmUpdate:
            case EventType.NetworkSecurityVerified:
               base.ConsumeEvent(type, e);
               break;
            case EventType.DeviceStatusUpdate:
               // The base handling runs first, so common status updates apply before the TTS model
               // check.
               base.ConsumeEvent(type, e);
               if (UniverseEntity is TTS1)
               {
                  var devicestatusEventArgs = e as DeviceStatusEventArgs;

                  // Only respond to event if device is online otherwise ignore
                  if (devicestatusEventArgs.IsOnline == false)
                     break;

                  var tts = UniverseEntity as TTS1;
                  bool tts1ResolverNeeded = false;
                  
                  // The model the device reports online takes priority over the one stored, and
                  // the stored model is corrected to match.
                  if (devicestatusEventArgs.IsTTS2Device && tts.Model != TTSModel.TTS2)
                  {
                     tts.Model = TTSModel.TTS2;
                     tts1ResolverNeeded = true;
                  }
                  else if (tts.Model == TTSModel.TTS2 && devicestatusEventArgs.IsTTS2Device == false)
                  {
                     // When the device is not TTS2, the new-hardware flag chooses between HN and
                     // Classic.
                     tts.Model = devicestatusEventArgs.IsNewHardware ? TTSModel.TTS1e : TTSModel.TTS1;
                     tts1ResolverNeeded = true;
                  }

                  if(tts1ResolverNeeded)
                  {
                     // Only a change of model triggers resolution, so repeated status events with
                     // the same model do no work.
                     NurseCallGroupResolver.Resolve(tts);
                  }
               }
               break;
            case EventType.InterWordConnectionEstablished:
               // Interworld link state colours only the ID and Type columns: green means
               // connected.
               SetIdTypeColumnsAppearances(TrafficLightColors.GreenColor);
               break;
            case EventType.InterWorldConnectionLost:
               SetIdTypeColumnsAppearances(TrafficLightColors.RedColor);
               break;
            case EventType.InterWorldConnectionMismatch:
               SetIdTypeColumnsAppearances(TrafficLightColors.YellowColor);
               break;
            case EventType.CoreEntityAdded:
            case EventType.CoreEntityDeleted:
            case EventType.EntityIdChanged:
            case EventType.TimeInWorldUpdated:
            default:
               break;
         }
      }

      private void SetIdTypeColumnsAppearances(Color color)
      {
         // Both columns are written together, and only when at least one differs, which avoids
         // needless repaints.
         if (columnColors.Get(DefaultTreeDisplayStrings.IdColumn) != color ||
            columnColors.Get(DefaultTreeDisplayStrings.TypeColumn) != color)
         {
            columnColors.Set(DefaultTreeDisplayStrings.IdColumn, color);
            columnColors.Set(DefaultTreeDisplayStrings.TypeColumn, color);
         }
      }

      #endregion
   }
}
