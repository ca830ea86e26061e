-- Security workgroup (workgroup.dat) schema, from UserDA, RoleDA and CommandDA, and what the first login needs:
-- the Administrators role (key 1, SecurityRole.Administrator) holding every secured feature of the program
-- (the full type name of each SecureCommand and ISecuredFeature class of Teltetia.Gui), and the Admin user
-- with the password "admin" (stored as User.Hash gives it: the MD5 of the password, as dashed hex).
-- Deleting a role drops its feature links; a role still given to a user cannot be deleted.

CREATE TABLE [Command] (
    [CommandId] integer PRIMARY KEY,
    [CommandType] nvarchar(255) NOT NULL UNIQUE
);

CREATE TABLE [Role] (
    [RoleId] integer PRIMARY KEY,
    [RoleName] nvarchar(100) NOT NULL UNIQUE
);

CREATE TABLE [User] (
    [UserId] integer PRIMARY KEY,
    [UserName] nvarchar(100) NOT NULL UNIQUE COLLATE NOCASE,
    [Password] nvarchar(100) NOT NULL
);

CREATE TABLE [RoleCommand] (
    [RoleId] int NOT NULL REFERENCES [Role] ([RoleId]) ON DELETE CASCADE,
    [CommandId] int NOT NULL REFERENCES [Command] ([CommandId]) ON DELETE CASCADE,
    PRIMARY KEY ([RoleId], [CommandId])
);

CREATE TABLE [RoleUser] (
    [RoleId] int NOT NULL REFERENCES [Role] ([RoleId]),
    [UserId] int NOT NULL REFERENCES [User] ([UserId]),
    PRIMARY KEY ([RoleId], [UserId])
);

INSERT INTO [Role] ([RoleId], [RoleName]) VALUES (1, 'Administrators');
INSERT INTO [User] ([UserId], [UserName], [Password]) VALUES (1, 'Admin', '21-23-2F-29-7A-57-A5-A7-43-89-4A-0E-4A-80-1F-C3');
INSERT INTO [RoleUser] ([RoleId], [UserId]) VALUES (1, 1);

INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AcknowledgeAlarmsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddANC1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddDS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddDS4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddGPIO1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddLSI16Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddMS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddPOTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddSecurityRoleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddSecurityUserCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddTTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVA2060Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVA4030Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVA4300CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVA8150CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVA8600Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVI6Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVI8Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVO4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVO4eCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddVoIP1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddWR1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddWS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddWS4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.AddWorldCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ChangeSystemPasswordCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ClearDeviceLogsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.CompileProjectCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ConfigureMS1IPSettingsViaCobraNetCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ConfigureMS1IPSettingsViaIPCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ConfigureTTS1IPSettingsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.CopyCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.CreateProjectCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.CutCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteANC1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteDS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteDS4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteGPIO1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteLSI16AndSubDevicesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteLSI16Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteMS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeletePOTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteSecurityRoleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteSecurityUserCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteTTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVA2060Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVA4030Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVA4300CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVA8150CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVA8600Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVI6Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVI8Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVO4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVO4eCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteVoIP1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteWR1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteWS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeleteWorldCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeveloperCompilationLogger');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeveloperNetworkLogger');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.DeviceConfigurationInterrogationCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditANC1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditDS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditDS4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditGPIO1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditLSI16Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditMS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditPOTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditTTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditUniverseCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVA2060Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVA4030Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVA4300CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVA8150CVCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVA8600Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVI6Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVI8Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVO4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVO4eCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditVoIP1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditWR1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditWS10Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditWS4Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.EditWorldCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ExportAudioOnlyBundleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ExportBundleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ExtractConfigurationIntoProjectCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ImportBundleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ImportMS1SystemLogFileCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVA2060sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVA4030sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVA4300CVsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVA8150CVsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVA8600sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.LinkVO4esCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.OpenLSI16WebInterface');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.OpenSecurityRoleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.OpenSecurityUserCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.OpenTTS1WebInterface');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.PasteCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.PasteSpecialCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ProjectDeleteWS4');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.RediscoverAllDevicesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportEmergencyPageCodeZonesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportEmergencySystemsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportEmergencyZonesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportNonTeltetiaDevicesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportPageCodeZonesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportPagingPriorityCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportWorldDevicesCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ReportZoneOutputChannelsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ResetInitialiseDeviceCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ResetInitialiseMS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ResetInitialiseTTS1Command');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ResetSystemPasswordCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ResetTTS1IPConfigurationToDefaultCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.RetrieveMS1SystemLogFileCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.RetrieveMS1VoIPLogFileCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.RetrieveTTS1LogFileCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.RunTeltetiaMS1DeviceMaintenanceCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SaveProjectAsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SaveProjectCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ScheduleEventWizardCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SelectProjectNetworkCardCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SendProjectConfigurationCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SetLSIMasterCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.SetWorldTimeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowAudioFileManager');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowAutoRepeatMessagesDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowControlHandleDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowDiscoveredDevicesWindowCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowDuplicateDevicesWindowCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowLogViewerCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowManageSecurityRolesDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowManageSecurityUsersDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowNonTeltetiaDevicesDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowOptionsDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ShowTTSVoiceManagerDialogCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.TakeNetworkOfflineCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.TakeNetworkOnlineCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleLSI16EmergencyModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleMS1ExtendedHardwareModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleTTS1ExtendedHardwareModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleVA2060EmergencyModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleVA4030EmergencyModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleWS10EmergencyModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ToggleWS4EmergencyModeCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVA2060sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVA4030sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVA4300CVsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVA8150CVsCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVA8600sCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UnlinkVO4esCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.UpgradeFirmwareCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ValidateBundleCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Commands.ValidateProjectCommand');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsEditConfigurationFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsEditLiveControlFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsEditZoneLiveControlFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsViewAlarmsAndLoggingFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsViewConfigurationFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsViewLiveControlFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.PropertyDialogsViewZoneLiveControlFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.WorldDialogEditConfigurationEN54AccessLevel3Feature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.WorldDialogEditScheduleFeature');
INSERT INTO [Command] ([CommandType]) VALUES ('Teltetia.Gui.Security.WorldDialogViewScheduleFeature');

INSERT INTO [RoleCommand] ([RoleId], [CommandId]) SELECT 1, [CommandId] FROM [Command];
