/*
 * Editable buffer over a CobraNetBackgroundInput. It copies the name, description, bundle, world
 * and per-channel wrappers out of the entity, lets the caller change them, and writes them back
 * when Execute runs as an ICommand. Channels are keyed by 1-based number, and each
 * UpdatableCobraNetAudioInputBundleChannel is executed in turn to commit its own changes. Execute
 * either drops the input, adds it to its world, or updates an existing one, and then reloads the
 * buffer from the entity so it can be edited and executed again.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
  /// <summary>
  /// Used to gather up information to edit a background input.  
  /// </summary>
  public class UpdatableCobraNetBackgroundInput : ICommand
  {
    /// <summary>
    /// Keys are 1-based channel numbers. Execute reads them as 1 through Count, so the keys must
    /// stay contiguous from 1.
    /// </summary>
    private Dictionary<byte, UpdatableCobraNetAudioInputBundleChannel> inputChannels = new Dictionary<byte, UpdatableCobraNetAudioInputBundleChannel>();

    private CobraNetBackgroundInput cobraNetBackgroundInput;
    /// <summary>
    /// This stays true until the first Execute that keeps the input adds the entity to its world.
    /// It selects between the add path and the update path.
    /// </summary>
    private bool isNew = false;
    /// <summary>
    /// Set by callers, or by Execute when no channel is active. On Execute, an existing input
    /// marked deleted is removed from its world.
    /// </summary>
    private bool isDeleted = false;

    private World world;
    private string description;
    protected string name = string.Empty;
    private ushort bundle;

    #region accessors

    public CobraNetBackgroundInput AudiaBackgroundInput
    {
      get { return cobraNetBackgroundInput; }
      set { cobraNetBackgroundInput = value; }
    }

    public Dictionary<byte, UpdatableCobraNetAudioInputBundleChannel> InputChannels
    {
      get { return inputChannels; }
      set { inputChannels = value; }
    }


    public bool IsNew
    {
      get { return isNew; }
    }

    public bool IsDeleted
    {
      get { return isDeleted; }
      set { isDeleted = value; }
    }


    /// <summary>
    /// Returns GetHashCode, which this class does not override, so the value identifies this
    /// instance rather than its contents.
    /// </summary>
    public int HashCode
    {
      get { return GetHashCode(); }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }


    public World World
    {
      get { return world; }
      set { world = value; }
    }

    public string Description
    {
      get { return description; }
      set { description = value; }
    }

    public ushort Bundle
    {
      get { return bundle; }
      set { bundle = value; }
    }

    #endregion accessors

    #region constructors

    /// <summary>
    /// A new buffer starts with a fresh entity and eight blank channels numbered 1 to 8. World must
    /// be set before Execute, because Execute adds the entity to that world.
    /// </summary>
    public UpdatableCobraNetBackgroundInput()
    {
      isNew = true;
      cobraNetBackgroundInput = new CobraNetBackgroundInput();

      CreateInputChannels();
    }

    /// <summary>
    /// For an existing entity, the fields and channels are copied out of it. Passing true instead
    /// treats the entity as new and creates eight blank channels without reading its values.
    /// </summary>
    public UpdatableCobraNetBackgroundInput(CobraNetBackgroundInput audiaBackgroundInput, bool isNewAudiaBackgroundInput)
    {
      isNew = isNewAudiaBackgroundInput;

      cobraNetBackgroundInput = audiaBackgroundInput;
      if (isNew)
      {
        CreateInputChannels();
      }
      else
      {
        PrepareForEditing();
      }
    }

    #endregion constructors

    #region private methods

    private void CreateInputChannels()
    {
      // The byte loop runs i from 1 to 8, giving keys 1 through 8.
      for (byte i = 1; i <= 8; i++)
      {
        inputChannels.Add(i, new UpdatableCobraNetAudioInputBundleChannel(this, i));
      }
    }



    private void PrepareForEditing()
    {
      name = cobraNetBackgroundInput.Name;
      description = cobraNetBackgroundInput.Description;
      bundle = cobraNetBackgroundInput.Bundle;
      world = cobraNetBackgroundInput.World;


      // Clearing first lets PrepareForEditing run again after Execute without Dictionary.Add
      // failing on duplicate keys.
      inputChannels.Clear();
      for (byte i = 0; i < cobraNetBackgroundInput.InputChannels.Count; i++)
      {
        // The entity's channel at list index i gets key i + 1; for example, index 0 becomes
        // channel 1, which keeps the keys contiguous for Execute's lookup.
        byte channelNumber = (byte)(i + 1);
        inputChannels.Add(channelNumber, new UpdatableCobraNetAudioInputBundleChannel(this, cobraNetBackgroundInput.InputChannels[i]));
      }
    }

    /// <summary>
    /// Copies the edited scalar fields back to the entity; channels are written separately by
    /// RebuildChildCollections.
    /// </summary>
    private void Rebuild()
    {
      cobraNetBackgroundInput.Name = Name;
      cobraNetBackgroundInput.Bundle = bundle;
      cobraNetBackgroundInput.Description = description;
      cobraNetBackgroundInput.World = world;
    }


    /// <summary>
    /// Each channel wrapper commits its own edits when executed, writing onto the entity channel it
    /// is bound to.
    /// </summary>
    private void RebuildChildCollections()
    {
      foreach (UpdatableCobraNetAudioInputBundleChannel cmd in InputChannels.Values)
      {
        cmd.Execute();
      }
    }

    #endregion private methods

    #region public methods

    public void Execute()
    {
      // If there are no channels that are setup, mark the input channel as Deleted.
      // This way we will not save junk input channels to the Database.
      bool hasChannelsSetup = false;
      // The lookup assumes that keys 1 through Count exist. A single active channel is enough to
      // keep the input.
      for (byte i = 1; i <= inputChannels.Count; i++)
      {
        if (inputChannels[i].Active)
        {
          hasChannelsSetup = true;
          break;
        }
      }

      if (!hasChannelsSetup)
      {
        IsDeleted = true;
      }

      if (IsDeleted)
      {
        // A deleted input that was never added has nothing to undo. Only an existing one is
        // cleared, removed from its world, and passed to
        // ResolveCobraNetBackgroundInputTransmitters with true.
        if (!IsNew)
        {
          cobraNetBackgroundInput.InputChannels.Clear();
          world.CobraNetBackgroundInputs.Remove(cobraNetBackgroundInput);
          Manager.NonTeltetiaCobraNetDeviceManager.ResolveCobraNetBackgroundInputTransmitters(cobraNetBackgroundInput, true);
        }
      }
      else
      {
        Rebuild();
        if (isNew)
        {
          // On the first save, the entity joins its world and gets one inactive, unnamed channel
          // per wrapper, each bound back to its wrapper. RebuildChildCollections then copies the
          // wrapper's edits onto that channel.
          world.CobraNetBackgroundInputs.Add(cobraNetBackgroundInput);
          foreach (UpdatableCobraNetAudioInputBundleChannel ast in inputChannels.Values)
          {
            CobraNetAudioInputBundleChannel e = new CobraNetAudioInputBundleChannel();
            e.BundleChannel = ast.BundleChannel;
            e.Active = false;
            e.Name = string.Empty;
            e.CobraNetBackgroundInput = cobraNetBackgroundInput;
            cobraNetBackgroundInput.InputChannels.Add(e);
            ast.InputChannel = e;
          }
          // Clearing isNew makes a later Execute take the update path instead of adding the entity
          // twice.
          isNew = false;
        }
        else
        {
          // An existing input is updated through UpdateCoreCommand, and then its transmitters are
          // resolved with false.
          UpdateCoreCommand.Execute(cobraNetBackgroundInput, true);
          Manager.NonTeltetiaCobraNetDeviceManager.ResolveCobraNetBackgroundInputTransmitters(cobraNetBackgroundInput, false);
        }

        RebuildChildCollections();
        // Reloading from the entity rebuilds the channel dictionary with wrappers for the stored
        // channels, so the buffer matches what was saved.
        PrepareForEditing();
      }
    }

    public UpdatableCobraNetBackgroundInput CreateCopy(World targetWorld)
    {
      // MemberwiseClone copies the scalar fields, including World. The entity and the channel
      // dictionary are then replaced with new ones, so the copy shares neither with the source.
      UpdatableCobraNetBackgroundInput copy = MemberwiseClone() as UpdatableCobraNetBackgroundInput;
      copy.AudiaBackgroundInput = new CobraNetBackgroundInput();
      copy.Bundle = bundle;
      copy.Description = description;
      copy.InputChannels = new Dictionary<byte, UpdatableCobraNetAudioInputBundleChannel>();

      foreach (UpdatableCobraNetAudioInputBundleChannel bic in inputChannels.Values)
      {
        // Each channel is copied under its own BundleChannel number as the key and bound to the
        // new owner.
        copy.inputChannels.Add(bic.BundleChannel, bic.CreateCopy(world, copy));
      }
      // The copy is marked new and not deleted, so its first Execute adds a fresh entity rather
      // than updating or removing the source's entity.
      copy.isNew = true;
      copy.isDeleted = false;

      return copy;
    }
    #endregion public methods

  }
}
