/*
 * Exposes localized text as static, read-only string properties on the partial Resources class,
 * one property per resource key. Each getter passes a string literal identical to its own property
 * name, along with the shared resourceCulture value, to ResourceManager.GetString and returns the
 * result unchanged. The getters keep no state of their own. ResourceManager and resourceCulture
 * are the only shared members they touch, and both are read at the moment of each call, so those
 * two must be ready before the first property is read. The properties have no ordering among
 * themselves; any of them may be read first, and any number of times.
 */
using System.Text;

namespace Teltetia.Resource
{
 public partial class Resources
 {
  /// <summary>
  /// Every property below follows the same pattern. The key literal passed to GetString is spelled
  /// exactly like the property name. The compiler does not link the two. Renaming the property
  /// leaves the literal behind, and editing only the literal points the property at a different
  /// entry. Change both together and keep the resource entry's name in step with them.
  /// </summary>
  public static string IdUnmute
  {
   get
   {
    // The lookup happens again on every read, because nothing in this class caches the returned
    // string. Suppose IdUnmute is read, resourceCulture is then pointed at another culture, and
    // IdUnmute is read again. The second read queries the new culture, so the two reads can return
    // different text.
    return ResourceManager.GetString("IdUnmute", resourceCulture);
   }
  }

  /// <summary>
  /// These getters do no argument checking and supply no default text. Whatever
  /// ResourceManager.GetString returns for a key with no matching entry goes straight back to the
  /// caller. Any handling of a missing entry therefore belongs in the caller or in the manager, not
  /// here.
  /// </summary>
  public static string IdUnrecognizedLiveControlType
  {
   get
   {
    // The key is a fixed literal, so this lookup never depends on runtime data. A caller cannot
    // reach a different entry through this property by passing anything in, because a property
    // getter takes no parameters.
    return ResourceManager.GetString("IdUnrecognizedLiveControlType", resourceCulture);
   }
  }

  public static string IdUnsecured
  {
   get
   {
    // IdUnsecured and IdUnsecuredSystem are two separate keys, each with its own GetString call.
    // The longer text is not built by appending a suffix to the shorter one. Editing the resource
    // entry for one leaves the other unaffected.
    return ResourceManager.GetString("IdUnsecured", resourceCulture);
   }
  }

  public static string IdUnsecuredSystem
  {
   get
   {
    return ResourceManager.GetString("IdUnsecuredSystem", resourceCulture);
   }
  }

  public static string IdUntil
  {
   get
   {
    // The getter adds no surrounding whitespace, punctuation or formatting. Callers that join this
    // word with other text, such as a time value, must do the joining and any spacing themselves.
    return ResourceManager.GetString("IdUntil", resourceCulture);
   }
  }

  public static string IdUp
  {
   get
   {
    return ResourceManager.GetString("IdUp", resourceCulture);
   }
  }

  /// <summary>
  /// This property has a getter and no setter, so code outside the resource store cannot change the
  /// text through it. Changing what IdUpdate yields means changing the stored entry for the culture
  /// that resourceCulture selects.
  /// </summary>
  public static string IdUpdate
  {
   get
   {
    return ResourceManager.GetString("IdUpdate", resourceCulture);
   }
  }

  public static string IdUpdateAllDevices
  {
   get
   {
    return ResourceManager.GetString("IdUpdateAllDevices", resourceCulture);
   }
  }

  public static string IdUpdateAllDevicesToLatestVersion
  {
   get
   {
    // The longest name in a family such as IdUpdateAllDevices and
    // IdUpdateAllDevicesToLatestVersion is not built from the shorter one. Each is a complete key
    // in its own right and gets its own lookup, so shortening one name can collide with the other.
    return ResourceManager.GetString("IdUpdateAllDevicesToLatestVersion", resourceCulture);
   }
  }

  public static string IdUpdateBackgroundEvent
  {
   get
   {
    return ResourceManager.GetString("IdUpdateBackgroundEvent", resourceCulture);
   }
  }

  public static string IdUpdateComplete
  {
   get
   {
    return ResourceManager.GetString("IdUpdateComplete", resourceCulture);
   }
  }

  public static string IdUpdateConfigWindowWarning
  {
   get
   {
    return ResourceManager.GetString("IdUpdateConfigWindowWarning", resourceCulture);
   }
  }

  /// <summary>
  /// Properties are placed in case-insensitive alphabetical order of their names. For example,
  /// IdUpdatedAt sits between IdUpdateConfigWindowWarning and IdUpdateDevices because, ignoring
  /// case, "updatea" sorts after "updatec" and before "updatede". Position has no effect at run
  /// time, so a new entry's place only affects how easily it can be found.
  /// </summary>
  public static string IdUpdatedAt
  {
   get
   {
    return ResourceManager.GetString("IdUpdatedAt", resourceCulture);
   }
  }

  public static string IdUpdateDevices
  {
   get
   {
    return ResourceManager.GetString("IdUpdateDevices", resourceCulture);
   }
  }

  public static string IdUpdateDigitalOutputEvent
  {
   get
   {
    return ResourceManager.GetString("IdUpdateDigitalOutputEvent", resourceCulture);
   }
  }

  /// <summary>
  /// Reading the property is the whole operation. There is no side effect beyond the lookup, so
  /// reading IdUpdateFirmware does not start, cancel or record anything, whatever the text may say.
  /// </summary>
  public static string IdUpdateFirmware
  {
   get
   {
    return ResourceManager.GetString("IdUpdateFirmware", resourceCulture);
   }
  }

  public static string IdUpdateFirmwareCancelled
  {
   get
   {
    return ResourceManager.GetString("IdUpdateFirmwareCancelled", resourceCulture);
   }
  }

  public static string IdUpdateFirmwareWindowWarning
  {
   get
   {
    return ResourceManager.GetString("IdUpdateFirmwareWindowWarning", resourceCulture);
   }
  }

  public static string IdUpdateMoreDevices
  {
   get
   {
    return ResourceManager.GetString("IdUpdateMoreDevices", resourceCulture);
   }
  }

  public static string IdUpdateMS1
  {
   get
   {
    // IdUpdateMS1, IdUpdateMS1NetworkSettings and IdUpdateMS1NetworkSettingsDesc share a prefix
    // only by naming. A caller that shows a title together with its Desc text reads two properties
    // and triggers two independent lookups, either of which can come back from a different culture
    // if resourceCulture changes between them.
    return ResourceManager.GetString("IdUpdateMS1", resourceCulture);
   }
  }

  public static string IdUpdateMS1NetworkSettings
  {
   get
   {
    return ResourceManager.GetString("IdUpdateMS1NetworkSettings", resourceCulture);
   }
  }

  public static string IdUpdateMS1NetworkSettingsDesc
  {
   get
   {
    // Suffixes such as Desc, Heading, Example and Warning are part of the literal key. They do not
    // select a variant of a base entry at run time. Each suffixed name must exist as its own entry
    // for the lookup to find it.
    return ResourceManager.GetString("IdUpdateMS1NetworkSettingsDesc", resourceCulture);
   }
  }

  public static string IdUpdateRecordedAnnouncementEvent
  {
   get
   {
    return ResourceManager.GetString("IdUpdateRecordedAnnouncementEvent", resourceCulture);
   }
  }

  public static string IdUpdateScheduler
  {
   get
   {
    return ResourceManager.GetString("IdUpdateScheduler", resourceCulture);
   }
  }

  public static string IdUpdateSelectedDevices
  {
   get
   {
    return ResourceManager.GetString("IdUpdateSelectedDevices", resourceCulture);
   }
  }

  public static string IdUpdateSoftware
  {
   get
   {
    // Because the getter is static, callers read it as Resources.IdUpdateSoftware without creating
    // an instance. It then reads only the static ResourceManager and resourceCulture members, so
    // every caller in the process sees the same lookup source.
    return ResourceManager.GetString("IdUpdateSoftware", resourceCulture);
   }
  }

  public static string IdUpdateTTS1
  {
   get
   {
    return ResourceManager.GetString("IdUpdateTTS1", resourceCulture);
   }
  }

  public static string IdUpdateUserAudioInputEvent
  {
   get
   {
    return ResourceManager.GetString("IdUpdateUserAudioInputEvent", resourceCulture);
   }
  }

  public static string IdUpdating
  {
   get
   {
    return ResourceManager.GetString("IdUpdating", resourceCulture);
   }
  }

  public static string IdUpdatingAllSchedulerConfig
  {
   get
   {
    // Long keys such as IdUpdatingAllSchedulerConfig are passed to GetString exactly as written.
    // The code places no limit on key length, and no part of the key is computed.
    return ResourceManager.GetString("IdUpdatingAllSchedulerConfig", resourceCulture);
   }
  }

  public static string IdUpdatingMS1IPConfiguration
  {
   get
   {
    return ResourceManager.GetString("IdUpdatingMS1IPConfiguration", resourceCulture);
   }
  }

  public static string IdUpdatingSchedule
  {
   get
   {
    return ResourceManager.GetString("IdUpdatingSchedule", resourceCulture);
   }
  }

  public static string IdUpdatingScheduleInMessageProcessors
  {
   get
   {
    // The culture argument is always the resourceCulture field, never a value chosen inside the
    // getter. Every property in this file therefore follows whatever culture that one field holds
    // at the moment of the read.
    return ResourceManager.GetString("IdUpdatingScheduleInMessageProcessors", resourceCulture);
   }
  }

  public static string IdUpdatingTTS1IPConfiguration
  {
   get
   {
    return ResourceManager.GetString("IdUpdatingTTS1IPConfiguration", resourceCulture);
   }
  }

  public static string IdUpdatingVoicesPleaseWait
  {
   get
   {
    return ResourceManager.GetString("IdUpdatingVoicesPleaseWait", resourceCulture);
   }
  }

  public static string IdUpgradeDetails
  {
   get
   {
    return ResourceManager.GetString("IdUpgradeDetails", resourceCulture);
   }
  }

  public static string IdUploadingFiles
  {
   get
   {
    // The key text IdUploadingFiles comes before IdUpOneLevel in this listing because, ignoring
    // case, "upl" sorts before "upo". As with the rest of the ordering, this has no effect on
    // behavior.
    return ResourceManager.GetString("IdUploadingFiles", resourceCulture);
   }
  }

  public static string IdUpOneLevel
  {
   get
   {
    return ResourceManager.GetString("IdUpOneLevel", resourceCulture);
   }
  }

  public static string IdUpper
  {
   get
   {
    // IdUpper and the property after it start with the same letters but differ in case, with Upp
    // here and UPS next. The literal copies the property name's casing exactly, so the stored
    // entry must carry the same casing for the two to line up.
    return ResourceManager.GetString("IdUpper", resourceCulture);
   }
  }

  public static string IdUPSCommunications
  {
   get
   {
    // The capital letters in UPS are kept in the key literal as they appear in the property name.
    // A caller looking for this text must use this exact property. No lookup here tries other
    // spellings.
    return ResourceManager.GetString("IdUPSCommunications", resourceCulture);
   }
  }

  public static string IdUPSDevices
  {
   get
   {
    return ResourceManager.GetString("IdUPSDevices", resourceCulture);
   }
  }

  public static string IdUrgent
  {
   get
   {
    return ResourceManager.GetString("IdUrgent", resourceCulture);
   }
  }

  public static string IdUrgentPriority
  {
   get
   {
    return ResourceManager.GetString("IdUrgentPriority", resourceCulture);
   }
  }

  public static string IdUse
  {
   get
   {
    // A one-word key such as IdUse follows the same path as the long validation keys further down:
    // one GetString call with the literal and resourceCulture, and the result returned as is.
    return ResourceManager.GetString("IdUse", resourceCulture);
   }
  }

  public static string IdUseAuthentication
  {
   get
   {
    return ResourceManager.GetString("IdUseAuthentication", resourceCulture);
   }
  }

  public static string IdUseControlPort
  {
   get
   {
    return ResourceManager.GetString("IdUseControlPort", resourceCulture);
   }
  }

  public static string IdUseDedicatedPortForLiwp
  {
   get
   {
    // IdUseDedicatedPortForLiwp and IdUseDedicatedPortForVoIP differ only in their last word, and
    // each has its own entry. Copying one getter to make another requires changing both the
    // property name and the literal, or the copy will silently return the first entry's text.
    return ResourceManager.GetString("IdUseDedicatedPortForLiwp", resourceCulture);
   }
  }

  public static string IdUseDedicatedPortForVoIP
  {
   get
   {
    return ResourceManager.GetString("IdUseDedicatedPortForVoIP", resourceCulture);
   }
  }

  public static string IdUseDeviceSettings
  {
   get
   {
    return ResourceManager.GetString("IdUseDeviceSettings", resourceCulture);
   }
  }

  public static string IdUseLocalSettings
  {
   get
   {
    return ResourceManager.GetString("IdUseLocalSettings", resourceCulture);
   }
  }

  public static string IdUseNetworkCard
  {
   get
   {
    return ResourceManager.GetString("IdUseNetworkCard", resourceCulture);
   }
  }

  public static string IdUseNetworkSettings
  {
   get
   {
    return ResourceManager.GetString("IdUseNetworkSettings", resourceCulture);
   }
  }

  public static string IdUseNonStandardPort
  {
   get
   {
    return ResourceManager.GetString("IdUseNonStandardPort", resourceCulture);
   }
  }

  public static string IdUseOneAudioFormat
  {
   get
   {
    return ResourceManager.GetString("IdUseOneAudioFormat", resourceCulture);
   }
  }

  public static string IdUsePeerMSS
  {
   get
   {
    // The letters in IdUsePeerMSS are kept as written, in both the property name and the key. They
    // are read here only as part of that string and nowhere else.
    return ResourceManager.GetString("IdUsePeerMSS", resourceCulture);
   }
  }

  public static string IdUser
  {
   get
   {
    return ResourceManager.GetString("IdUser", resourceCulture);
   }
  }

  public static string IdUserAdjustable
  {
   get
   {
    return ResourceManager.GetString("IdUserAdjustable", resourceCulture);
   }
  }

  public static string IdUserAudioInput
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInput", resourceCulture);
   }
  }

  public static string IdUserAudioInputChannelPageDescription
  {
   get
   {
    // A heading and its description, such as IdUserAudioInputChannelPageHeading and
    // IdUserAudioInputChannelPageDescription, are fetched separately. Nothing checks that both
    // exist for a culture, so one can resolve while the other does not.
    return ResourceManager.GetString("IdUserAudioInputChannelPageDescription", resourceCulture);
   }
  }

  public static string IdUserAudioInputChannelPageHeading
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputChannelPageHeading", resourceCulture);
   }
  }

  public static string IdUserAudioInputEvent
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEvent", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventDescription
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventDescription", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventExample
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventExample", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventMustHaveInputChannel
  {
   get
   {
    // The family of IdUserAudioInputEventMustHave keys provides message text only. These getters
    // test no condition about channels, zones or capacity. Whatever decides that such a message
    // applies does so before reading the property.
    return ResourceManager.GetString("IdUserAudioInputEventMustHaveInputChannel", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventMustHavePagingCapacityAvailable
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventMustHavePagingCapacityAvailable", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventMustHaveUserChannelAvailable
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventMustHaveUserChannelAvailable", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventMustHaveZone
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventMustHaveZone", resourceCulture);
   }
  }

  public static string IdUserAudioInputEventMustHaveZoneAvailable
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputEventMustHaveZoneAvailable", resourceCulture);
   }
  }

  public static string IdUserAudioInputPageDescription
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputPageDescription", resourceCulture);
   }
  }

  public static string IdUserAudioInputPageHeading
  {
   get
   {
    return ResourceManager.GetString("IdUserAudioInputPageHeading", resourceCulture);
   }
  }

  public static string IdUserAudioInputSettings
  {
   get
   {
    // Text returned here is not passed through string.Format or any other substitution. If a
    // stored entry contains placeholders, the caller must fill them in.
    return ResourceManager.GetString("IdUserAudioInputSettings", resourceCulture);
   }
  }

  public static string IdUserCancelledConfigurationComparison
  {
   get
   {
    return ResourceManager.GetString("IdUserCancelledConfigurationComparison", resourceCulture);
   }
  }

  public static string IdUserCancelledFirmwareVersionCheck
  {
   get
   {
    return ResourceManager.GetString("IdUserCancelledFirmwareVersionCheck", resourceCulture);
   }
  }

  public static string IdUserDetails
  {
   get
   {
    // A getter is called again every time the expression is evaluated. Code that reads
    // IdUserDetails in a loop performs one lookup per pass unless the caller keeps the result in a
    // local variable.
    return ResourceManager.GetString("IdUserDetails", resourceCulture);
   }
  }

  public static string IdUserInput
  {
   get
   {
    return ResourceManager.GetString("IdUserInput", resourceCulture);
   }
  }

  public static string IdUserInputEvent
  {
   get
   {
    return ResourceManager.GetString("IdUserInputEvent", resourceCulture);
   }
  }

  public static string IdUserInputHasNoAssignedZones
  {
   get
   {
    return ResourceManager.GetString("IdUserInputHasNoAssignedZones", resourceCulture);
   }
  }

  public static string IdUserInputHasNoInputChannel
  {
   get
   {
    return ResourceManager.GetString("IdUserInputHasNoInputChannel", resourceCulture);
   }
  }

  public static string IdUserModified
  {
   get
   {
    return ResourceManager.GetString("IdUserModified", resourceCulture);
   }
  }

  public static string IdUserName
  {
   get
   {
    return ResourceManager.GetString("IdUserName", resourceCulture);
   }
  }

  public static string IdUserNameMustNotBeBlank
  {
   get
   {
    // IdUserNameMustNotBeBlank supplies message text and nothing more. No user name is checked
    // here, and reading the property never throws on account of any user input.
    return ResourceManager.GetString("IdUserNameMustNotBeBlank", resourceCulture);
   }
  }

  public static string IdUsers
  {
   get
   {
    return ResourceManager.GetString("IdUsers", resourceCulture);
   }
  }

  public static string IdUseSettings
  {
   get
   {
    return ResourceManager.GetString("IdUseSettings", resourceCulture);
   }
  }

  public static string IdUseSystemPassword
  {
   get
   {
    return ResourceManager.GetString("IdUseSystemPassword", resourceCulture);
   }
  }

  public static string IdUsingWaveRepository
  {
   get
   {
    return ResourceManager.GetString("IdUsingWaveRepository", resourceCulture);
   }
  }

  public static string IdVA2060
  {
   get
   {
    // The digits in IdVA2060 are plain characters of the key. Nothing here parses them, compares
    // them or builds the key from a number, so IdVA2060 and IdVA4030 are unrelated lookups.
    return ResourceManager.GetString("IdVA2060", resourceCulture);
   }
  }

  public static string IdVA2060Apply
  {
   get
   {
    return ResourceManager.GetString("IdVA2060Apply", resourceCulture);
   }
  }

  public static string IdVA2060ApplyDesc
  {
   get
   {
    return ResourceManager.GetString("IdVA2060ApplyDesc", resourceCulture);
   }
  }

  public static string IdVA2060ConfigTitle
  {
   get
   {
    return ResourceManager.GetString("IdVA2060ConfigTitle", resourceCulture);
   }
  }

  public static string IdVA2060e
  {
   get
   {
    // IdVA2060e and IdVA2060es are distinct literal keys, just like IdVA2060 and IdVA2060s. A
    // trailing letter is never added or removed at run time to move between them.
    return ResourceManager.GetString("IdVA2060e", resourceCulture);
   }
  }

  public static string IdVA2060es
  {
   get
   {
    return ResourceManager.GetString("IdVA2060es", resourceCulture);
   }
  }

  public static string IdVA2060Limit
  {
   get
   {
    return ResourceManager.GetString("IdVA2060Limit", resourceCulture);
   }
  }

  public static string IdVA2060Properties
  {
   get
   {
    return ResourceManager.GetString("IdVA2060Properties", resourceCulture);
   }
  }

  public static string IdVA2060s
  {
   get
   {
    // The VA groups repeat one set of suffixes, such as Apply, ApplyDesc, ConfigTitle, Limit,
    // Properties and s. The suffixes are repeated by hand for each group. Adding a suffix for one
    // group does not add it for the others.
    return ResourceManager.GetString("IdVA2060s", resourceCulture);
   }
  }

  public static string IdVA4030
  {
   get
   {
    return ResourceManager.GetString("IdVA4030", resourceCulture);
   }
  }

  public static string IdVA4030Apply
  {
   get
   {
    return ResourceManager.GetString("IdVA4030Apply", resourceCulture);
   }
  }

  public static string IdVA4030ApplyDesc
  {
   get
   {
    return ResourceManager.GetString("IdVA4030ApplyDesc", resourceCulture);
   }
  }

  public static string IdVA4030ConfigTitle
  {
   get
   {
    return ResourceManager.GetString("IdVA4030ConfigTitle", resourceCulture);
   }
  }

  public static string IdVA4030e
  {
   get
   {
    return ResourceManager.GetString("IdVA4030e", resourceCulture);
   }
  }

  public static string IdVA4030es
  {
   get
   {
    return ResourceManager.GetString("IdVA4030es", resourceCulture);
   }
  }

  public static string IdVA4030Limit
  {
   get
   {
    return ResourceManager.GetString("IdVA4030Limit", resourceCulture);
   }
  }

  public static string IdVA4030Properties
  {
   get
   {
    return ResourceManager.GetString("IdVA4030Properties", resourceCulture);
   }
  }

  public static string IdVA4030s
  {
   get
   {
    return ResourceManager.GetString("IdVA4030s", resourceCulture);
   }
  }

  public static string IdVA4300CV
  {
   get
   {
    // The VA4300CV and VA8150CV groups use ConfigTitle, Limit, OverPower and s, but have no Apply
    // or ApplyDesc property. A caller cannot assume the same set of properties exists for every
    // group.
    return ResourceManager.GetString("IdVA4300CV", resourceCulture);
   }
  }

  public static string IdVA4300CVConfigTitle
  {
   get
   {
    return ResourceManager.GetString("IdVA4300CVConfigTitle", resourceCulture);
   }
  }

  public static string IdVA4300CVLimit
  {
   get
   {
    return ResourceManager.GetString("IdVA4300CVLimit", resourceCulture);
   }
  }

  public static string IdVA4300CVOverPower
  {
   get
   {
    return ResourceManager.GetString("IdVA4300CVOverPower", resourceCulture);
   }
  }

  public static string IdVA4300CVs
  {
   get
   {
    return ResourceManager.GetString("IdVA4300CVs", resourceCulture);
   }
  }

  public static string IdVA8150CV
  {
   get
   {
    return ResourceManager.GetString("IdVA8150CV", resourceCulture);
   }
  }

  public static string IdVA8150CVConfigTitle
  {
   get
   {
    return ResourceManager.GetString("IdVA8150CVConfigTitle", resourceCulture);
   }
  }

  public static string IdVA8150CVLimit
  {
   get
   {
    return ResourceManager.GetString("IdVA8150CVLimit", resourceCulture);
   }
  }

  public static string IdVA8150CVOverPower
  {
   get
   {
    return ResourceManager.GetString("IdVA8150CVOverPower", resourceCulture);
   }
  }

  public static string IdVA8150CVs
  {
   get
   {
    return ResourceManager.GetString("IdVA8150CVs", resourceCulture);
   }
  }

  public static string IdVA8600
  {
   get
   {
    // IdVA8600 combines both shapes, with Apply and ApplyDesc as well as OverPower. Each of these
    // is still a separate key looked up on its own.
    return ResourceManager.GetString("IdVA8600", resourceCulture);
   }
  }

  public static string IdVA8600Apply
  {
   get
   {
    return ResourceManager.GetString("IdVA8600Apply", resourceCulture);
   }
  }

  public static string IdVA8600ApplyDesc
  {
   get
   {
    return ResourceManager.GetString("IdVA8600ApplyDesc", resourceCulture);
   }
  }

  public static string IdVA8600ConfigTitle
  {
   get
   {
    return ResourceManager.GetString("IdVA8600ConfigTitle", resourceCulture);
   }
  }

  public static string IdVA8600Limit
  {
   get
   {
    return ResourceManager.GetString("IdVA8600Limit", resourceCulture);
   }
  }

  public static string IdVA8600OverPower
  {
   get
   {
    return ResourceManager.GetString("IdVA8600OverPower", resourceCulture);
   }
  }

  public static string IdVA8600s
  {
   get
   {
    return ResourceManager.GetString("IdVA8600s", resourceCulture);
   }
  }

  public static string IdVAD
  {
   get
   {
    return ResourceManager.GetString("IdVAD", resourceCulture);
   }
  }

  public static string IdVADThreshold
  {
   get
   {
    // IdVAD and IdVADThreshold share a prefix, but the longer key is not formed from the shorter
    // one here. Both literals are passed unchanged to GetString.
    return ResourceManager.GetString("IdVADThreshold", resourceCulture);
   }
  }

  public static string IdValid
  {
   get
   {
    return ResourceManager.GetString("IdValid", resourceCulture);
   }
  }

  public static string IdValidate
  {
   get
   {
    return ResourceManager.GetString("IdValidate", resourceCulture);
   }
  }

  public static string IdValidateConfiguration
  {
   get
   {
    return ResourceManager.GetString("IdValidateConfiguration", resourceCulture);
   }
  }

  public static string IdValidateProject
  {
   get
   {
    return ResourceManager.GetString("IdValidateProject", resourceCulture);
   }
  }

  public static string IdValidateVoicePackage
  {
   get
   {
    return ResourceManager.GetString("IdValidateVoicePackage", resourceCulture);
   }
  }

  public static string IdValidateZip
  {
   get
   {
    // IdValidateZip and IdValidateZipDesc are read as two separate entries. A screen that shows
    // both makes two GetString calls with the same resourceCulture value, if that value does not
    // change between the calls.
    return ResourceManager.GetString("IdValidateZip", resourceCulture);
   }
  }

  public static string IdValidateZipDesc
  {
   get
   {
    return ResourceManager.GetString("IdValidateZipDesc", resourceCulture);
   }
  }

  public static string IdValidating
  {
   get
   {
    return ResourceManager.GetString("IdValidating", resourceCulture);
   }
  }

  public static string IdValidatingConfiguration
  {
   get
   {
    return ResourceManager.GetString("IdValidatingConfiguration", resourceCulture);
   }
  }

  public static string IdValidatingProject
  {
   get
   {
    return ResourceManager.GetString("IdValidatingProject", resourceCulture);
   }
  }

  public static string IdValidatingZip
  {
   get
   {
    return ResourceManager.GetString("IdValidatingZip", resourceCulture);
   }
  }

  public static string IdValidation
  {
   get
   {
    return ResourceManager.GetString("IdValidation", resourceCulture);
   }
  }

  public static string IdValidationAndCompileSkipped
  {
   get
   {
    // The Validation keys only carry text. Reading IdValidationAndCompileSkipped does not skip,
    // run or record any validation. It only returns the stored string for that key.
    return ResourceManager.GetString("IdValidationAndCompileSkipped", resourceCulture);
   }
  }

  public static string IdValidationConfigWindowWarning
  {
   get
   {
    return ResourceManager.GetString("IdValidationConfigWindowWarning", resourceCulture);
   }
  }

  public static string IdValidationErrorAdjacentPagingStationNotPartOfEmergencySubSystem
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorAdjacentPagingStationNotPartOfEmergencySubSystem", resourceCulture);
   }
  }

  public static string IdValidationErrorBandFrequenciesInChannelIsBetween1kHzto2kHz
  {
   get
   {
    // Numbers and units inside a name, such as 1kHzto2kHz, are characters of the literal key. No
    // frequency value is computed or checked by this getter.
    return ResourceManager.GetString("IdValidationErrorBandFrequenciesInChannelIsBetween1kHzto2kHz", resourceCulture);
   }
  }

  public static string IdValidationErrorBundleAndBundleNumberAssignedMoreThanOne
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorBundleAndBundleNumberAssignedMoreThanOne", resourceCulture);
   }
  }

  public static string IdValidationErrorBundleAndChannelMultipleAssigned
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorBundleAndChannelMultipleAssigned", resourceCulture);
   }
  }

  public static string IdValidationErrorCobraNetRequiresBundleNumber
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorCobraNetRequiresBundleNumber", resourceCulture);
   }
  }

  public static string IdValidationErrorConferenceUsageInInterworldPaging
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorConferenceUsageInInterworldPaging", resourceCulture);
   }
  }

  public static string IdValidationErrorControlHandleIsNotControlInputType
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorControlHandleIsNotControlInputType", resourceCulture);
   }
  }

  public static string IdValidationErrorDaisyChainingRequiresOneFirstDevice
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorDaisyChainingRequiresOneFirstDevice", resourceCulture);
   }
  }

  public static string IdValidationErrorDaisyChainingRequiresOneLastDevice
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorDaisyChainingRequiresOneLastDevice", resourceCulture);
   }
  }

  public static string IdValidationErrorELDAssignedButNoZoneOnChannelAssigned
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorELDAssignedButNoZoneOnChannelAssigned", resourceCulture);
   }
  }

  public static string IdValidationErrorImpedanceMonitoringPinkNoiseLevelToHigh
  {
   get
   {
    // The key literal matches the property name letter for letter, including the ToHigh ending.
    // Editing either one alone separates this accessor from the stored entry it reads.
    return ResourceManager.GetString("IdValidationErrorImpedanceMonitoringPinkNoiseLevelToHigh", resourceCulture);
   }
  }

  public static string IdValidationErrorImpedanceMonitoringToneLevelToHigh
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorImpedanceMonitoringToneLevelToHigh", resourceCulture);
   }
  }

  public static string IdValidationErrorLAN4IpNotSharingLAN4MS1eNetworks
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorLAN4IpNotSharingLAN4MS1eNetworks", resourceCulture);
   }
  }

  public static string IdValidationErrorMoreThanOneFirstDaisyChaining
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorMoreThanOneFirstDaisyChaining", resourceCulture);
   }
  }

  public static string IdValidationErrorMoreThanOneLastDaisyChaining
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorMoreThanOneLastDaisyChaining", resourceCulture);
   }
  }

  public static string IdValidationErrorMoreThanOneStatusMonitoring
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorMoreThanOneStatusMonitoring", resourceCulture);
   }
  }

  public static string IdValidationErrorMS1eNeededInAWorld
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorMS1eNeededInAWorld", resourceCulture);
   }
  }

  public static string IdValidationErrorMS1HasVoipEnabledButUniverseInterworldLiveStreamIsEnabled
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorMS1HasVoipEnabledButUniverseInterworldLiveStreamIsEnabled", resourceCulture);
   }
  }

  public static string IdValidationErrorNonMS1esPresentInWorld
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorNonMS1esPresentInWorld", resourceCulture);
   }
  }

  public static string IdValidationErrorPageCodeEnableInterworldLiveStreamingUsesOnlyLocalZones
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorPageCodeEnableInterworldLiveStreamingUsesOnlyLocalZones", resourceCulture);
   }
  }

  public static string IdValidationErrorPinAccessIsEnabledOnLineButNoPinGroupIsAssigned
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorPinAccessIsEnabledOnLineButNoPinGroupIsAssigned", resourceCulture);
   }
  }

  public static string IdValidationErrorPLDAssignedButNoConstantVolage
  {
   get
   {
    // The key is passed exactly as spelled in the property name, Volage included. The stored
    // resource entry must carry that same spelling for the lookup to match it.
    return ResourceManager.GetString("IdValidationErrorPLDAssignedButNoConstantVolage", resourceCulture);
   }
  }

  public static string IdValidationErrorPLDAssignedButNoZoneOnChannelAssigned
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorPLDAssignedButNoZoneOnChannelAssigned", resourceCulture);
   }
  }

  public static string IdValidationErrorPLDAssignedToPowerGreaterAs300W
  {
   get
   {
    // The 300W in this name is only key text. The getter neither compares nor reads any power
    // value.
    return ResourceManager.GetString("IdValidationErrorPLDAssignedToPowerGreaterAs300W", resourceCulture);
   }
  }

  public static string IdValidationErrorPLDLevelIsToHigh
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorPLDLevelIsToHigh", resourceCulture);
   }
  }

  public static string IdValidationErrorPLDLevelIsToLow
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorPLDLevelIsToLow", resourceCulture);
   }
  }

  public static string IdValidationErrorToneAssignedButNoZoneOnChannelAssigned
  {
   get
   {
    return ResourceManager.GetString("IdValidationErrorToneAssignedButNoZoneOnChannelAssigned", resourceCulture);
   }
  }

  public static string IdValidationErrorUniversePageCodeEnableInterworldLiveStreaminMissmatch
  {
   get
   {
    // The literal repeats the property name exactly, including the Missmatch spelling. Any change
    // to that spelling must be made in the property name, the literal and the resource entry
    // together.
    return ResourceManager.GetString("IdValidationErrorUniversePageCodeEnableInterworldLiveStreaminMissmatch", resourceCulture);
   }
  }

  public static string IdValidationInputChannelIsUsedInBackgroundSource
  {
   get
   {
    return ResourceManager.GetString("IdValidationInputChannelIsUsedInBackgroundSource", resourceCulture);
   }
  }

  public static string IdValidationLevel
  {
   get
   {
    return ResourceManager.GetString("IdValidationLevel", resourceCulture);
   }
  }

  public static string IdValidationMultipleSIPSignallingPort
  {
   get
   {
    return ResourceManager.GetString("IdValidationMultipleSIPSignallingPort", resourceCulture);
   }
  }

  public static string IdValidationOfZipFailed
  {
   get
   {
    return ResourceManager.GetString("IdValidationOfZipFailed", resourceCulture);
   }
  }

  public static string IdValidationResult
  {
   get
   {
    return ResourceManager.GetString("IdValidationResult", resourceCulture);
   }
  }

  public static string IdValidationResults
  {
   get
   {
    return ResourceManager.GetString("IdValidationResults", resourceCulture);
   }
  }

  public static string IdValidationWarningAllInputChannelsAreDisabled
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningAllInputChannelsAreDisabled", resourceCulture);
   }
  }

  public static string IdValidationWarningCancelRepeatingPageEventButNoAutoRepetPageCodeAssigned
  {
   get
   {
    // The spelling AutoRepet in this name is carried into the key unchanged. Nothing here links
    // the key to any page code or repetition setting. It is text lookup only.
    return ResourceManager.GetString("IdValidationWarningCancelRepeatingPageEventButNoAutoRepetPageCodeAssigned", resourceCulture);
   }
  }

  public static string IdValidationWarningImpedanceMonitoringFaultTriggersFailoverNeedsMonitoringEnabledOnChannel
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningImpedanceMonitoringFaultTriggersFailoverNeedsMonitoringEnabledOnChannel", resourceCulture);
   }
  }

  public static string IdValidationWarningNoCallActionIsDefinedForLine
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningNoCallActionIsDefinedForLine", resourceCulture);
   }
  }

  public static string IdValidationWarningNoLiveStreamingPageCodeDefined
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningNoLiveStreamingPageCodeDefined", resourceCulture);
   }
  }

  public static string IdValidationWarningNoneOfTheTelephoneLinesAreEnabled
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningNoneOfTheTelephoneLinesAreEnabled", resourceCulture);
   }
  }

  public static string IdValidationWarningNoVirtualControlInputIsConfigured
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningNoVirtualControlInputIsConfigured", resourceCulture);
   }
  }

  public static string IdValidationWarningPLDAssignedButNotCalibrated
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningPLDAssignedButNotCalibrated", resourceCulture);
   }
  }

  public static string IdValidationWarningSameSipExtensionUsedInLines
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningSameSipExtensionUsedInLines", resourceCulture);
   }
  }

  public static string IdValidationWarningVirtualControlInputIsNotAssignedToAnyCallAction
  {
   get
   {
    return ResourceManager.GetString("IdValidationWarningVirtualControlInputIsNotAssignedToAnyCallAction", resourceCulture);
   }
  }

  public static string IdValidationWarningVoIP1IPAddressesNotUnique
  {
   get
   {
    // The Warning and Error prefixes among the Validation keys are part of the key names only.
    // These getters assign no severity. Any grouping of messages into errors and warnings happens
    // wherever they are used.
    return ResourceManager.GetString("IdValidationWarningVoIP1IPAddressesNotUnique", resourceCulture);
   }
  }

  public static string IdValidationWindow
  {
   get
   {
    return ResourceManager.GetString("IdValidationWindow", resourceCulture);
   }
  }

  public static string IdValidationZoneMustBeAssignedToOutputChannelForImpedanceMonitoring
  {
   get
   {
    return ResourceManager.GetString("IdValidationZoneMustBeAssignedToOutputChannelForImpedanceMonitoring", resourceCulture);
   }
  }

  public static string IdValidRuleDeviceIdZero
  {
   get
   {
    // IdValidRuleDeviceIdZero and IdValidRuleDeviceIdZeroAutoFixWarning sort after the long
    // IdValidation names because, ignoring case, "validr" follows "valida". They are two
    // independent entries.
    return ResourceManager.GetString("IdValidRuleDeviceIdZero", resourceCulture);
   }
  }

  public static string IdValidRuleDeviceIdZeroAutoFixWarning
  {
   get
   {
    // This getter only supplies text. It changes no device identifier and applies no automatic
    // change itself.
    return ResourceManager.GetString("IdValidRuleDeviceIdZeroAutoFixWarning", resourceCulture);
   }
  }

  public static string IdValidWithWarnings
  {
   get
   {
    return ResourceManager.GetString("IdValidWithWarnings", resourceCulture);
   }
  }

  public static string IdValue
  {
   get
   {
    return ResourceManager.GetString("IdValue", resourceCulture);
   }
  }

  public static string IdVerified
  {
   get
   {
    return ResourceManager.GetString("IdVerified", resourceCulture);
   }
  }

  public static string IdVerifyingVoicePackage
  {
   get
   {
    return ResourceManager.GetString("IdVerifyingVoicePackage", resourceCulture);
   }
  }

  public static string IdVerifyPassword
  {
   get
   {
    return ResourceManager.GetString("IdVerifyPassword", resourceCulture);
   }
  }

  public static string IdVersion
  {
   get
   {
    return ResourceManager.GetString("IdVersion", resourceCulture);
   }
  }

  public static string IdVery
  {
   get
   {
    // IdVery is a single short key. The code does not combine it with any other entry, so any
    // phrase built from it is assembled by the caller.
    return ResourceManager.GetString("IdVery", resourceCulture);
   }
  }

  public static string IdVI6
  {
   get
   {
    // IdVI6 starts its own family with Apply and ApplyDesc, following the same suffix pattern as
    // the VA groups. It is a separate key with no link to them.
    return ResourceManager.GetString("IdVI6", resourceCulture);
   }
  }

  public static string IdVI6Apply
  {
   get
   {
    return ResourceManager.GetString("IdVI6Apply", resourceCulture);
   }
  }

  public static string IdVI6ApplyDesc
  {
   get
   {
    return ResourceManager.GetString("IdVI6ApplyDesc", resourceCulture);
   }
  }

  public static string IdVI6AudioInputChannelCantSwitchAwayFromTypeBackground
  {
   get
   {
    // This last getter matches all the others: a read-only static lookup of its own name under
    // resourceCulture, with the result returned untouched. Adding a new entry means adding both a
    // matching property and a resource entry with the same key.
    return ResourceManager.GetString("IdVI6AudioInputChannelCantSwitchAwayFromTypeBackground", resourceCulture);
   }
  }
 }
}
