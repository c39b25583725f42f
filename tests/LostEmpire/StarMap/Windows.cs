using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelLoader;
using GameUI;
using LostEmpire;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;

namespace Tests.LostEmpire.StarMap
{
    // The in-game gui as the game's start and NewStarmap.LoadGUI make it, on the default 1024x768
    // screen with the game's skin (the tests run in the game folder), and the language rows the
    // star map windows read (each text is its key).
    internal static class Windows
    {
        static Framework framework;
        static DXResources resources;

        public static Gui NewGui()
        {
            if (framework == null)
            {
                framework = new Framework();
                framework.Initialize(true, 1024, 768, "Lost Empire - Immortals", null);
                resources = new DXResources(framework, AppDomain.CurrentDomain.BaseDirectory);
                resources.framework_LoadContentEvent(true, framework.GraphicsManager.Device);
            }
            modBattleVars.framework = framework;
            modBattleVars.Device = framework.GraphicsManager.Device;
            modBattleVars.dxResources = resources;
            Gui gui = new Gui(resources.MDXRenderer);
            gui.LoadGui(resources.GuiDesign, 1024, 768);
            return gui;
        }

        public static string Layout(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration", "Interface", name);
        }

        // Language sheets whose text is each key itself.
        static Sheet Lang(string name, params (string Section, string[] Keys)[] sections)
        {
            return Game.MakeSheet(name, sections.Select(section => (section.Section, (IEnumerable<string>)section.Keys,
                new Dictionary<string, Func<string, string>> { [GameData.Language] = key => key })).ToArray());
        }

        // After Game.New: the sheets, and the sound system as the start leaves it without sound files.
        public static void Languages()
        {
            string[] roles = Enum.GetNames(typeof(global::LostEmpire.GameLogic.Role));
            string[] hulls = Enum.GetNames(typeof(global::LostEmpire.GameLogic.HullClasses));
            GameData.GameSheets["LANG_General"] = Lang("LANG_General", ("ShipRoles", roles), ("ShipRoleDescriptions", roles),
                ("CommonButtons", new[] { "Close", "Help" }), ("Dialog", new[] { "pressESCtoCancel" }),
                ("ShipData", new[] { "Cost", "Upkeep", "HullSize", "OffensiveStrength", "DefensiveStrength", "ElectronicStrength",
                    "HitPoints", "InterstellarSpeed", "Range", "CombatSpeed" }));
            GameData.GameSheets["LANG_SHIPS"] = Lang("LANG_SHIPS", ("HullClass_name", hulls), ("HullClass_shortName", hulls));
            GameData.FormSheets = new Dictionary<string, Sheet>
            {
                ["LANG_FLEETOVERVIEW"] = Lang("LANG_FLEETOVERVIEW", ("Headlines", new[] { "windowTitle", "Troops" }),
                    ("Buttons", new[] { "FleetOrganization", "SplitFleet" }), ("Strings", new[] { "NoOrbitingSystem" })),
                ["LANG_FleetTransfer"] = Lang("LANG_FleetTransfer", ("Headlines", new[] { "EntireFleet" }),
                    ("Sort", new[] { "HullDesigns", "HullClasses", "Role", "Hitpoints" })),
                ["LANG_BUILDWINDOW"] = Lang("LANG_BUILDWINDOW", ("Tooltips", new[] { "FindDestionationFleet", "FindBuildSite" })),
            };
            if (SoundSystem.SoundManager == null)
                SoundSystem.init();
        }

        public static Gadget Find(Gadget root, string name)
        {
            if (root.Name == name)
                return root;
            foreach (Gadget child in root.Children)
            {
                Gadget found = Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Press and release the left button over the middle of a gadget, a frame each (after one
        // frame that lays the gui out).
        public static void Click(Gui gui, Gadget g)
        {
            gui.Update(new MouseState(false, false, false, 0, 0, 0), 0.02f);
            gui.Render();
            int x = (int)Math.Round((g.GlobalX + g.Width / 2) / gui.InputScales[0]);
            int y = (int)Math.Round((g.GlobalY + g.Height / 2) / gui.InputScales[1]);
            foreach (bool left in new[] { false, true, false })
            {
                gui.Update(new MouseState(left, false, false, x, y, 0), 0.02f);
                gui.Render();
            }
        }
    }
}
