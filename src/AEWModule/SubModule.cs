/*
 * Hooks the mod into the game's module lifecycle. On module load it ensures the Config folder
 * exists, creates the shared static log (wiping the previous one) and applies every Harmony patch
 * in the assembly, including the tournament prize postfix. After game initialization it loads the
 * settings and then logs them. On campaign start it loads the module's string file.
 */
using AEW.Settings;
using HarmonyLib;
using System.IO;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.CampaignSystem;
using TaleWorlds.ModuleManager;
using TaleWorlds.MountAndBlade;
using AEW.Log;

namespace AEW
{
    public class SubModule : MBSubModuleBase
    {
        
        /// <summary>
        /// Shared by the settings and patch code. It is null until OnSubModuleLoad runs.
        /// </summary>
        public static Logfile log;
        readonly string settingsFile = BasePath.Name + $@"Modules/AEW - Tordatecs Exotic Weaponry/Config/AEW.settings.xml";
        readonly string configPath = BasePath.Name + @"Modules/AEW - Tordatecs Exotic Weaponry/Config/";

        public static readonly string version = "2.0.4";
        
        protected override void OnSubModuleLoad()
        {
            
            base.OnSubModuleLoad();

            // The folder has to exist before the Logfile constructor writes into it. A failure
            // here is only shown on screen.
            if (!Directory.Exists(configPath))
            {
                try
                {
                    Directory.CreateDirectory(configPath);
                }
                catch (System.Exception e)
                {
                    InformationManager.DisplayMessage(new InformationMessage(e.Message));
                }
            }
            

            log = new Logfile();

            var harmony = new Harmony("mod.bannerlord.tordatec.aew");

            try
            {
                // PatchAll applies every class marked with HarmonyPatch in this assembly. Errors
                // go to Harmony's own FileLog rather than the mod log.
                harmony.PatchAll();
            }
            catch (System.Exception e)
            {
                FileLog.Log("Error patching:\n" + e.Message + " \n\n" + e.InnerException?.Message);
            }
        }
        
        public override void OnGameInitializationFinished(Game game)
        {
            base.OnGameInitializationFinished(game);
            // Settings load before log.Initialize so that the logged values are the loaded ones
            // and not the defaults.
            AEWSettings.Initialize(settingsFile);
            log.Initialize();
            InformationManager.DisplayMessage(new InformationMessage("AEW " + version + " loaded successfully!", Colors.Green));
        }

        protected override void OnGameStart(Game game, IGameStarter gameStarter)
        {
            base.OnGameStart(game, gameStarter);

            if (game.GameType is Campaign)
            {
                CampaignGameStarter starter = (CampaignGameStarter)gameStarter;
                // The string file path is built from the module's folder name, so renaming that
                // folder breaks this lookup.
                starter.LoadGameTexts(ModuleHelper.GetModuleFullPath("AEW - Tordatecs Exotic Weaponry") + "ModuleData/module_strings.xml");
            }
        }
    }
}
