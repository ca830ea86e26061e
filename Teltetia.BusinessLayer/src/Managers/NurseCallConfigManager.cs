/*
 * Builds and reads back the nurse call configuration of a world. CompileNurseCallConfigFileListXML
 * walks each TTS1 device and flattens its groups, rules, field matches and sequence elements into
 * XML proxy objects. It serializes each device's config to bytes and registers one VTP user per
 * device in Project.Universe.VTPUsers. GetNurseCallCommunicationsSettings and GetNurseCallGroups
 * reverse this from a NurseCallConfigXMLProxy, undoing the +1 offsets written for enum values and
 * mapping alphabetic range positions back through the same alphabet resource.
 * UpdateWorldFromImportedXML swaps in an imported file list and re-serializes it.
 */
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Encryption;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;
using System;
using System.Collections.Generic;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
  public static class NurseCallConfigManager
  {
    /// <summary>
    /// Prefix of generated VTP usernames; the full name also carries the world and device ids (see
    /// the user name built below).
    /// </summary>
    public const string NurseCallVTPUsernamePrefix = "_ncvtp";
    /// <summary>
    /// Serial port name written unchanged into every device's nurse call config.
    /// </summary>
    public const string NurseCallSerialPort = "COM1";
    /// <summary>
    /// Passed as the text conversion list size in every compiled device config.
    /// </summary>
    public const int NurseCallTextConversionListSize = 10000;

    #region Handling Imported XML

    /// <summary>
    /// Sets the XML and its byte form together, with the bytes serialized from the proxy just
    /// assigned, so the two cannot disagree.
    /// </summary>
    public static void UpdateWorldFromImportedXML(NurseCallConfigFileList nurseCallConfigFileList,
      NurseCallConfigFileListXMLProxy importedXML)
    {
      nurseCallConfigFileList.FileListXML = importedXML;
      nurseCallConfigFileList.FileListXMLInBytes =
        GenericXmlStreamer.RunSerializationToBytes<NurseCallConfigFileListXMLProxy>(nurseCallConfigFileList.FileListXML);
    }

    #endregion

    #region Compiling XML

    public static void CompileNurseCallConfigFileListXML(World world, uint guiBuildNumber, DateTime generationTime)
    {
      // Create the file list object and its XML.
      world.NurseCallConfigFileList = new NurseCallConfigFileList(world);
      // This first proxy holds version metadata only; it is replaced at the end of the method by
      // one built from the same values plus the collected filenames.
      world.NurseCallConfigFileList.FileListXML = new NurseCallConfigFileListXMLProxy();
      world.NurseCallConfigFileList.FileListXML.DateOfGeneration = generationTime;
      world.NurseCallConfigFileList.FileListXML.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
      world.NurseCallConfigFileList.FileListXML.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
      world.NurseCallConfigFileList.FileListXML.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
      world.NurseCallConfigFileList.FileListXML.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;
      world.NurseCallConfigFileList.FileListXML.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
      world.NurseCallConfigFileList.FileListXML.GUIVersionNumber = guiBuildNumber;
      world.NurseCallConfigFileList.FileListXML.World = world.Id;
      List<string> configFilenames = new List<string>();
      List<byte[]> configFilesInBytes = new List<byte[]>();
      var currentConfig = Project.Universe.LastConfig.ConfigVersion;
      // Produces one config and one filename per TTS1, so the filename list follows the order of
      // world.TTS1s.
      foreach (TTS1 tts in world.TTS1s)
      {
        // Create the XML for a configuration.
        NurseCallCommunicationsSettings comms = tts.NurseCallCommunicationsSettings;
        // The protocol definition supplies field names for sequence elements and the TAP
        // transaction list that is adjusted and serialized below.
        NurseCallProtocolDefinition protocol = NurseCallProtocolManager.GetProtocolDefinition(comms.NurseCallProtocol);
        List<NurseCallRuleXMLProxy> ncRulesXML = new List<NurseCallRuleXMLProxy>();
        foreach (NurseCallGroup ncGroup in tts.NurseCallGroups)
        {
          foreach (NurseCallRule ncRule in ncGroup.Rules)
          {
            // TTS Rule Sequence
            List<TTSSequenceZoneXMLProxy> sequenceZones = new List<TTSSequenceZoneXMLProxy>();
            foreach (Zone sequenceZone in ncRule.Zones)
            {
              sequenceZones.Add(new TTSSequenceZoneXMLProxy(sequenceZone.Id, sequenceZone.Name, sequenceZone.Description));
            }
            // Rule Conditions
            List<NurseCallRuleFieldXMLProxy> conditions = new List<NurseCallRuleFieldXMLProxy>();
            foreach (NurseCallTapTransaction transaction in ncRule.TapTransactions)
            {
              foreach (NurseCallField field in transaction.Fields)
              {
                List<NurseCallRuleFieldFilterXMLProxy> filters = new List<NurseCallRuleFieldFilterXMLProxy>();
                foreach (NurseCallFieldMatch match in field.Matches)
                {
                  // Empty matches produce no filter; a field with only empty matches still gets a
                  // condition entry with an empty filter list.
                  if (!match.IsEmpty)
                  {
                    // With no range both limits stay 0; when read back, equal limits mean no range
                    // is restored.
                    int lowerLimitIndex = 0;
                    int upperLimitIndex = 0;
                    if (match.Range.Count > 0)
                    {
                      if (match.Range.IsNumeric)
                      {
                        // Numeric bounds are stored as integers; int.Parse throws if the bound
                        // text is not a valid integer.
                        lowerLimitIndex = int.Parse(match.Range.Lower);
                        upperLimitIndex = int.Parse(match.Range.Upper);
                      }
                      else
                      {
                        // Alphabetic bounds are stored as their position in the range alphabet
                        // resource; IndexOf yields -1 when the bound is not found there.
                        lowerLimitIndex = Resources.IdNurseCallRangeAlphabet.IndexOf(match.Range.Lower);
                        upperLimitIndex = Resources.IdNurseCallRangeAlphabet.IndexOf(match.Range.Upper);
                      }
                    }
                    // MatchElement is written one higher than its enum value, so the first element
                    // is stored as 1; GetNurseCallGroups subtracts 1 to pick the match slot.
                    filters.Add(new NurseCallRuleFieldFilterXMLProxy((int)match.MatchElement + 1, match.Prefix,
                        lowerLimitIndex, upperLimitIndex, match.Range.IsNumeric, match.Inverse));
                  }
                }
                // One condition is written for every field of every transaction, which
                // GetNurseCallGroups relies on when it looks conditions up by field name.
                conditions.Add(new NurseCallRuleFieldXMLProxy(field.Name, filters));
              }
            }
            // NurseCall Rule Sequence
            List<NurseCallRuleSeqElementXMLProxy> sequenceElements = new List<NurseCallRuleSeqElementXMLProxy>();
            foreach (NurseCallSequenceElement nurseCallElement in ncRule.SequenceElements)
            {
              List<NurseCallRuleSeqElementMappedValueXMLProxy> mappedValues = new List<NurseCallRuleSeqElementMappedValueXMLProxy>();
              // Only TextRange and AudioFileRange elements carry mapped values: text ranges map
              // keys to strings, audio ranges map keys to file paths.
              if (nurseCallElement.ElementType == NurseCallElementType.TextRange)
              {
                foreach (var textString in nurseCallElement.TextStrings)
                {
                  mappedValues.Add(new NurseCallRuleSeqElementMappedValueXMLProxy(textString.Key, textString.Value));
                }
              }
              if (nurseCallElement.ElementType == NurseCallElementType.AudioFileRange)
              {
                foreach (var mapping in nurseCallElement.AudioFiles)
                {
                  mappedValues.Add(new NurseCallRuleSeqElementMappedValueXMLProxy(mapping.Key, mapping.Value.FilenameAndRelativePath));
                }
              }
              // Element type is stored one higher than its enum value and decoded with a matching
              // -1 when read back.
              int nurseCallSequenceElementType = (int)nurseCallElement.ElementType + 1;
              string audioFilenameAndRelativePath = nurseCallElement.AudioFile != null ? nurseCallElement.AudioFile.FilenameAndRelativePath : null;
              // Voice and language come from the rule and are repeated on every element; reading
              // back uses only the first element's pair.
              string ruleVoice = ncRule.Voice != null ? ncRule.Voice.Name : null;
              string ruleLanguage = ncRule.Voice != null ? ncRule.Voice.Language : null;
              string nurseCallFieldName = string.Empty;
              // Text and AudioFile elements have no source field, so their field name stays empty;
              // every other type resolves its field index to a name through the protocol.
              if (nurseCallElement.ElementType != NurseCallElementType.Text &&
                nurseCallElement.ElementType != NurseCallElementType.AudioFile)
              {
                nurseCallFieldName = protocol.GetFieldName(nurseCallElement.FieldIndex);
              }
              sequenceElements.Add(new NurseCallRuleSeqElementXMLProxy(nurseCallSequenceElementType,
                nurseCallFieldName, nurseCallElement.Text, audioFilenameAndRelativePath,
                ruleLanguage, ruleVoice, mappedValues));
            }

            // Rule type 1 means no page code and 2 means a page code; without one the code is 0
            // and the rule's own paging priority is used.
            int ruleType = (ncRule.PageCode == null) ? 1 : 2;
            ushort ruleCode = (ncRule.PageCode != null) ? ncRule.PageCode.PageNo : (ushort)0;
            byte pagingPriority = (ncRule.PageCode != null) ? ncRule.PageCode.PagingPriority : ncRule.PagingPriority;
            // Hours, minutes and seconds collapse to total seconds, e.g. 1h 2m 3s gives 3723;
            // GetNurseCallGroups splits this back into parts.
            int repeatIntervalInSeconds = (int)(new TimeSpan(ncRule.RepeatIntervalHours, ncRule.RepeatIntervalMinutes, ncRule.RepeatIntervalSeconds).TotalSeconds);

            // Add the rule
            ncRulesXML.Add(new NurseCallRuleXMLProxy(ncRule.Name, ruleType, ncGroup.GroupId, ncRule.RuleId, ncRule.Enabled, ncGroup.Name, pagingPriority,
              ruleCode, ncRule.PlayPreamble, ncRule.AutoRepeatEnabled, ncRule.RepeatCount, repeatIntervalInSeconds,
              sequenceZones, conditions, sequenceElements));
          }
        }

        // TAP Transaction Legacy mode has to tweak the NurseCall Protocol Fields if Legacy mode is present.
        AddTAPLegacyModeValues(tts.NurseCallCommunicationsSettings, protocol.TapTransactions);

        // TAP Transaction Fields (used by the TAP Transaction Filter Editor)
        List<TAPTransactionFieldXMLProxy> tapTransactionFields = new List<TAPTransactionFieldXMLProxy>();
        // Runs after AddTAPLegacyModeValues, so the delimiters and widths written here already
        // reflect the Rauland legacy setting.
        foreach (NurseCallProtocolTapTransaction tapTransaction in protocol.TapTransactions)
        {
          List<NurseCallFieldXMLProxy> fields = new List<NurseCallFieldXMLProxy>();
          foreach (NurseCallProtocolField field in tapTransaction.Fields)
          {
            fields.Add(new NurseCallFieldXMLProxy(field.Name, field.Index, field.IsOptional,
              field.StartDelimiters, field.EndDelimiters, field.Width));
          }
          tapTransactionFields.Add(new TAPTransactionFieldXMLProxy
          {
            Index = tapTransaction.Index,
            NurseCallFields = fields
          });
        }

        // Now generate VTP User information for the TTS
        List<string> validMS1IPs = new List<string>();
        foreach (MS1 ms1 in world.MS1s)
        {
          validMS1IPs.Add(ms1.ControlIPAddress.ToString());
        }

        // Create VTPUser, and encrypted password.
        VTPUser user = new VTPUser();
        // For world 3 and device 7 this gives "_ncvtpW3D7"; the name is also the key for replacing
        // an earlier user.
        user.Name = NurseCallVTPUsernamePrefix + "W" + world.Id.ToString() + "D" + tts.Id.ToString();
        // Concatenation of device name, description, id and primary IP that serves as the password
        // input for encryption.
        string fullVTPName = tts.Name + tts.Description + tts.Id.ToString() + tts.PrimaryIPAddress.ToString();
        byte[] ipOctets = tts.PrimaryIPAddress.GetAddressBytes();
        uint ipAsUInt = ((uint)(ipOctets[0]) << 24 | (uint)(ipOctets[1]) << 16 | (uint)(ipOctets[2]) << 8 | (uint)(ipOctets[3])) % ushort.MaxValue;
        // The result is below 65535, so "X4" always gives four hex digits; 2561 becomes "0A01".
        user.Seed = ipAsUInt.ToString("X4");
        user.EncryptedPassword = CryptoManager.GetEncryptedPasswordString(fullVTPName, user.Seed); ;

        // Add or replace it.
        VTPUser existingVtpUser = Project.Universe.VTPUsers.Find(existing => user.Name == existing.Name);
        // Removing any user with the same name first keeps one VTP user per device across repeated
        // compiles.
        if (existingVtpUser != null)
        {
          Project.Universe.VTPUsers.Remove(existingVtpUser);
        }
        Project.Universe.VTPUsers.Add(user);

        // Compile Nurse Call Config object for the TTS.
        tts.NurseCallConfigXmlProxy = new NurseCallConfigXMLProxy(world.Id,
          currentConfig.Version,
          generationTime,
          currentConfig.ProjectCompilationTime,
          currentConfig.ProjectCreationTime,
          currentConfig.SourceMachine,
          guiBuildNumber,
          Project.IsTeltetiaReleaseVersion,
          tts.NurseCallEnabled,
          NurseCallSerialPort,
          (int)comms.BaudRate,
          (int)comms.StopBits,
          (int)comms.Parity,
          (int)comms.DataBits,
          (int)comms.FlowControl,
          comms.DtrEnable,
          comms.RtsEnable,
          (int)comms.NurseCallProtocol,
          comms.PassiveModeEnable,
          tts.HeartBeatEnabled,
          NurseCallTextConversionListSize,
          user.Name,
          user.EncryptedPassword,
          comms.RaulandLegacyMode,
          comms.RaulandAreaFieldWidth,
          tapTransactionFields,
          ncRulesXML,
          tts.DefaultNurseCallVoice.Name,
          tts.DefaultNurseCallVoice.Language);
        // The serialized bytes are kept on the device and also gathered into the list of config
        // byte arrays.
        tts.NurseCallConfigurationXmlInBytes =
          GenericXmlStreamer.RunSerializationToBytes<NurseCallConfigXMLProxy>(tts.NurseCallConfigXmlProxy);
        configFilesInBytes.Add(tts.NurseCallConfigurationXmlInBytes);

        // Add the filename to the file list.
        string configFilename = MS1ConfigurationSettings.CurrentSettings.GenerateLocalNurseCallFilename(tts.Id);
        configFilenames.Add(configFilename);
      }
      // The final file list repeats the version metadata and adds the filenames gathered in device
      // order.
      NurseCallConfigFileListXMLProxy fileList = new NurseCallConfigFileListXMLProxy(world.Id,
        currentConfig.Version, generationTime, currentConfig.ProjectCompilationTime, currentConfig.ProjectCreationTime,
        currentConfig.SourceMachine, guiBuildNumber, Project.IsTeltetiaReleaseVersion, configFilenames);
      world.NurseCallConfigFileList.FileListXML = fileList;
    }

    /// <summary>
    /// Adjusts the second TAP transaction's first three fields in place, only for RaulandResponder.
    /// Legacy mode delimits the area field with '*' and width 0; otherwise the area field has the
    /// fixed RaulandAreaFieldWidth and later fields are ':'-delimited. Assumes at least two
    /// transactions, the second with three or more fields.
    /// </summary>
    private static void AddTAPLegacyModeValues(NurseCallCommunicationsSettings comms,
      List<NurseCallProtocolTapTransaction> tapTransactions)
    {
      if (comms.NurseCallProtocol == Devices.NurseCallProtocol.RaulandResponder)
      {
        if (comms.RaulandLegacyMode)
        {
          // In legacy mode the area field ends at '*' rather than at a fixed width.
          tapTransactions[1].Fields[0].EndDelimiters = new List<char>() { '*' };
          tapTransactions[1].Fields[0].Width = 0;

          tapTransactions[1].Fields[1].StartDelimiters = new List<char>() { '*' };
          tapTransactions[1].Fields[1].EndDelimiters = new List<char>() { '*', ' ' };
          tapTransactions[1].Fields[1].Width = 0;

          // The third field is optional in both modes, so messages without it still parse.
          tapTransactions[1].Fields[2].IsOptional = true;
          tapTransactions[1].Fields[2].StartDelimiters = new List<char>() { '*' };
          tapTransactions[1].Fields[2].EndDelimiters = new List<char>() { ' ' };
        }
        else
        {
          // Null end delimiters plus a fixed width make the area field width-based outside legacy
          // mode.
          tapTransactions[1].Fields[0].EndDelimiters = null;
          tapTransactions[1].Fields[0].Width = comms.RaulandAreaFieldWidth;

          tapTransactions[1].Fields[1].StartDelimiters = null;
          tapTransactions[1].Fields[1].EndDelimiters = new List<char>() { ':', ' ' };
          tapTransactions[1].Fields[1].Width = 0;

          tapTransactions[1].Fields[2].IsOptional = true;
          tapTransactions[1].Fields[2].StartDelimiters = new List<char>() { ':' };
          tapTransactions[1].Fields[2].EndDelimiters = new List<char>() { ' ' };
        }
      }
    }
    #endregion

    #region Reconstituting objects from file XML

    /// <summary>
    /// Casts the stored integers straight back to enum values without range checks, so out-of-range
    /// numbers become undefined enum values.
    /// </summary>
    public static NurseCallCommunicationsSettings GetNurseCallCommunicationsSettings(NurseCallConfigXMLProxy xmlConfig)
    {
      NurseCallCommunicationsSettings comms = new NurseCallCommunicationsSettings
      {
        BaudRate = (Devices.BaudRate)xmlConfig.BaudRate,
        DataBits = (Devices.DataBits)xmlConfig.DataBits,
        DtrEnable = xmlConfig.DtrEnable,
        FlowControl = (System.IO.Ports.Handshake)xmlConfig.HandShake,
        NurseCallProtocol = (Devices.NurseCallProtocol)xmlConfig.NurseCallProtocol,
        Parity = (System.IO.Ports.Parity)xmlConfig.Parity,
        RtsEnable = xmlConfig.RtsEnable,
        StopBits = (System.IO.Ports.StopBits)xmlConfig.StopBits,
        RaulandLegacyMode = xmlConfig.TapLegacyMode,
        RaulandAreaFieldWidth = xmlConfig.RaulandAreaFieldWidth,
        PassiveModeEnable = xmlConfig.PassiveModeEnable
      };
      return comms;
    }

    /// <summary>
    /// Rebuilds groups and rules from a device config, resolving page codes, zones, voices and
    /// audio files against the world, the universe and the given audio list. Rules are gathered per
    /// group id during the loop and attached and sorted only at the end.
    /// </summary>
    public static BaseList<NurseCallGroup> GetNurseCallGroups(World world, List<AudioFile> audioFiles, NurseCallConfigXMLProxy config)
    {
      var rulesXML = config.NurseCallRules;
      BaseList<NurseCallGroup> groups = new BaseList<NurseCallGroup>();
      NurseCallProtocolDefinition protocol = NurseCallProtocolManager.GetProtocolDefinition((Devices.NurseCallProtocol)config.NurseCallProtocol);
      Dictionary<int, List<NurseCallRule>> allRulesByGroupId = new Dictionary<int, List<NurseCallRule>>();

      foreach (var xmlRule in rulesXML)
      {
        // A group is created on its first rule; its name comes from that rule's GroupName.
        NurseCallGroup group = groups.Find(g => g.GroupId == xmlRule.GroupId);
        if (group == null)
        {
          group = new NurseCallGroup { GroupId = xmlRule.GroupId, Name = xmlRule.GroupName };
          groups.Add(group);
        }
        NurseCallRule rule = new NurseCallRule
        {
          Name = xmlRule.Name,
          PageCode = world.PageCodes.Find(xmlRule.PageCodeNo),
          PagingPriority = xmlRule.PagingPriority,
          PlayPreamble = xmlRule.PlayPreamble,
          AutoRepeatEnabled = xmlRule.AutoRepeatEnabled,
          RepeatCount = xmlRule.RepetitionCount,
          RepeatIntervalHours = new TimeSpan(0, 0, xmlRule.RepetitionInterval).Hours,
          RepeatIntervalMinutes = new TimeSpan(0, 0, xmlRule.RepetitionInterval).Minutes,
          RepeatIntervalSeconds = new TimeSpan(0, 0, xmlRule.RepetitionInterval).Seconds,
          RuleId = xmlRule.RuleId,
          Enabled = xmlRule.Enabled
        };
        // Rules are kept in a per-group dictionary and added to their group after all rules are
        // read.
        if (!allRulesByGroupId.ContainsKey(xmlRule.GroupId))
        {
          allRulesByGroupId[xmlRule.GroupId] = new List<NurseCallRule>();
        }
        allRulesByGroupId[xmlRule.GroupId].Add(rule);

        if (xmlRule.Elements.Count > 0)
        {
          // The rule voice is taken from the first element only; a rule without elements keeps no
          // voice.
          rule.Voice = Project.Universe.TTSVoices.Find(xmlRule.Elements[0].Voice, xmlRule.Elements[0].Language);
        }

        foreach (var xmlSequenceZone in xmlRule.Zones)
        {
          Zone zone = world.Zones.Find(xmlSequenceZone.ZoneId);
          rule.Zones.Add(zone);
        }
        // Every rule receives its own copy of every TAP transaction and field in the config,
        // whether or not the rule filters on it.
        foreach (var xmlTransaction in config.TAPTransactionFields)
        {
          NurseCallTapTransaction transaction = new NurseCallTapTransaction();
          transaction.Index = xmlTransaction.Index;
          foreach (var xmlField in xmlTransaction.NurseCallFields)
          {
            NurseCallField field = new NurseCallField();
            // Four match slots are created per field, one per MatchElement value, and stored
            // filters fill slot Type - 1; a Type outside 1 to 4 is out of range.
            for (int i = 0; i < 4; i++)
            {
              field.Matches.Add(new NurseCallFieldMatch { MatchElement = (NurseCallMatchElement)i });
            }
            field.Index = xmlField.Position;
            field.Name = xmlField.Name;
            // Requires the rule to hold a field entry with this name, which the compile path
            // writes for every field.
            var conditions = xmlRule.Fields.Find(ruleField => ruleField.Name == xmlField.Name).Filters;
            foreach (var condition in conditions)
            {
              NurseCallFieldMatch match = field.Matches[condition.Type - 1];
              match.MatchElement = (NurseCallMatchElement)(condition.Type - 1);
              match.Inverse = condition.IsInverse;
              match.Prefix = condition.Prefix;
              // Equal limits mean no range; otherwise Count is upper - lower + 1, e.g. bounds 3
              // and 7 give 5.
              if (condition.UpperLimit != condition.LowerLimit)
              {
                match.Range.Count = condition.UpperLimit - condition.LowerLimit + 1;
                if (match.Range.Count > 0)
                {
                  match.Range.IsNumeric = condition.IsNumericLimits;
                  if (match.Range.IsNumeric)
                  {
                    match.Range.Lower = condition.LowerLimit.ToString();
                    match.Range.Upper = condition.UpperLimit.ToString();
                  }
                  else
                  {
                    // Alphabetic limits are positions into the same alphabet resource used when
                    // compiling, turned back into one-character strings.
                    match.Range.Lower = Resources.IdNurseCallRangeAlphabet[condition.LowerLimit].ToString();
                    match.Range.Upper = Resources.IdNurseCallRangeAlphabet[condition.UpperLimit].ToString();
                  }
                }
              }
            }
            transaction.Fields.Add(field);
          }
          rule.TapTransactions.Add(transaction);
        }

        // Elements are numbered in file order starting at 0.
        int index = 0;
        foreach (var xmlElement in xmlRule.Elements)
        {
          NurseCallSequenceElement element = new NurseCallSequenceElement();
          element.ElementType = (NurseCallElementType)(xmlElement.Type - 1);
          element.Index = index++;
          switch (element.ElementType)
          {
            case NurseCallElementType.Text:
              element.Text = xmlElement.Text;
              break;
            case NurseCallElementType.TextFromField:
              element.FieldIndex = protocol.GetFieldIndex(xmlElement.Field);
              break;
            case NurseCallElementType.TextRange:
              element.FieldIndex = protocol.GetFieldIndex(xmlElement.Field);
              foreach (var map in xmlElement.MappedValues)
              {
                element.TextStrings.Add(map.Key, map.Value);
              }
              break;
            case NurseCallElementType.AudioFile:
              // The audio file is matched by relative path; with no match List.Find gives null.
              element.AudioFile = audioFiles.Find(audio => audio.FilenameAndRelativePath == xmlElement.AudioFile);
              break;
            case NurseCallElementType.AudioFromField:
              element.FieldIndex = protocol.GetFieldIndex(xmlElement.Field);
              break;
            case NurseCallElementType.AudioFileRange:
              element.FieldIndex = protocol.GetFieldIndex(xmlElement.Field);
              foreach (var map in xmlElement.MappedValues)
              {
                AudioFile mappedAudio = audioFiles.Find(audio => audio.FilenameAndRelativePath == map.Value);
                element.AudioFiles.Add(map.Key, mappedAudio);
              }
              break;
          }
          rule.SequenceElements.Add(element);
        }
      }

      // Each group's rules are appended and then sorted by RuleId, so file order does not decide
      // rule order.
      foreach (var kvp in allRulesByGroupId)
      {
        var group = groups.Find(g => g.GroupId == kvp.Key);
        group.Rules.AddRange(kvp.Value);
        group.Rules.Sort((x, y) => x.RuleId.CompareTo(y.RuleId));
      }

      return groups;
    }
    #endregion
  }
}
