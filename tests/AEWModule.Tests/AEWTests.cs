/*
 * Tests the AEW submodule against the stub game through one shared module, loaded once after its
 * Config folder is cleared. Settings sit in static AEWSettings fields that the tests set directly
 * and the module reads from and writes to an XML file, so these tests share state. Shown captures
 * console output, where stub messages appear, and Log reads the module's debug log.
 */
using System;
using System.IO;
using System.Xml.Linq;
using AEW;
using AEW.Settings;
using HarmonyLib;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.ModuleManager;
using TaleWorlds.MountAndBlade;
using Xunit;

namespace AEWModule.Tests
{
    public class AEWTests
    {
        static readonly string modulePath = ModuleHelper.GetModuleFullPath("AEW - Tordatecs Exotic Weaponry");
        static readonly string settingsFile = modulePath + "Config/AEW.settings.xml";
        static readonly MBSubModuleBase module = new SubModule();

        /// <summary>
        /// Deleting Config before the load means the debug log and settings file the tests read
        /// come from this run.
        /// </summary>
        static AEWTests()
        {
            if (Directory.Exists(modulePath + "Config"))
            {
                Directory.Delete(modulePath + "Config", true);
            }
            module.OnSubModuleLoad();
        }

        static string Log()
        {
            return File.ReadAllText(modulePath + "Config/AEW.debug.log");
        }

        /// <summary>
        /// Redirects Console to a buffer for the action; Trim drops the newline WriteLine adds, so
        /// an action that prints nothing gives an empty string.
        /// </summary>
        static string Shown(Action action)
        {
            StringWriter screen = new StringWriter();
            Console.SetOut(screen);
            action();
            return screen.ToString().Trim();
        }

        [Fact]
        public void ModuleLoadStartsConfigLogAndPatch()
        {
            Assert.StartsWith("Log Start - AEW version used 2.0.4", Log());
            Assert.Contains("mod.bannerlord.tordatec.aew", Harmony.GetPatchInfo(AccessTools.Method(typeof(TournamentGame), "GetTournamentPrize")).Owners);
        }

        static string StartGame(string settings)
        {
            File.WriteAllText(settingsFile, settings);
            return Shown(() => module.OnGameInitializationFinished(new Game(new Campaign())));
        }

        [Fact]
        public void GameStartUpReadsOrWritesSettings()
        {
            AEWSettings.EnableTournamentPrizes = false;
            AEWSettings.ShowAEWPrizeMessages = false;
            AEWSettings.TournamentPrizeChance = 5.0M;
            // With no file present, the module writes out the values currently in AEWSettings,
            // which is why this string matches the three assignments above.
            string defaults = "<AEWSettings><EnableTournamentPrizes>false</EnableTournamentPrizes><ShowAEWPrizeMessages>false</ShowAEWPrizeMessages><TournamentPrizeChance>5.0</TournamentPrizeChance></AEWSettings>";
            File.Delete(settingsFile);
            Assert.Equal("AEW 2.0.4 loaded successfully!", Shown(() => module.OnGameInitializationFinished(new Game(new Campaign()))));
            Assert.Equal(defaults, XElement.Load(settingsFile).ToString(SaveOptions.DisableFormatting));

            StartGame("<AEWSettings><EnableTournamentPrizes>True</EnableTournamentPrizes><ShowAEWPrizeMessages>true</ShowAEWPrizeMessages><TournamentPrizeChance>12.5</TournamentPrizeChance></AEWSettings>");
            Assert.True(AEWSettings.ShowAEWPrizeMessages);
            Assert.Contains("Tournaments:     Yes\r\nChance for AEW Weapons to show up in Tournaments:          12.5%", Log());

            // None of these values parse; afterwards the message flag is false and the chance 5.0,
            // so unreadable entries don't keep the values read just before.
            StartGame("<AEWSettings><EnableTournamentPrizes>no</EnableTournamentPrizes><ShowAEWPrizeMessages>yes</ShowAEWPrizeMessages><TournamentPrizeChance>much</TournamentPrizeChance></AEWSettings>");
            Assert.True(AEWSettings.EnableTournamentPrizes && !AEWSettings.ShowAEWPrizeMessages);
            Assert.Equal(5.0M, AEWSettings.TournamentPrizeChance);

            AEWSettings.EnableTournamentPrizes = false;
            // Unreadable XML makes the module rewrite the file from the in-memory values,
            // including the false set just above.
            StartGame("not xml");
            Assert.Equal(defaults, XElement.Load(settingsFile).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void CampaignStartLoadsModuleStrings()
        {
            string strings = modulePath + "ModuleData/module_strings.xml";
            module.OnGameStart(new Game(new Campaign()), new CampaignGameStarter());
            File.Move(strings, strings + ".off");
            try
            {
                // With module_strings.xml renamed, a campaign start fails to load it, while the
                // non-campaign game type below skips the load and doesn't throw.
                Assert.Throws<FileNotFoundException>(() => module.OnGameStart(new Game(new Campaign()), new CampaignGameStarter()));
                module.OnGameStart(new Game(new OtherGame()), new CampaignGameStarter());
            }
            finally
            {
                File.Move(strings + ".off", strings);
            }
        }

        class OtherGame : GameType
        {
        }

        /// <summary>
        /// Constructing the TournamentGame runs the patched prize method under the given settings;
        /// returns the prize name and, through shown, what was printed.
        /// </summary>
        static string Hold(bool prizes, decimal chance, bool messages, out string shown)
        {
            AEWSettings.EnableTournamentPrizes = prizes;
            AEWSettings.TournamentPrizeChance = chance;
            AEWSettings.ShowAEWPrizeMessages = messages;
            TournamentGame tournament = null;
            shown = Shown(() => tournament = new TournamentGame(new Town { Name = "Pravend" }));
            return tournament.Prize.Name;
        }

        [Fact]
        public void TournamentPrizeIsAModuleWeaponWhenRolled()
        {
            new Game(new Campaign()).ObjectManager.LoadXML("Items");
            // A chance of 100 yields an AEW weapon here; with messages off nothing is printed, yet
            // the prize is still logged.
            string prize = Hold(true, 100, false, out string shown);
            Assert.StartsWith("AEW ", prize);
            Assert.EndsWith("Tournament Prize " + prize + " offered in town Pravend", Log());
            Assert.Equal("", shown);
            prize = Hold(true, 100, true, out shown);
            Assert.Equal("Tournament Prize " + prize + " offered in Pravend!", shown);

            Assert.Equal("Sword", Hold(false, 100, true, out shown));
            Assert.Equal("Sword", Hold(true, 0, true, out shown));

            // A new Game replaces Game.Current with an empty object manager; lacking the loaded
            // items, the prize stays Sword and the log ends with the spawn error.
            new Game(new Campaign());
            Assert.Equal("Sword", Hold(true, 100, true, out shown));
            Assert.Matches("Error spawning AEW item aew_\\w+ for Tournament.$", Log());
        }
    }
}
