/*
 * Sets up a two-player battle sandbox: the constructor registers a defending and an attacking
 * player with sciences at level one, creates a fleet for each, wires the menu's events and runs
 * one calculation so the view has a battle at construction. Start must follow to show the menu and
 * push the view. Calculating from the menu restores hit points, reruns the shared calculator with
 * DoNotKillShips set and hands the result to SetBattle, which loading a file also uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pollux.MDXEngine;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.Battleview.BattleEditor
{
  class BattleEditor
  {
    private Framework framework;

    private BattleEditorMenu menu;

    private List<Player> players;

    private BattleView battleView;
    private BattleCalculator battleCalculator;

    private BattleCalculationProgress calculatingProgress;

    private Fleet defendingFleet;
    private Fleet attackingFleet;

    public BattleEditor(Framework framework)
    {
      this.framework = framework;

      // Only slot 0 of the two-element star array is filled here; slot 1 stays null.
      modInitiate.InitializeNumberOfSystems(5000);
      modInitiate.Stars = new PlanetarySystem[2];
      modInitiate.Stars[0] = new PlanetarySystem(0);

      Player player1 = new Player(0, modInitiate.Sciences, RaceDescription.EmptyDescription);
      player1.Race = Race.Alkith;
      player1.Name = "Defending Player";
      // The slot matches the index given to the Player constructor, and the fleets below take
      // their owner from that same Index.
      modInitiate.players[0] = player1;

      foreach (ISciGroup grp in player1.AllSciGroups)
      {
        foreach (IScience sci in grp)
        {
          sci.InitializeLevel(1);
        }
      }

      // These two run after the loop, so they end at level 0 while every other science stays at 1;
      // the same holds for player2.
      player1.SciHullTechs[Sci_HullTechs.HullGuardians].InitializeLevel(0);
      player1.SciHullTechs[Sci_HullTechs.PlaugeContainers].InitializeLevel(0);

      Player player2 = new Player(1, modInitiate.Sciences, RaceDescription.EmptyDescription);
      player2.Race = Race.Horde;
      player2.Name = "Attacking Player";
      modInitiate.players[1] = player2;

      foreach (ISciGroup grp in player2.AllSciGroups)
      {
        foreach (IScience sci in grp)
        {
          sci.InitializeLevel(1);
        }
      }

      player2.SciHullTechs[Sci_HullTechs.HullGuardians].InitializeLevel(0);
      player2.SciHullTechs[Sci_HullTechs.PlaugeContainers].InitializeLevel(0);

      this.players = new List<Player>();
      this.players.Add(player1);
      this.players.Add(player2);

      this.defendingFleet = new Fleet(player1.Index);
      this.attackingFleet = new Fleet(player2.Index);

      this.menu = new BattleEditorMenu();
      this.menu.CalculateBattle.Click += new EventHandler(CalculateBattle_Click);
      this.menu.MaxFrames.ValueChanged += new EventHandler(MaxFrames_ValueChanged);

      this.battleCalculator = new BattleCalculator();

      BattleRecorder battle;
      GroundBattle groundBattle;
      // The calculator gets a null system, and the ground battle result is discarded; BattleView
      // needs a recorded battle at construction, so this run comes before it.
      battleCalculator.CalculateBattle((PlanetarySystem)null, this.defendingFleet, this.attackingFleet, false, out battle, out groundBattle);

      this.battleView = new BattleView(this.framework, battle);
      this.calculatingProgress = new BattleCalculationProgress();

      // Subscribed after the first calculation, so only later runs update the progress window.
      battleCalculator.CalculatingProgress += new BattleCalculator.CalculatingProgressEvent(battleCalculator_CalculatingProgress);
      // The menu starts from the calculator's own value; any ValueChanged this raises writes that
      // same number back.
      menu.MaxFrames.Value = battleCalculator.MaxFrames;

      menu.BattleLoaded += new BattleEditorMenu.LoadedBattleEvent(menu_BattleLoaded);

      modInitiate.QuadTree = new NewStarmapStuff.QuadTree(new Microsoft.DirectX.Vector3(-30000, -30000, -30000), new Microsoft.DirectX.Vector3(+30000, +30000, +30000), 2);

      menu.TestClicked += new BattleEditorMenu.DoTestEvent(menu_TestClicked);
    }

    private void menu_TestClicked(int count)
    {
      // The tester gets the editor's calculator instance, with whatever MaxFrames and
      // DoNotKillShips values it holds at that moment.
      BattleTester tester = new BattleTester(this.players[0], this.players[1], this.battleCalculator);

      // Beside the program: a fixed drive (D:\TestBattles) is not on every machine.
      System.IO.Directory.CreateDirectory("TestBattles");
      // A relative folder, so results land under the process's current directory; CreateDirectory
      // above does nothing if the folder exists.
      tester.DoTests(count, @"TestBattles\");

      tester.CreateTextFile(@"TestBattles\BattleReport.txt");
    }

    private void menu_BattleLoaded(string fileName)
    {
      BattleRecorder battle = BattleRecorder.Load(fileName);

      SetBattle(battle);
    }

    private void MaxFrames_ValueChanged(object sender, EventArgs e)
    {
      System.Windows.Forms.NumericUpDown box = sender as System.Windows.Forms.NumericUpDown;

      // The decimal is truncated toward zero, so 1500.7 becomes 1500 frames.
      battleCalculator.MaxFrames = (int)box.Value;
    }

    private void battleCalculator_CalculatingProgress(float progress, string progressText)
    {
      calculatingProgress.Progress = progress;
      calculatingProgress.ProgressText = progressText;
    }

    private void CalculateBattle_Click(object sender, EventArgs e)
    {
      // Hit points are restored first so each run starts ships at full HullStrength rather than
      // the state a previous run left.
      InitShips();

      // The calculation runs synchronously between Show and Hide; the progress window changes only
      // through the CalculatingProgress handler.
      calculatingProgress.Show();

      BattleRecorder battle = null;
      GroundBattle groundBattle = null;

      this.battleCalculator.DoNotKillShips = true;

      this.battleCalculator.CalculateBattle((PlanetarySystem)null, this.defendingFleet, this.attackingFleet, false, out battle, out groundBattle);

      SetBattle(battle);

      calculatingProgress.Hide();
    }

    private void SetBattle(BattleRecorder battle)
    {
      this.menu.Battle = battle;
      this.battleView.SetBattle(battle);

      this.menu.Battle = battle;

      // A result not matched here leaves the previous result text in the menu.
      switch (battle.Result)
      {
        case BattleResult.DefendersWon:
          this.menu.BattleResult = this.players[0].Name + " won";
          break;

        case BattleResult.AttackersWon:
          this.menu.BattleResult = this.players[1].Name + " won";
          break;

        case BattleResult.Draw:
          this.menu.BattleResult = "Draw";
          break;

        case BattleResult.CapturedPlanet:
          this.menu.BattleResult = "Captured Planet";
          break;
      }
    }

    public void Start()
    {
      this.menu.InitMenu(this.players);
      this.menu.Show();
      // The menu must be initialised with the players before it is shown.
      this.framework.GameStateManager.PushState(this.battleView);
      ((System.Windows.Forms.Control)this.framework).Text = "Last calculated battle...";

      battleView.HideCloseButton();
      // The view has no close button here: closing the editor's window closes it.
      this.menu.FormClosed += delegate { this.battleView.Close(); };
    }

    private void InitShips()
    {
      // Reaches ships only through each player's OwnedFleets, setting every ship's HitPoints to
      // its hull design's HullStrength.
      foreach (Player player in this.players)
        foreach (Fleet fleet in player.OwnedFleets.Values)
          foreach (Ship ship in fleet)
            ship.HitPoints = ship.HullDesign.HullStrength;
    }


  }
}
