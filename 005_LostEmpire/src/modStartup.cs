/*
 * Runs the game's startup loading in a fixed order. It sets the thread culture, loads
 * configuration and language, runs modInitiate's setup, reads leader names from a text file, loads
 * the DirectX resource groups on the battle device, and finally loads ship and weapon properties.
 * LoadLeaderNames parses "#" header lines that select a name bank and a first-name or last-name
 * list, and adds every other line to that list.
 */
using System.Windows.Forms;
using System.IO;
using LostEmpire.NewStarmapStuff;
using GameUI;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using Rectangle = System.Drawing.Rectangle;
using Font          = System.Drawing.Font;
using Size          = System.Drawing.Size;

using RDevice       = Microsoft.DirectX.Direct3D.Device;
using RCursor       = Microsoft.DirectX.Direct3D.CursorInformation;


using LostEmpire.Battleview;

namespace LostEmpire
{
    static internal class modStartup
    {
        public static void Load()
        {
            CultureSetting.setCultureInfoOnCurrentThread();

            GameData.LoadGameConfiguration();

            GameData.loadLanguage();

            // Leader names are read after modInitiate.ModInitiateLoad, and LoadLeaderNames expects
            // the LeaderNames array to exist by then.
            modInitiate.ModInitiateLoad();
            LoadLeaderNames();
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "Load dxResources - Start");
            // Resource groups load one after another on the same device, between two log events,
            // so the log shows whether loading finished.
            modBattleVars.dxResources.LoadResources(ResourceGroup.Starmap, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.SystemView, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.Interface, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.Ships, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.Effects, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.Icons, modBattleVars.Device);
            modBattleVars.dxResources.LoadResources(ResourceGroup.MinorRaces, modBattleVars.Device);
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "Load dxResources - Done");

            // Ship properties read both an XML file and a scale file; these come last, after the
            // graphics resources.
            modInitiate.ShipProperties = ShipProperties.Load("Content\\Battleview\\ShipProperties.xml", "Content\\Battleview\\Scales.txt");
            modInitiate.WeaponProperties = WeaponProperties.Load("Content\\Battleview\\WeaponProperties.xml");
        }

        public static void LoadLeaderNames()
        {
            string line = "";
            // Name lines that appear before any "#n:" header go to bank 0.
            int mode = 0;
            // Name lines before "#FIRSTNAMES:" are added to last names.
            bool readFirst = false;
            // Every slot gets a new, empty bank, so any names loaded earlier are dropped. The
            // array needs at least 8 slots for "#7:".
            for (int i = 0; i < modInitiate.LeaderNames.Length; i++)
            {
				modInitiate.LeaderNames[i] = new modInitiate.LeaderNameBank();
            }
            using (StreamReader reader = File.OpenText("Configuration\\Leadernames.txt"))
            {
                do
                {
                    line = reader.ReadLine();
                    // A file without "#END" is read up to its last line.
                    if (line == null) break;
                    // Headers must match a whole line exactly; a header with extra characters is
                    // added as a name.
                    switch (line)
                    {
                        case "#1:": mode = 1; break;
                        case "#2:": mode = 2; break;
                        case "#3:": mode = 3; break;
                        case "#4:": mode = 4; break;
                        case "#5:": mode = 5; break;
                        case "#6:": mode = 6; break;
                        case "#7:": mode = 7; break;
                        case "#FIRSTNAMES:": readFirst = true; break;
                        case "#LASTNAMES:": readFirst = false; break;
                        default:
                            // After "#3:" and "#FIRSTNAMES:", a name line goes to
                            // LeaderNames[3].FirstNames.
                            if (readFirst)
                            {
								modInitiate.LeaderNames[mode].FirstNames.Add(line);
                            }
                            else
                            {
								modInitiate.LeaderNames[mode].LastNames.Add(line);
                            }
                            break;
                        // "#END" adds nothing, and the loop condition then stops reading, so lines
                        // after it are ignored.
                        case "#END":
                            break;
                    }
                } while (line != "#END");
            }
        }
    }
}
