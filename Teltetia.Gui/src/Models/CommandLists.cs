using Teltetia.Gui.Commands;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using System.Windows.Forms;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// A static class that holds command lists used by the entities to show the
    /// commands supported by that entity.
    /// </summary>
    public static class CommandLists
    {
        /// <summary>
        /// Command list for the device VA2060e.
        /// </summary>
        public static EntityCommandList va2060ecommandList =
            new EntityCommandList(CommandCacheService.EditVA2060e,
            new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA2060e,
                      null,
                      CommandCacheService.ConvertToVA2060,
                      null,
                      CommandCacheService.DeleteVA2060e,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA2060PasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA2060eLink,
                      CommandCacheService.RemoveVA2060eLink
                  },
                  new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA2060e),
                                         new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA2060e)
                                        }
            );

        /// <summary>
        /// Command list for the device VA2060.
        /// </summary>
        public static EntityCommandList va2060commandList =
            new EntityCommandList(CommandCacheService.EditVA2060,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA2060,
                      null,
                      CommandCacheService.ConvertToVA2060e,
                      null,
                      CommandCacheService.DeleteVA2060,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA2060PasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA2060Link,
                      CommandCacheService.RemoveVA2060Link
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA2060),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA2060)
                                      }    
            );

        /// <summary>
        /// Command list for the device VA4030e.
        /// </summary>
        public static EntityCommandList va4030ecommandList =
            new EntityCommandList(CommandCacheService.EditVA4030e,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA4030e,
                      null,
                      CommandCacheService.ConvertToVA4030,
                      null,
                      CommandCacheService.DeleteVA4030e,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA4030PasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA4030eLink,
                      CommandCacheService.RemoveVA4030eLink
                  },
                  new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA4030e),
                                         new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA4030e)
                                        }  
            );

        /// <summary>
        /// Command list for the device VA4030.
        /// </summary>
        public static EntityCommandList va4030commandList =
            new EntityCommandList(CommandCacheService.EditVA4030,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA4030,
                      null,
                      CommandCacheService.ConvertToVA4030e,
                      null,
                      CommandCacheService.DeleteVA4030,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA4030PasteSpecial,
                      null,

                      CommandCacheService.AddVA4030Link,
                      CommandCacheService.RemoveVA4030Link
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA4030),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA4030)
                                      }  
            );

        /// <summary>
        /// Command list for the device VA8600.
        /// </summary>
        public static EntityCommandList va8600commandList =
            new EntityCommandList(CommandCacheService.EditVA8600,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA8600,
                      null,
                      CommandCacheService.DeleteVA8600,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA8600PasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA8600Link,
                      CommandCacheService.RemoveVA8600Link
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA8600),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA8600)
                                      }                   
           );

        /// <summary>
        /// Command list for the device VA8150 CV.
        /// </summary>
        public static EntityCommandList va8150cvcommandList =
            new EntityCommandList(CommandCacheService.EditVA8150CV,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA8150CV,
                      null,
                      CommandCacheService.DeleteVA8150CV,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA8150CVPasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA8150CVLink,
                      CommandCacheService.RemoveVA8150CVLink,
                      null,

                      CommandCacheService.ResetVA8150CV,
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA8150CV),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA8150CV)
                                      }         
            );

        /// <summary>
        /// Command list for the device VA4300.
        /// </summary>
        public static EntityCommandList va4300cvcommandList =
            new EntityCommandList(CommandCacheService.EditVA4300CV,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVA4300CV,
                      null,
                      CommandCacheService.DeleteVA4300CV,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VA4300CVPasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVA4300CVLink,
                      CommandCacheService.RemoveVA4300CVLink,
                      null,

                      CommandCacheService.ResetVA4300CV,
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVA4300CV),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVA4300CV)
                                      }  
            );

        /// <summary>
        /// Command list for the device VO4 .
        /// </summary>
        public static EntityCommandList vo4commandList =
            new EntityCommandList(CommandCacheService.EditVO4,
            new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVO4,
                      null,
                      CommandCacheService.DeleteVO4,
                      null,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VO4PasteSpecial,
                      null,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVO4),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVO4)
                                      }     
            );

        /// <summary>
        /// Command list for the device VO4e .
        /// </summary>
        public static EntityCommandList vo4ecommandList =
            new EntityCommandList(CommandCacheService.EditVO4e,
           new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVO4e,
                      null,
                      CommandCacheService.DeleteVO4e,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VO4ePasteSpecial,
                      null,

                      //Link related commands
                      CommandCacheService.AddVO4eLink,
                      CommandCacheService.RemoveVO4eLink
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVO4e),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVO4e)
                                      }       
            );

        /// <summary>
        /// Command list for the device DS4 .
        /// </summary>
        public static EntityCommandList ds4commandList =
             new EntityCommandList(CommandCacheService.EditDS4,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditDS4,
                      null,
                      CommandCacheService.DeleteDS4,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.DS4PasteSpecialCommand,
                      null,
                      null,
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditDS4),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteDS4)
                                      }       
            );

        /// <summary>
        /// Command list for the device DS10.
        /// </summary>
        public static EntityCommandList ds10commandList =
             new EntityCommandList(CommandCacheService.EditDS10,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditDS10,
                      null,
                      CommandCacheService.DeleteDS10,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.DS10PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditDS10),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteDS10)
                                      }                   
            );

        /// <summary>
        /// Command list for the device EWS4 .
        /// </summary>
        public static EntityCommandList ews4commandList =
             new EntityCommandList(CommandCacheService.EditEWS4,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditEWS4,
                      null,
                      CommandCacheService.ConvertToWS4,
                      null,
                      CommandCacheService.DeleteEWS4,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.WS4PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditEWS4),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteEWS4)
                                      }  
            );

        /// <summary>
        /// Command list for the device WS4 .
        /// </summary>
        public static EntityCommandList ws4commandList =
            new EntityCommandList(CommandCacheService.EditWS4,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditWS4,
                      null,
                      CommandCacheService.ConvertToEWS4,
                      null,
                      CommandCacheService.DeleteWS4,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.WS4PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditWS4),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteWS4)
                                      }     
            );

        /// <summary>
        /// Command list for the device EWS10 .
        /// </summary>
        public static EntityCommandList ews10commandList =
            new EntityCommandList(CommandCacheService.EditEWS10,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditEWS10,
                      null,
                      CommandCacheService.ConvertToWS10,
                      null,
                      CommandCacheService.DeleteEWS10,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.WS10PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditEWS10),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteEWS10)
                                      }    
            );

        /// <summary>
        /// Command list for the device WS10 .
        /// </summary>
        public static EntityCommandList ws10commandList =
            new EntityCommandList(CommandCacheService.EditWS10,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditWS10,
                      null,
                      CommandCacheService.ConvertToEWS10,
                      null,
                      CommandCacheService.DeleteWS10,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.WS10PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditWS10),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteWS10)
                                      } 
            );

        /// <summary>
        /// Command list for the device VI6.
        /// </summary>
        public static EntityCommandList vi6commandList =
            new EntityCommandList(CommandCacheService.EditVI6,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVI6,
                      null,
                      CommandCacheService.DeleteVI6,
                      null,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VI6PasteSpecial,
                      null,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVI6),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVI6)
                                      }    
            );

        /// <summary>
        /// Command list for the device VI8.
        /// </summary>
        public static EntityCommandList vi8CommandList =
            new EntityCommandList(CommandCacheService.EditVI8,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVI8,
                      null,
                      CommandCacheService.DeleteVI8,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VI8PasteSpecial,
                      null,
                      null,
                      null,
                      CommandCacheService.ResetVI8
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVI8),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVI8)
                                      }   
            );

        /// <summary>
        /// Command list for the device VoIP1.
        /// </summary>
        public static EntityCommandList voip1CommandList =
            new EntityCommandList(CommandCacheService.EditVoIP1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditVoIP1,
                      null,
                      CommandCacheService.DeleteVoIP1,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.VoIP1PasteSpecial,
                      null,
                      null,
                      null,
                      CommandCacheService.ResetVoIP1
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditVoIP1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteVoIP1)
                                      }   
            );

        /// <summary>
        /// Command list for the device POTS1.
        /// </summary>
        public static EntityCommandList pots1CommandList =
            new EntityCommandList(CommandCacheService.EditPOTS1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditPOTS1,
                      null,
                      CommandCacheService.DeletePOTS1,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.POTS1PasteSpecial,
                      null,
                      null,
                      null,
                      CommandCacheService.ResetPOTS1
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditPOTS1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeletePOTS1)
                                      }   
            );

        /// <summary>
        /// Command list for the device LSI16e.
        /// </summary>
        public static EntityCommandList lsi16ecommandList =
            new EntityCommandList(CommandCacheService.EditLSI16e,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditLSI16e,
                      null,
                      CommandCacheService.AddGPIO1InEmergencySubSystem,
                      CommandCacheService.SetLSIMasterCommand,
                      null,
                      CommandCacheService.ConvertToLSI16,
                      null,
                      CommandCacheService.DeleteLSI16e,
                      CommandCacheService.DeleteLSI16eAndSubDevices,
                      null,
                      CommandCacheService.OpenLS16eWebInterface,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.LSIPasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditLSI16e),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteLSI16e)
                                      }    
            );

        /// <summary>
        /// Command list for the device LSI16.
        /// </summary>
        public static EntityCommandList lsi16commandList =
            new EntityCommandList(CommandCacheService.EditLSI16,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditLSI16,
                      null,
                      CommandCacheService.AddGPIO1InEmergencySubSystem,
                      CommandCacheService.SetLSIMasterCommand,
                      null,
                      CommandCacheService.ConvertToLSI16e,
                      null,
                      CommandCacheService.DeleteLSI16,
                      CommandCacheService.DeleteLSI16AndSubDevices,
                      null,
                      CommandCacheService.OpenLS16WebInterface,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.LSIPasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditLSI16),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteLSI16)
                                      }    
            );

        /// <summary>
        /// Command list for the device ANC.
        /// </summary>
        public static EntityCommandList anccommandList =
            new EntityCommandList(CommandCacheService.EditANC,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditANC,
                      null,
                      CommandCacheService.DeleteANC,
                      null,
                      
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.ANCPasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditANC),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteANC)
                                      }
            );

        /// <summary>
        /// Command list for the device WR1.
        /// </summary>
        public static EntityCommandList wr1commandList =
            new EntityCommandList(CommandCacheService.EditWR1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditWR1,
                      null,
                      CommandCacheService.DeleteWR1,
                      null,
                      
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.WR1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditWR1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteWR1)
                                      }
            );

        /// <summary>
        /// Command list for the device GPIO1.
        /// </summary>
        public static EntityCommandList gpio1commandList =
            new EntityCommandList(CommandCacheService.EditGPIO1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditGPIO1,
                      null,
                      CommandCacheService.DeleteGPIO1,
                      null,
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.GPIO1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditGPIO1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteGPIO1)
                                      } 
            );

        /// <summary>
        /// Command list for the device MS1.
        /// </summary>
        public static EntityCommandList ms1commandList =
            new EntityCommandList(CommandCacheService.EditMS1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditMS1,
                      CommandCacheService.ConvertToMS1e,
                      CommandCacheService.DeleteMS1,
                      null,
                      CommandCacheService.ConfigureMS1IPSettingsViaIP,
                      null,
                      CommandCacheService.RetrieveMS1SystemLogFile,
                      CommandCacheService.RetrieveMS1VoIPLogFile,
                      null,
                      CommandCacheService.ResetInitialiseMS1,
                      null,
                      
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.MS1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditMS1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteMS1)
                                      }    
            );

        /// <summary>
        /// Command list for the device MS1e.
        /// </summary>
        public static EntityCommandList ms1ecommandList =
            new EntityCommandList(CommandCacheService.EditMS1e,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditMS1e,
                      CommandCacheService.ConvertToMS1,
                      CommandCacheService.DeleteMS1e,
                      null,
                      CommandCacheService.ConfigureMS1IPSettingsViaIP,
                      null,
                      CommandCacheService.RetrieveMS1SystemLogFile,
                      CommandCacheService.RetrieveMS1VoIPLogFile,
                      null,
                      CommandCacheService.ResetInitialiseMS1,
                      null,

                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.MS1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditMS1e),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteMS1e)
                                      }  
            );

        /// <summary>
        /// Command list for the device TTS1.
        /// </summary>
        public static EntityCommandList tts1commandList =
            new EntityCommandList(CommandCacheService.EditTTS1,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditTTS1,
                      CommandCacheService.ConvertToTTS1e,
                      CommandCacheService.DeleteTTS1,
                      null,
                      CommandCacheService.OpenTTS1WebInterface,
                      null,
                      CommandCacheService.ConfigureTTS1IPSettings,
                      null,
                      CommandCacheService.RetrieveTTS1LogFile,
                      null,
                      CommandCacheService.ResetInitialiseTTS1,
                      CommandCacheService.ResetTTS1IPConfigurationToDefault,
                      null,
                      
                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.TTS1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditTTS1),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteTTS1)
                                      }  
            );

        /// <summary>
        /// Command list for the device TTS2.
        /// </summary>
        public static EntityCommandList tts2commandList =
            new EntityCommandList(CommandCacheService.EditTTS2,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditTTS2,
                      CommandCacheService.DeleteTTS2,
                      null,
                      CommandCacheService.OpenTTS2WebInterface,
                      null,
                      CommandCacheService.ConfigureTTS1IPSettings,
                      null,
                      CommandCacheService.RetrieveTTS2LogFile,
                      null,
                      CommandCacheService.ResetInitialiseTTS1,
                      CommandCacheService.ResetTTS1IPConfigurationToDefault,
                      null,

                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.TTS1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditTTS2),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteTTS2)
                                      }  
            );

        /// <summary>
        /// Command list for the device TTS1e.
        /// </summary>
        public static EntityCommandList tts1ecommandList =
            new EntityCommandList(CommandCacheService.EditTTS1e,
                new BaseCommand[]
                  {
                      //Entity related commands
                      CommandCacheService.EditTTS1e,
                      CommandCacheService.ConvertToTTS1,
                      CommandCacheService.DeleteTTS1e,
                      null,
                      CommandCacheService.OpenTTS1eWebInterface,
                      null,
                      CommandCacheService.ConfigureTTS1IPSettings,
                      null,
                      CommandCacheService.RetrieveTTS1eLogFile,
                      null,
                      CommandCacheService.ResetInitialiseTTS1,
                      CommandCacheService.ResetTTS1IPConfigurationToDefault,
                      null,

                      CommandCacheService.Cut,
                      CommandCacheService.Copy,
                      CommandCacheService.Paste,
                      CommandCacheService.TTS1PasteSpecial,
                      null,
                      null
                  },
                new KeyboardCommand[] {new KeyboardCommand(Keys.Return, CommandCacheService.EditTTS1e),
                                       new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteTTS1e)
                                      } 
            );

        /// <summary>
        /// Command list when right-clicking on an input folder
        /// </summary>
        public static EntityCommandList inputFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddDS4,
                    CommandCacheService.AddWS4,
                    null,
                    CommandCacheService.AddDS10,
                    CommandCacheService.AddWS10,
                    null,
                    CommandCacheService.AddVI6,
                    CommandCacheService.AddVI8,
                    null,
                    CommandCacheService.AddEWS4,
                    CommandCacheService.AddEWS10,
                    null,
                    CommandCacheService.AddPOTS1,
                    CommandCacheService.AddVoIP1,
                    null
                },
                new KeyboardCommand[0]
           );

        /// <summary>
        /// Command list when right-clicking on an output folder
        /// </summary>
        public static EntityCommandList ouputFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddVA8600,
                    null,
                    CommandCacheService.AddVA2060,
                    CommandCacheService.AddVA2060e,
                    null,
                    CommandCacheService.AddVA4030,
                    CommandCacheService.AddVA4030e,
                    null,
                    CommandCacheService.AddVA4300CV,
                    CommandCacheService.AddVA8150CV,
                    null,
                    CommandCacheService.AddVO4,
                    CommandCacheService.AddVO4e,
                    null
                },
                new KeyboardCommand[0]
           );

        /// <summary>
        /// Command list when right-clicking on an controller folder
        /// </summary>
        public static EntityCommandList controllerFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddANC,
                    CommandCacheService.AddGPIO1,
                    CommandCacheService.AddLSI,
                    CommandCacheService.AddLSI16e,
                    CommandCacheService.AddWR1,
                    null
                },
                new KeyboardCommand[0]
           ); 
          
        /// <summary>
        /// Command list when right-clicking on an processor folder
        /// </summary>
        public static EntityCommandList processorFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddMS1,
                    CommandCacheService.AddMS1e,
                    CommandCacheService.AddTTS1,
                    CommandCacheService.AddTTS1e,
                    CommandCacheService.AddTTS2,
                    null
                },
                new KeyboardCommand[0]
           );
                  
        /// <summary>
        /// Command list when right-clicking in the Emergency Folder.
        /// </summary>
        public static EntityCommandList EmergencyFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddLSI,
                    CommandCacheService.AddLSI16e
                },
                new KeyboardCommand[0]
           );

        /// <summary>
        /// Command list when right-clicking on an emergency input folder
        /// </summary>
        public static EntityCommandList EmergencyInputFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddVI8,
                    null,
                    CommandCacheService.AddEWS4,
                    CommandCacheService.AddEWS10,
                    null,
                    CommandCacheService.AddPOTS1,
                    CommandCacheService.AddVoIP1,
                    null
                },
                new KeyboardCommand[0]
           );

        /// <summary>
        /// Command list when right-clicking on an emergeny output folder
        /// </summary>
        public static EntityCommandList EmergencyOuputFolderCommandList =
            new EntityCommandList(null,
                new BaseCommand[]
                {
                    CommandCacheService.AddVA8600,
                    null,
                    CommandCacheService.AddVA2060,
                    CommandCacheService.AddVA2060e,
                    null,
                    CommandCacheService.AddVA4030,
                    CommandCacheService.AddVA4030e,
                    null,
                    CommandCacheService.AddVA4300CV,
                    CommandCacheService.AddVA8150CV,
                    null,
                    CommandCacheService.AddVO4e,
                    null
                },
                new KeyboardCommand[0]
           );

        /// <summary>
        /// Command lists for Universe
        /// </summary>
        public static EntityCommandList universeCommandList =
            new EntityCommandList(CommandCacheService.EditUniverse,
                new BaseCommand[]{
                    CommandCacheService.EditUniverse,
                    null,
                    CommandCacheService.AddWorld,
                    null,
                    CommandCacheService.Paste,
                    null,
                    null,
                    null
                },
                new KeyboardCommand[]{
                    new KeyboardCommand(Keys.Return, CommandCacheService.EditUniverse) 
                }
           );

        /// <summary>
        /// Command list used for world
        /// </summary>
        public static EntityCommandList worldCommandList =
            new EntityCommandList(CommandCacheService.EditWorld,
                new BaseCommand[]{
                    CommandCacheService.EditWorld,
                    null,
                    CommandCacheService.DeleteWorld,
                    null,
                    CommandCacheService.Cut,
                    CommandCacheService.Copy,
                    CommandCacheService.Paste,
                    CommandCacheService.WorldPasteSpecial,
                    null,
                    null
                },
                new KeyboardCommand[] {
                    new KeyboardCommand(Keys.Return, CommandCacheService.EditWorld),
                    new KeyboardCommand(Keys.Delete, CommandCacheService.DeleteWorld)        
                }  
           );
    }
}
