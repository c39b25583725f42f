/*
 * Models one star system on the starmap: its economy, population, ownership, saving and loading,
 * and the objects used to draw it. A change of owner goes through the Owner and OwnerID setters.
 * These add the system to, or remove it from, the players' OwnedSystems and ColonizedSystems
 * tables, and create or clear PlanetaryDefense and BuildQueue. Most economic getters read the
 * owner's government, administration and science modifiers, so they need an owned system. Each
 * turn, minerals are spent by BuildImprovements, which sizes the shares with
 * FindMineralDistribution and then calls ImproveArea once for each of five improvement kinds.
 * BuildRenderableObjects needs Position, SunType, PlanetCount and the planet arrays set first.
 */
using System;
using System.Collections.Generic;

using Microsoft.DirectX;

using LostEmpire;
using LostEmpire.AI;
using LostEmpire.AI.Commands;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff.Icons;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;

namespace LostEmpire.GameLogic
{
	///<summary>
	///Own implementation of a planetarysystem.
	///</summary>
	internal class PlanetarySystem : IBaseUnit, IPickable, IVolume, Missions.IMissionTarget
	{		
		/// <summary>
		/// Renderable planets, filled only by BuildRenderableObjects, which adds to this list
		/// without clearing it first.
		/// </summary>
		List<Planet> planets = new List<Planet>(5);
		/// <summary>
		/// Rings whose style comes from position and planet type, so rebuilding after a reload
		/// gives the same styles; compare GetPlanetRings, which draws random styles.
		/// </summary>
		List<PlanetRing> planetRings = new List<PlanetRing>(0);
		Sun sun;
		
		/// <summary>
		/// Rebuilt with radius 20 by the Position setter; it stays at its default until Position is
		/// assigned.
		/// </summary>
		BoundingSphere bSphere;
		
		/// <summary>
		/// The data constructor and Restore replace this array with the one from the save data, so
		/// both refer to the same array.
		/// </summary>
		public bool[] Scanned= new bool[41];
		public int StatBarDefense;
		public int StatBarDevelopment;

		public int[] Contact = new int[12];
		Cell cell;

		/// <summary>
		/// -1 means unowned; the Owner getter then returns null.
		/// </summary>
		int ownerID = -1;
		SystemTypes systemType;

		bool isColonized;
		bool isProtected;
		float protectionRange = 0;

		/// <summary>
		/// Parallel to PlanetSize, indexed by planet; loading replaces both arrays with ones of
		/// exactly PlanetCount entries.
		/// </summary>
		public int[] PlanetType = new int[8];
		public int[] PlanetSize = new int[8];
		public string name;
		public int Brightness;
		public int SunType;
		
		/// <summary>
		/// Key under which the system is stored in the players' OwnedSystems and ColonizedSystems;
		/// exposed as Index.
		/// </summary>
		private readonly int id;

		// Data

		public int PlanetCount;
		/// <summary>
		/// Index into PlanetSize for the planet that MaxPopulation sizes housing from.
		/// </summary>
		public int MainPlanet;
		public float AverageTemperature;
		public int AgricultureArea;
		public int MineralDensity;
		public int ConstructionMaterials;
		public int TradeGoods;
		public int SpaceForBioSpheres;
		public int Inhabitants;
		public int Population;
		public int BasePopulation;
		public int Farms;
		public int Mines;
		public int SpaceYards;
		public int TradePorts;
		public int Biospheres;
		/// <summary>
		/// Minerals set aside for each improvement kind in ImproveArea, indexed 0 farms, 1 mines, 2
		/// space yards, 3 trade ports, 4 biospheres, as BuildImprovements passes them.
		/// </summary>
		private int[] extraImpromentMinerals = new int[5];
		bool terraforming;
		public int DSScannerRange;
		public int CSScannerRange;
		/// <summary>
		/// Stepped through by IncreasePriority and DecreasePriority.
		/// </summary>
		SystemPriorities priority = SystemPriorities.Normal;

		/////////////
		// Temp vars
		////////////

		public BuildQueue BuildQueue;
		/// <summary>
		/// Created by InitializeCommonData, so it is non-null after either constructor.
		/// </summary>
		public LinkedList<TradeRoute> TradeRoutes;
		public PlanetaryDefense PlanetaryDefense;
		public Army AttackingArmy;

		////////
		// STORYLINE
		///////

		public int storyID = -1;
		public int storyType = 0;

		///////

		Command aicommand;
		Vector3 position;
		bool isMissionTarget = false;

		/// <summary>
		/// Both start at zero; neither constructor takes a value for them from save data.
		/// </summary>
		float BaseInfluence;
		float BaseDanger;
		#region StarMap-Methods

		/// <summary>
		/// The first main render method. Only once per turn, not once per frame. This allows us to optimize.
		/// </summary>
		public void TurnRenderOptimaization()
		{
			// PlanetaryDefense is created when a colonized system gets an owner, so colonized
			// systems are expected to have one here.
			if (IsColonized)
			{
				StatBarDefense = IconRenderer.GetStatBarIndex(modInitiate.MaxSystemDefense, PlanetaryDefense.Strength());
				StatBarDevelopment = IconRenderer.GetStatBarIndex(modInitiate.MaxSystemDevelopment, ImprovementScore);
			}
		}

		/// <summary>
		/// Generates the Rings for the planets that may have them.
		/// </summary>
		public List<PlanetRing> GetPlanetRings
		{
			get
			{
				// Builds a fresh list on each read, with a random ring style from 0 to 5. Styles
				// can differ between reads, but the count always equals the number of planets of
				// type 14 or 12.
				List<PlanetRing> rings = new List<PlanetRing>();
				for(int i = 0; i < PlanetCount; i++)
				{
					if (PlanetType[i] == 14 || PlanetType[i] == 12)
					{
						rings.Add(new PlanetRing(i, modInitiate.Random.Next(6)));
					}
				}
				return rings;
			}
		}

		/// <summary>
		/// The Rings for the planets that may have them.
		/// </summary>
		public List<PlanetRing> PlanetRings
		{
			get
			{
				// Returns the list built once by BuildRenderableObjects, not a new one.
				return planetRings;
			}
		}

		public void BuildRenderableObjects()
		{
			// Generate Sun
			sun = new Sun(position, 7f, SunType);// must not forget to reproduce the same sun type we had before

			// Initialize Planets
			for (int i = 0; i < this.PlanetCount; i++)
			{
				// Orbit radius grows by 12 per planet: the first planet at 18, then 30, then 42.
				planets.Add(new Planet(position, 18 + (i * 12), PlanetType[i], PlanetSize[i]));
				if (PlanetType[i] == 14 || PlanetType[i] == 12)
				{
					// Style example: X = -103.7, type 14, i = 2 gives 103.7 + 14 + 2 = 119.7, cast
					// to 119, and 119 % 6 = 5.
					planetRings.Add(new PlanetRing(i, (int)(Math.Abs(position.X) + PlanetType[i] + i) % 6));
				}
			}
		}
		
		/// <summary>
		///  animates all planets of the system
		/// </summary>
		public void Update(GameTime gameTime)
		{
			// Does nothing until BuildRenderableObjects has filled the planet list.
			foreach (var thePlanet in planets)
			{
				thePlanet.Update(gameTime);
			}
		}
		
		/// <summary>
		/// Exposes the Renderable Planets
		/// </summary>
		public List<Planet> Planets
		{
			get
			{
				return planets;
			}
		}

		/// <summary>
		/// Exposes the Renderable Sun
		/// </summary>
		public Sun Sun
		{
			get
			{
				return sun;
			}
		}
		#endregion StarMap-Methods

		public BoundingSphere BoundingSphere
		{
			get
			{
				return bSphere;
			}
		}

		public void SetContainingCell(Cell cell)
		{
			this.cell = cell;
		}

		/// <summary>
		/// Rebuilds a saved system; the order of assignments matters for the setters that run.
		/// </summary>
		public PlanetarySystem(PlanetarySystemData data)
		{
			// Set first, because the OwnerID setter uses id as the dictionary key.
			id = data.Index;

			// Set before OwnerID, so that the setter registers a colonized system in
			// ColonizedSystems and creates a defense and a build queue.
			isColonized = data.IsColonized;

			InitializeCommonData();

			// The OwnerID setter would downgrade a Capital or SecondCapital to Metropolis, but
			// systemType is only loaded further down, so the saved type survives.
			OwnerID = data.Owner;
			// Goes through the Name setter, which raises the name-changed event.
			Name = data.Name;
			// Goes through the Position setter, which also builds the bounding sphere.
			Position = data.Position;
			AgricultureArea = data.Agriculture_Areas;
			MineralDensity = data.Mineral_Density;
			ConstructionMaterials = data.ConstructionMaterials;
			TradeGoods = data.TradeGoods;
			SpaceForBioSpheres = data.AreasForBioShperes;
			AverageTemperature = data.AverageTemperature;
			terraforming = data.Terraforming;
			Inhabitants = data.Inhabitants;
			Farms = data.Farms;
			Mines = data.Mines;
			SpaceYards = data.SpaceYards;
			TradePorts = data.TradePorts;
			Biospheres = data.Biospheres;
			extraImpromentMinerals = data.ExtraMineralsForImprovements;
			Population = data.Population;
			BasePopulation = data.BasePopulation;
			systemType = (SystemTypes)data.SystemType;
			storyID = data.StoryID;
			storyType = data.StoryType;
			SunType = data.SunType;
			MainPlanet = data.MainPlanet;
			PlanetCount = data.Planets.Length;
			// Resized to the saved planet count, replacing the default arrays of 8.
			PlanetType = new int[PlanetCount];
			PlanetSize = new int[PlanetCount];
			for (int i = 0; i < PlanetCount; i++ )
			{
				PlanetSize[i] = data.Planets[i].Size;
				PlanetType[i] = data.Planets[i].Type;
			}

			Scanned = data.Scanned;

			// Replaces the queue the OwnerID setter made; with no saved queue the system ends up
			// with none.
			if(data.BuildQueue != null)
				BuildQueue = new BuildQueue(data.BuildQueue);
			else
				BuildQueue = null;
			// With no saved defense, any defense the OwnerID setter created is kept.
			if (data.planetaryDefense != null)
				PlanetaryDefense = new PlanetaryDefense(data.planetaryDefense);

			DSScannerRange = data.DSScannerRange;
			CSScannerRange = data.CSScannerRange;
			protectionRange = data.protectionRange;
		}

		/// <summary>
		/// Updates an existing system in place. Unlike the constructor, it leaves id, Position,
		/// SunType and MainPlanet unchanged, and afterwards it empties TradeRoutes so the routes
		/// can be worked out again.
		/// </summary>
		public void Restore(PlanetarySystemData data)
		{
			isColonized = data.IsColonized;

			OwnerID = data.Owner;
			Name = data.Name;
			AgricultureArea = data.Agriculture_Areas;
			MineralDensity = data.Mineral_Density;
			ConstructionMaterials = data.ConstructionMaterials;
			TradeGoods = data.TradeGoods;
			SpaceForBioSpheres = data.AreasForBioShperes;
			AverageTemperature = data.AverageTemperature;
			terraforming = data.Terraforming;
			Inhabitants = data.Inhabitants;
			Farms = data.Farms;
			Mines = data.Mines;
			SpaceYards = data.SpaceYards;
			TradePorts = data.TradePorts;
			Biospheres = data.Biospheres;
			PlanetCount = data.Planets.Length;
			PlanetType = new int[PlanetCount];
			PlanetSize = new int[PlanetCount];
			for(int i = 0; i < PlanetCount; i++)
			{
				PlanetSize[i] = data.Planets[i].Size;
				PlanetType[i] = data.Planets[i].Type;
			}
			extraImpromentMinerals = data.ExtraMineralsForImprovements;
			Population = data.Population;
			BasePopulation = data.BasePopulation;
			systemType = (SystemTypes)data.SystemType;
			storyID = data.StoryID;
			storyType = data.StoryType;
			Scanned = data.Scanned;

			if (data.BuildQueue != null)
			{
				// Creates the queue from the data if missing; Restore then applies the same data
				// to it either way.
				if (BuildQueue == null)
					BuildQueue = new BuildQueue(data.BuildQueue);
				BuildQueue.Restore(data.BuildQueue);
			}
			if (data.planetaryDefense != null)
			{
				// Same pattern as the build queue: create the defense if missing, then restore it.
				if(PlanetaryDefense == null)
					PlanetaryDefense = new PlanetaryDefense(data.planetaryDefense);
				PlanetaryDefense.Restore(data.planetaryDefense);
			}
			DSScannerRange = data.DSScannerRange;
			CSScannerRange = data.CSScannerRange;
			protectionRange = data.protectionRange;

			//New trade route calcuation...
			TradeRoutes.Clear();
		}

		public override string ToString()
		{
			return "Name: " + Name + " ID: " + id;
		}

		/// <summary>
		/// Writes the reverse of the data constructor. Scanned and extraImpromentMinerals are
		/// passed as the same arrays, not copies.
		/// </summary>
		public PlanetarySystemData StoreSystem()
		{
			PlanetarySystemData data = new PlanetarySystemData();

			data.Index = id;
			data.IsColonized = isColonized;
			data.Owner = ownerID;
			data.Name = Name;
			data.Position = position;
			data.Agriculture_Areas = AgricultureArea;
			data.Mineral_Density = MineralDensity;
			data.ConstructionMaterials = ConstructionMaterials;
			data.TradeGoods = TradeGoods;
			data.AreasForBioShperes = SpaceForBioSpheres;
			data.AverageTemperature = AverageTemperature;
			data.Terraforming = terraforming;
			data.Inhabitants = Inhabitants;
			data.Farms = Farms;
			data.Mines = Mines;
			data.SpaceYards = SpaceYards;
			data.TradePorts = TradePorts;
			data.Biospheres = Biospheres;
			data.ExtraMineralsForImprovements = extraImpromentMinerals;
			data.Population = Population;
			data.BasePopulation = BasePopulation;
			data.SystemType = (int)systemType;
			data.StoryID = storyID;
			data.StoryType = storyType;
			data.SunType = SunType;
			data.MainPlanet = MainPlanet;
			// Planet entries are rebuilt from the parallel type and size arrays.
			data.Planets = new PlanetData[PlanetCount];
			for(int i = 0; i < PlanetCount; i++)
			{
				data.Planets[i] = new PlanetData(PlanetType[i], PlanetSize[i]);
			}
			data.Scanned = Scanned;

			if (BuildQueue != null)
				data.BuildQueue = BuildQueue.Store();
			else
				data.BuildQueue = null;
			if (PlanetaryDefense != null)
				data.planetaryDefense = PlanetaryDefense.Store();
			else
				data.planetaryDefense = null;
			data.DSScannerRange = DSScannerRange;
			data.CSScannerRange = CSScannerRange;
            data.protectionRange = protectionRange;

			return data;
		}

		public string Name
		{
			// The setter raises the name-changed event on every assignment, even if the name is
			// the same.
			get { return name; }
			set { 
				name = value;
				GameEventsManager.Instance.RaiseEvent(GameEvents.planetarySystem_NameChanged, this);
			}
		}

		/// <summary>
		/// This PlanetarySystem's CurrentOrder.
		/// Remember that we can have only one planetarySystem ready at a time, so when switching to another one always make sure to set this PlanetarySystem to null
		/// </summary>
		public Command AICommand
		{
			// Keeps Owner.Commands in step: null removes the current command, any other value is
			// added to the list. The setter needs an owner.
			get { return aicommand; }
			set
			{
				if (value == null)
				{
					Owner.Commands.Remove(aicommand);
				}
				else
					Owner.Commands.Add(value);
				aicommand = value;
			}
		}

		/// <summary>
		/// Only the first assigned command is stored this way
		/// </summary>
		/// <param name="possibleCommand"></param>
		public void Assign(Command possibleCommand)
		{
			// Writes the backing field directly, so unlike the AICommand setter it does not add
			// the command to Owner.Commands. The first command is kept until AICommand is set to
			// null.
			if (AICommand != null)
				return;
			else
				aicommand = possibleCommand;
		}

		/// <summary>
		/// Creates an unowned, uncolonized system at the origin with no influence or danger.
		/// </summary>
		public PlanetarySystem(int ID)
		{
			id = ID;

			InitializeCommonData();

			BaseInfluence = 0;
			BaseDanger = 0;
		}

		private void InitializeCommonData()
		{
			TradeRoutes = new LinkedList<TradeRoute>();
		}

		public Vector3 Position
		{
			get { return position; }
			set { 
				// The bounding sphere follows the position with a fixed radius of 20.
				position = value; 
				bSphere = new BoundingSphere(position, 20);
			}
		}

		public bool IsMissionTarget
		{
			get{return isMissionTarget;}
			set
			{
				// Events are raised only when the flag actually changes; assigning the same value
				// raises nothing.
				if (value && !isMissionTarget)
					GameData.gameEventsManager.RaiseEvent(GameEvents.AddTarget_System, this);
				else if(!value && isMissionTarget)
					GameData.gameEventsManager.RaiseEvent(GameEvents.RemoveTarget_System, this);
				isMissionTarget = value;
			} 
		}

		public float Influence
		{
			get
			{
				float ArmyInfluence = 0;
				if (AttackingArmy != null)
					ArmyInfluence = AttackingArmy.ArmyStrength;
				// Example: 10 farms, 20 mines, 5 yards, 0 ports, total population 40 and no
				// attacking army gives 0 + 10 + 20 + 5 + 0 + 40 = 75.
				return BaseInfluence + Mines + Farms + SpaceYards + TradePorts + TotalPopulation + ArmyInfluence;
			}
		}

		/// <summary>
		/// Meassure of how dangerous the system is -> player will likely not attack it if this value is high
		/// </summary>
		public float Danger
		{
			get
			{
				float ArmyInfluence = 0;
				if (AttackingArmy != null)
					ArmyInfluence = AttackingArmy.ArmyStrength;
				// Construction capacity counts only when the system is owned, because
				// ConstructionCapacity reads the owner's modifiers.
				return BaseDanger + ArmyInfluence + (Owner != null ? ConstructionCapacity : 0);
			}
		}

		public int X
		{
			// The starmap lies in the X/Z plane, so X and Y are the truncated X and Z coordinates.
			get { return (int)position.X; }
		}

		public int Y
		{
			get { return (int)position.Z; }
		}

		public void IncreasePriority()
		{
			// Cycles None, Low, Normal, High and then back to None.
			switch (priority)
			{
				case SystemPriorities.None:
					priority = SystemPriorities.Low;
					break;
				case SystemPriorities.Low:
					priority = SystemPriorities.Normal;
					break;
				case SystemPriorities.Normal:
					priority = SystemPriorities.High;
					break;
				case SystemPriorities.High:
					priority = SystemPriorities.None;
					break;
			}
			GameEventsManager.Instance.RaiseEvent(GameEvents.planetarySystem_ChangePriority, this);
		}

		public int MaxUseableMineralsForImprovements()
		{
			int minerals = 0;
			// For each kind: open slots × base cost × leader bonus × government cost modifier,
			// floored at 0. Example: 10 open farm slots, cost 10, bonus 1.0, modifier 1.2 gives
			// 120. Reserved minerals are subtracted afterwards, so the total can be negative.
			minerals += Math.Max(0, (int)((MaxFarms() - Farms) * SystemSettings.FarmCost * Owner.Administration.LeaderBonus(LeaderPositions.Farmer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost)));
			minerals += Math.Max(0, (int)((MaxMines() - Mines) * SystemSettings.MineCost * Owner.Administration.LeaderBonus(LeaderPositions.Miner) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost)));
			minerals += Math.Max(0, (int)((MaxSpaceYards() - SpaceYards) * SystemSettings.SpaceyardsCost * Owner.Administration.LeaderBonus(LeaderPositions.Engineer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost)));
			minerals += Math.Max(0, (int)((MaxTradePorts() - TradePorts) * SystemSettings.TradeportCost * Owner.Administration.LeaderBonus(LeaderPositions.Trader) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost)));
			minerals += Math.Max(0, (int)((MaxBiospheres() - Biospheres) * SystemSettings.HousingCost * Owner.Administration.LeaderBonus(LeaderPositions.Doctor) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost)));

			for (int m = 0; m < 5; m++)
			{
				minerals -= extraImpromentMinerals[m];
			}
			return minerals;
		}

		private bool FindMineralDistribution(out float totalMod)
		{
			// totalMod is the sum of open slots across all five kinds; the method returns false
			// when no kind has room.
			totalMod = 0;
			if (MaxFarms() > Farms)
				totalMod += (MaxFarms() - Farms);
			if (MaxMines() > Mines)
				totalMod += (MaxMines() - Mines);
			if (MaxSpaceYards() > SpaceYards)
				totalMod += (MaxSpaceYards() - SpaceYards);
			if (MaxTradePorts() > TradePorts)
				totalMod += (MaxTradePorts() - TradePorts);
			if (MaxBiospheres() > Biospheres)
				totalMod += (MaxBiospheres() - Biospheres);
			if (totalMod <= 0)
				return false;
			return true;
		}

		/// <summary>
		/// Spend minerals to improve the colony in different areas, are we are over production, feed minerals back to the owner player
		/// </summary>
		/// <param name="minerals">number of available minerals</param>
		/// <returns>number of minerals left over that will be added to the player's mineral stock</returns>
		public int BuildImprovements(int minerals)
		{
			float totalMod;
			// The return value is not checked here; totalMod is passed by ref to each ImproveArea
			// call, which takes out its own share so later kinds split what remains.
			FindMineralDistribution(out totalMod);
			// An enemy fleet within 50 units whose owner is at war with the owner stops all
			// building, and the minerals are returned untouched.
			List<Fleet> enemies = FindFleetsInOrbit();
			foreach (Fleet f in enemies)
			{
				if (f.Owner.IsAtWar(Owner))
					return minerals;
			}
			// Kinds are handled in the order farms, mines, yards, ports, biospheres; the last
			// argument is that kind's slot in extraImpromentMinerals.
			ImproveArea(ref minerals, Owner.Administration.LeaderBonus(LeaderPositions.Farmer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost), ref Farms, MaxFarms(), ref totalMod, SystemSettings.FarmCost, 0);
			ImproveArea(ref minerals, Owner.Administration.LeaderBonus(LeaderPositions.Miner) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost), ref Mines, MaxMines(), ref totalMod, SystemSettings.MineCost, 1);
			ImproveArea(ref minerals, Owner.Administration.LeaderBonus(LeaderPositions.Engineer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost), ref SpaceYards, MaxSpaceYards(), ref totalMod, SystemSettings.SpaceyardsCost, 2);
			ImproveArea(ref minerals, Owner.Administration.LeaderBonus(LeaderPositions.Trader) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost), ref TradePorts, MaxTradePorts(), ref totalMod, SystemSettings.TradeportCost, 3);
			ImproveArea(ref minerals, Owner.Administration.LeaderBonus(LeaderPositions.Doctor) * Owner.Government.GovernmentModifier(GovernmentModifiers.ImprovementCost), ref Biospheres, MaxBiospheres(), ref totalMod, SystemSettings.HousingCost, 4);

			return minerals;
		}

		/// <summary>
		/// GetSet the owner by it's index. Set will update the colonization status.
		/// </summary>
		public int OwnerID
		{
			// Three cases: a new owner of 0 or more, unowning with -1, or the same owner assigned
			// again.
			get { return ownerID; }
			set
			{
				// Moves the system from the old owner's tables to the new owner's and gives a
				// colonized system a fresh defense and build queue. An uncolonized system loses
				// both.
				if (value != ownerID && value >= 0)
				{
					//Register/Deregister system at players
					if (ownerID > -1 && modInitiate.players[ownerID].OwnedSystems.ContainsKey(id))
						modInitiate.players[ownerID].OwnedSystems.Remove(id);
					if(ownerID > -1 && modInitiate.players[ownerID].ColonizedSystems.ContainsKey(id))
						modInitiate.players[ownerID].ColonizedSystems.Remove(id);
					modInitiate.players[value].OwnedSystems.Add(id, this);
					ownerID = value;
					if (isColonized)
					{
						modInitiate.players[value].ColonizedSystems.Add(id, this);
						this.PlanetaryDefense = new PlanetaryDefense(this);
						BuildQueue = new BuildQueue(value, Index);
					}
					else
					{
						PlanetaryDefense = null;
						BuildQueue = null;
					}


					// Degrade to a normal metropolis if needed
					if (systemType == SystemTypes.Capital || systemType == SystemTypes.SecondCapital)
						systemType = SystemTypes.Metropolis;
				}
				else if (value == -1 && ownerID >= 0)
				{
					//Deregister system at player
					if (modInitiate.players[ownerID].OwnedSystems.ContainsKey(id))
						modInitiate.players[ownerID].OwnedSystems.Remove(id);
					if (modInitiate.players[ownerID].ColonizedSystems.ContainsKey(id))
						modInitiate.players[ownerID].ColonizedSystems.Remove(id);

					ownerID = value;
					PlanetaryDefense = null;
				}
				else if(isColonized && !Owner.ColonizedSystems.ContainsKey(Index))
				{
					// Assigning the current owner again adds a colonized system to
					// ColonizedSystems if it is not already there.
					Owner.ColonizedSystems.Add(Index, this);
				}
			}
		}

		/// <summary>
		/// Colonizes a system with a player and a colonyShip.
		/// Installs basic improvements according to the colonyShip
		/// </summary>
		/// <param name="player"></param>
		/// <param name="colonyShip"></param>
		public void Colonize(Player player, Ship colonyShip)
		{
			// isColonized is set before the owner changes, so the ownership path registers the
			// system as colonized. If the player already owns it, that registration is done by
			// hand below.
			var hull = colonyShip.HullDesign;
			isColonized = true;
			if (ownerID != player.Index)
				Owner = player; //this line will automatically call the ownership change stuff
			else
			{
				player.ColonizedSystems.Add(id, this);
				this.PlanetaryDefense = new PlanetaryDefense(this);
				BuildQueue = new BuildQueue(player.Index, Index);
			}
			// Each improvement starts at the smaller of the colonization module's effectiveness
			// and resource × tech factor. Example: effectiveness 20, AgricultureArea 50,
			// SoilEnrichment 0.3 gives min(20, 15) = 15 farms.
			Farms = Math.Min((int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule] as EquipmentGeneric).Effectiveness, (int)(AgricultureArea * Owner.SciSystems[Sci_Systems.SoilEnrichment].Effect.Effectiveness));
			Mines = Math.Min((int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule] as EquipmentGeneric).Effectiveness, (int)(MineralDensity * Owner.SciSystems[Sci_Systems.Prospecting].Effect.Effectiveness));
			SpaceYards = Math.Min((int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule] as EquipmentGeneric).Effectiveness, (int)(ConstructionMaterials * Owner.SciSystems[Sci_Systems.SpaceShipConstruction].Effect.Effectiveness));
			TradePorts = Math.Min((int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule] as EquipmentGeneric).Effectiveness, (int)(TradeGoods * Owner.SciSystems[Sci_Systems.TradePorts].Effect.Effectiveness));
			Biospheres = Math.Min((int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule] as EquipmentGeneric).Effectiveness, (int)(SpaceForBioSpheres * Owner.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness));
			// Random factor is in [0.2, 0.7). Example: 3 modules and a draw of 0.4 give 0.4 × 0.5
			// + 0.2 = 0.4, so 3 × 10 × 0.4 = 12. Population itself is not changed.
			BasePopulation = (int)(hull.HullEquipment[Sci_HullEquipment.ColonizationModule].NumberOfItemsInstalled * 10 * (modInitiate.Random.NextDouble() * 0.5 + 0.2f));
			GameData.gameEventsManager.RaiseEvent(GameEvents.systemColonized, this);
		}

		/// <summary>
		/// Colonizes the system without any cololization modules!
		/// </summary>
		/// <param name="player"></param>
		public void Colonize(Player player)
		{
			// Same registration as the other overload, but all improvements start at zero,
			// Population is set to 1 and no colonized event is raised.
			isColonized = true;
			if(ownerID != player.Index)
				Owner = player; //this line will automatically call the ownership change stuff
			else
			{
				player.ColonizedSystems.Add(id, this);
				this.PlanetaryDefense = new PlanetaryDefense(this);
				BuildQueue = new BuildQueue(player.Index, Index);
			}
			Farms = 0;
			Mines = 0;
			SpaceYards = 0;
			TradePorts = 0;
			Biospheres = 0;
			Population = 1;
		}

		public List<Fleet> FindFleetsInOrbit()
		{
			// Searches the global quad tree for fleets within 50 units; BuildImprovements uses it
			// to check for hostile fleets.
			return modInitiate.QuadTree.GetItemsInRange<Fleet>(new BoundingSphere(position, 50));
		}

		public bool IsColonized
		{
			get { return isColonized; }
		}

		public void DeColonize()
		{
			// Clears only the flag; the owner's tables, defense and queue are untouched. The Owner
			// setter calls this after unowning.
			isColonized = false;
		}

		/// <summary>
		/// Returns wether the owner is >= 0 and the system is not colonized
		/// </summary>
		public bool IsFuelStation
		{
			get
			{
				return ownerID >= 0 && !isColonized;
			}
		}

		public float FuelRangeModifier
		{
			get
			{
				// 0.65 for fuel stations or unowned systems, 1 for colonized Capital or Metropolis
				// systems, 0.85 for everything else.
				if (IsFuelStation || Owner == null)
					return 0.65f;
				else
					if (systemType == SystemTypes.Capital || systemType == SystemTypes.Metropolis)
						return 1;
				return 0.85f;
			}
		}

		public bool IsProtected
		{
			get { return isProtected; }
			set
			{
				// For non-fortress systems the setter changes the defense's protection bonus, so
				// PlanetaryDefense must exist.
				if (systemType == SystemTypes.Fortress)	//fortresses protect themselves per definition, the method CalculateProtectedSystems will make sure , they are not unfortified as well
					return;
				PlanetaryDefense.ProtectionBonus = (value) ? ProtectionBonus.NearbyFortress : ProtectionBonus.None;
			}
		}

		public float ProtectionRange
		{
			get { return protectionRange; }
		}

		/// <summary>
		/// Will CalculateProtectedSystems by Fortresses - other systems are not responsible of calculating this one. They are calculated automatically.
		/// </summary>
		public void CalculateProtectedSystems()
		{
			// Only fortresses act. The range grows by an eighth of FortressProtectioRange per call
			// up to that cap, so it is full after 8 calls (a cap of 80 grows 10 per call).
			if (systemType != SystemTypes.Fortress)
				return;
			protectionRange += SystemSettings.FortressProtectioRange * 0.125f;
			if (protectionRange > SystemSettings.FortressProtectioRange)
				protectionRange = SystemSettings.FortressProtectioRange;
			List<PlanetarySystem> nearbySystems = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new BoundingSphere(position, protectionRange));
			foreach (PlanetarySystem ps in nearbySystems)
			{
				// Marks colonized non-fortress systems of the same owner within range as
				// protected; this method never clears the mark.
				if (ps.ownerID == ownerID && ps != this)
				{
					if (ps.systemType == SystemTypes.Fortress || ps.IsColonized == false)
						continue;
					ps.IsProtected = true;
				}
			}
		}

		#region Terraforming
		/// <summary>
		/// Handling terraforming issues
		/// </summary>
		public void Terraform()
		{
			//terraform when: colonized system, -- enabled for this system, having the needed tech, having wealth and the system is not habitable already
			if (terraforming == true && Owner.SciSystems[Sci_Systems.Terraforming].Level > 0 && Owner.MineralStock > 1500 && !Inhabitable())
			{
				// Moves the temperature toward the race's preferred value by the tech's
				// effectiveness. Example: preferred 20, current 10, effectiveness 2 gives 12. The
				// 1500 minerals are charged on every call that passes the check.
				if (Owner.RaceDescription.PreferredTemperature > AverageTemperature)
					AverageTemperature += Owner.SciSystems[Sci_Systems.Terraforming].Effect.Effectiveness;
				else if (Owner.RaceDescription.PreferredTemperature < AverageTemperature)
					AverageTemperature -= Owner.SciSystems[Sci_Systems.Terraforming].Effect.Effectiveness;
				Owner.MineralStock -= 1500;
			}
		}

		/// <summary>
		/// Determines if the planet is habitable for the owner or not
		/// </summary>
		/// <returns></returns>
		public bool Inhabitable()
		{
			// Judged against the owner; the overload below takes any player.
			if (IsSystemTooCold(Owner) || IsSystemTooHot(Owner))
				return false;
			return true;
		}

		/// <summary>
		/// Determines if the planet is habitable for the owner or not
		/// <param name="player">a player specific check</param>
		/// </summary>
		/// <returns></returns>
		public bool Inhabitable(Player player)
		{
			if (IsSystemTooCold(player) || IsSystemTooHot(player))
				return false;
			return true;
		}
		#endregion

		public bool IsSystemTooCold(Player player)
		{
			// The comparisons are strict, so temperatures exactly at the min or max bound are
			// tolerable.
			if (AverageTemperature < player.MinTollerableTemperature)
				return true;
			else
				return false;
		}

		public bool IsSystemTooHot(Player player)
		{
			if(AverageTemperature > player.MaxTollerableTemperature)
				return true;
			else
				return false;
		}

		public int ConstructionCapacity
		{
			get
			{
				// Local copy so the mine bonus does not change the field. Example: 100 yards and
				// 600 mines with a modifier of 1.25 give 100 + 200 × 0.25 = 150, then ×
				// construction modifier 1.0 × engineer bonus 1.2 = 180.
				int SpaceYards = this.SpaceYards;
				//Every mine above 400 adds up to [0.3%] (determined by developed_world_modifier) more SpaceYards increase axn independent of the origin of value, so a small system with 1000 spaceyards will only increase by an additional 85 whereas a large void systems will get + 260 from 1000 spaceyards
				if (this.Mines > 400)
					SpaceYards += (int)((this.Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
				int capacity = (int)(SpaceYards * Owner.Government.GovernmentModifier(GovernmentModifiers.ConstructionCapacity) * Owner.Administration.LeaderBonus(LeaderPositions.Engineer));
				return capacity;
			}
		}

		public int TradeCapabilities
		{
			get
			{
				// Same mine bonus above 400, added to trade ports with no other multipliers.
				int trade = this.TradePorts;
				if (this.Mines > 400)
					trade += (int)((this.Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
				return trade;
			}
		}

		public int PlanetRingConstructionBonus
		{
			get
			{
				// Uses only the ring count, so the random styles from GetPlanetRings do not matter
				// here.
				return 250 * GetPlanetRings.Count;
			}
		}

		public int MaxTotalConstructionCapacity
		{
			get
			{
				return (int)(MaxSpaceYards() * Owner.Administration.LeaderBonus(LeaderPositions.Engineer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ConstructionCapacity));
			}
		}

		public int GetTotalConstructionCapacity(SystemTypes systemType)
		{
			return (int)(MaxSpaceYards(systemType) * Owner.Administration.LeaderBonus(LeaderPositions.Engineer) * Owner.Government.GovernmentModifier(GovernmentModifiers.ConstructionCapacity));
		}

		public int TotalPopulation
		{
			get
			{
				// Population and BasePopulation are kept apart; most formulas use their sum.
				return Population + BasePopulation;
			}
		}

		public int MaxPopulation(Player player)
		{
			return MaxPopulation(player, systemType);
		}

		public int MaxBasePopulation(Player player)
		{
			int BasePop = Biospheres;
			//Every biosphere above 400 adds up to [0.3%] (determined by developed_world_modifier) more biospheres 
			BasePop += (int)(Math.Max(0, Biospheres - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
			return (int)(BasePop * player.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness);
		}

        /// <summary>
        /// The max base population given a specific system type
        /// </summary>
        /// <param name="player"></param>
        /// <param name="systemType"></param>
        /// <returns></returns>
		public int MaxBasePopulation(Player player, SystemTypes systemType)
		{
			int BasePop = Biospheres;
			//Every mine above 400 adds up to [0.3%] (determined by developed_world_modifier) more biospheres 
			BasePop += (int)(Math.Max(0, Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
			return (int)(BasePop * player.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness);
		}

		public int MaxPopulation(Player player, SystemTypes systemType)
		{
			if (!Inhabitable(player))
				return 0;
			// Example: main planet size 12 with MaxHousing 5 gives 60; a player who cannot inhabit
			// the system gets 0.
			return (int)(PlanetSize[MainPlanet] * SystemSettings.TypeModifiers[(int)systemType].MaxHousing);
		}

		/// <summary>
		/// Developed world modifier: exception = void systems, high base population can be achieved, because high mines and biospheres only available in void systems
		/// </summary>
		public int MaxBasePopulationPotential()
		{
			int BasePop = MaxBiospheres();
			BasePop += (int)(Math.Max(0, Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
			return (int)(BasePop * Owner.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness);
		}

		/// <summary>
		/// Developed world modifier: exception = void systems, high base population can be achieved, because high mines and biospheres only available in void systems
		/// </summary>
		public int MaxBasePopulationPotential(SystemTypes systemType)
		{
			int BasePop = MaxBiospheres(systemType);
			BasePop += (int)(Math.Max(0, Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
			return (int)(BasePop * Owner.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness);
		}

		public int MaxTotalPopulation(Player player)
		{
			// Inhabitability is checked against the owner here and again against the player inside
			// MaxPopulation.
			int maxPop = Inhabitable() ? MaxPopulation(player) : 0;
			return maxPop + MaxBasePopulation(player);
		}

		public int MaxPopulationPotential(SystemTypes systemType)
		{
			// Unlike MaxPopulation, this ignores temperature.
			return (int)(PlanetSize[MainPlanet] * SystemSettings.TypeModifiers[(int)systemType].MaxHousing);
		}

		public int MaxTotalPopulationPotential(Player player)
		{
			return MaxPopulationPotential(systemType) + MaxBasePopulation(player);
		}

		public int MaxTotalPopulationPotential(Player player, SystemTypes systemType)
		{
			return MaxPopulationPotential(systemType) + MaxBasePopulation(player, systemType);
		}

		/// <summary>
		/// Returns the max. population potential if this system would be terraformed
		/// </summary>
		public int MaxTotalPopulationPotentialTerraformed()
		{
			return MaxPopulationPotential(systemType) + MaxBasePopulationPotential(systemType);
		}

		/// <summary>
		/// Returns the max. population if this system would be terraformed
		/// </summary>
		public int MaxPopulationIfTerraformed(Player player)
		{
			// Uses the Metropolis type for both parts.
			return MaxPopulation(player, SystemTypes.Metropolis) + MaxBasePopulation(player, SystemTypes.Metropolis);
		}

		public int PopulationGrowth
		{
			get
			{
				//If the population is close to maxpopulation, the growth will be decreased. Therefore the first bonus has to get weighted with
				//the factor (MaxPopulation-Population) / MaxPopulation
				//I also added an clamp for the overfolw prevention, however MaxPopulation should allways be low enough in MP70/90 for that not to happen.
				float worldcapacitymodifier = Math.Max(0.01f, 0.1f * (1 - (float)Population / MaxPopulation(Owner)));
				return (int)(Math.Max(Population * (worldcapacitymodifier * Owner.Administration.LeaderBonus(LeaderPositions.Doctor) * Owner.SciSystems[Sci_Systems.Medicin].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.BirthRate)), 1)) + (int)Owner.SciSystems[Sci_Systems.Cloning].Effect.Effectiveness;
			}
		}

		public void ReducePopulation(int amount)
		{
			// Splits the loss by each group's share. Example: Base 30, Population 70, amount 50
			// removes 15 and 35, leaving 15 and 35. Neither group drops below 1.
			float ProportionOfBasePop = (float)BasePopulation / (float)TotalPopulation;
			float ProportionOfPop = (float)Population / (float)TotalPopulation;
			BasePopulation -= (int)(amount * ProportionOfBasePop);
			BasePopulation = Math.Max(1, BasePopulation);

			Population -= (int)(amount * ProportionOfPop);
			Population = Math.Max(1, Population);
		}

		public int BasePopulationGrowth
		{
			get
			{
				//see above
				float worldcapacitymodifier = Math.Max(0.01f, 0.1f * (1 - (float)BasePopulation / MaxBasePopulation(Owner)));
				// Same formula against MaxBasePopulation, without the Cloning bonus and with a
				// minimum of 1.
				return Math.Max((int)(BasePopulation * (worldcapacitymodifier * Owner.Administration.LeaderBonus(LeaderPositions.Doctor) * Owner.SciSystems[Sci_Systems.Medicin].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.BirthRate))), 1);
			}
		}

		public SystemTypes SystemType
		{
			get { return systemType; }
			set
			{
				// Leaving Construction cancels battleship orders, so BuildQueue must exist for
				// that change.
				if (systemType == SystemTypes.Construction && value != SystemTypes.Construction)
					BuildQueue.CancelOrders(HullClasses.Battleship);
				if (systemType == SystemTypes.SecondCapital && value != SystemTypes.SecondCapital)
					Owner.SecondCapital = null;
				// A new fortress restarts its range at 0, so CalculateProtectedSystems grows it
				// again.
				if (value == SystemTypes.Fortress)
				{
					PlanetaryDefense.ProtectionBonus = ProtectionBonus.IsFortress;
					protectionRange = 0;
				}
				else if (value != SystemTypes.Fortress && systemType == SystemTypes.Fortress)
				{
					PlanetaryDefense.ProtectionBonus = ProtectionBonus.None;
				}
				systemType = value;
				GameData.gameEventsManager.RaiseEvent(GameEvents.planetarySystem_TypeSelected, this);
				// Set after the event is raised; an earlier line cleared the pointer if the system
				// stops being the second capital.
				if (systemType == SystemTypes.SecondCapital)
					Owner.SecondCapital = this;
			}
		}

		/// <summary>
		/// Finds a new spawning place for a fleet near the main system, this will be called more often. Will spawn 30 units away from the system
		/// </summary>
		public Vector3 GetNewFleetPosition()
		{
			// Picks a random direction in the X/Z plane from a square of [-1, 1), normalizes it
			// and moves 30 units out.
			Vector3 newPos = new Vector3((float)modInitiate.Random.NextDouble() * 2 - 1, 0, (float)modInitiate.Random.NextDouble() * 2 - 1);
			newPos.Normalize();
			return position + newPos * 30;
		}

		public int TradeIncome
		{
			get
			{
				int income = 0;
				// Trade-type systems sum each route's hub income; all others sum system income.
				if (systemType == SystemTypes.Trade)
					foreach (TradeRoute tr in TradeRoutes)
						income += tr.TradeHubIncome; //this is the one case, where a unique behaviour is required for the income calcuationa and displaying
				else
					foreach (TradeRoute tr in TradeRoutes)
						income += tr.SystemIncome;
				return income;
			}
		}

		public int TotalTradeIncome
		{
			get
			{
				// Scaled by the owner's corruption modifier for this system and truncated.
				return (int)(TradeIncome * Owner.CorruptionModInSystem(this));
			}
		}

		public int TradeLostToCorruption
		{
			get
			{
				return TradeIncome - TotalTradeIncome;
			}
		}

		public bool HasTradeRoute(Player routeOwner)
		{
			// True as soon as any route's hub belongs to the given player.
			foreach (TradeRoute tr in TradeRoutes)
				if (tr.TradeHub.OwnerID == routeOwner.Index)
					return true;
			return false;
		}

		public int Index
		{
			get { return id; }
		}

		public Player Owner
		{
			get
			{
				// Looks up the owner in the global players table by ownerID.
				if(OwnerID != -1)
					return modInitiate.players[ownerID];

				return null;
			}
			set
			{
				// Unowning also decolonizes; a non-null player goes through the OwnerID setter.
				if (value == null)
				{
					OwnerID = -1;
					DeColonize();
				}
				else
				{
					OwnerID = value.Index;
				}
			}
		}

		public int CalcSpaceForBioshperes()
		{
			int totalSize = 0;
			for (int p = 0; p < PlanetCount; p++)
			{
				totalSize += PlanetSize[p];
			}
			// Integer division: sizes 12, 25 and 8 give 45 / 10 = 4.
			return (totalSize / 10);
		}
		public static void InitColony(PlanetarySystem system, int playerno)
		{
			// Posts one news item to the player at the system's X/Y, carrying the system name.
			int playerId = playerno;
			int articleType = 2;
			int xPos = system.X;
			int yPos = system.Y;
			LostEmpire.GameLogic.News.NewsVariable[] variableList = new LostEmpire.GameLogic.News.NewsVariable[1];
			variableList[0] = new LostEmpire.GameLogic.News.NewsVariable(LostEmpire.GameLogic.News.NewsData.SystemName, system.Name);
			LostEmpire.GameLogic.News.modNews.AddNews(playerId, (LostEmpire.GameLogic.News.NewsType)articleType, xPos, yPos, variableList);
		}

		/// <summary>
		/// These overloads use the current system type; the ones with a type parameter allow
		/// what-if checks.
		/// </summary>
		public int MaxFarms()
		{
			return MaxFarms(systemType);
		}
		public int MaxMines()
		{
			return MaxMines(systemType);
		}
		public int MaxSpaceYards()
		{
			return MaxSpaceYards(systemType);
		}
		public int MaxTradePorts()
		{
			return MaxTradePorts(systemType);
		}
		public int MaxBiospheres()
		{
			return MaxBiospheres(systemType);
		}
		public int MaxFarms(SystemTypes systemType)
		{
			// Resource × type cap × tech × government. Example: AgricultureArea 50, type factor 2,
			// SoilEnrichment 1.5 and modifier 1 give 150.
			return (int)(AgricultureArea * SystemSettings.TypeModifiers[(int)systemType].MaxFarms * Owner.SciSystems[Sci_Systems.SoilEnrichment].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.MaxImprovements));
		}
		public int MaxMines(SystemTypes systemType)
		{
			return (int)(MineralDensity * SystemSettings.TypeModifiers[(int)systemType].MaxMines * Owner.SciSystems[Sci_Systems.Prospecting].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.MaxImprovements));
		}
		public int MaxSpaceYards(SystemTypes systemType)
		{
			return (int)(ConstructionMaterials * SystemSettings.TypeModifiers[(int)systemType].MaxSpaceYards * Owner.SciSystems[Sci_Systems.SpaceShipConstruction].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.MaxImprovements));
		}
		public int MaxTradePorts(SystemTypes systemType)
		{
			return (int)(TradeGoods * SystemSettings.TypeModifiers[(int)systemType].MaxTradePorts * Owner.SciSystems[Sci_Systems.TradePorts].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.MaxImprovements));
		}
		public int MaxBiospheres(SystemTypes systemType)
		{
			return (int)(SpaceForBioSpheres * SystemSettings.TypeModifiers[(int)systemType].MaxHousing * Owner.SciSystems[Sci_Systems.Urbanization].Effect.Effectiveness * Owner.Government.GovernmentModifier(GovernmentModifiers.MaxImprovements));
		}
		public int ImprovementScore
		{
			// Drives the development stat bar; biospheres are not counted, total population is.
			get { return Farms + Mines + SpaceYards + TradePorts + TotalPopulation; }
		}

		public bool Terraforming
		{
			get { return terraforming; }
			set
			{
				terraforming = value;
				// Raised on every assignment.
				GameEventsManager.Instance.RaiseEvent(GameEvents.planetarySystem_TerraformingSet, this);
			}
		}

		public void DoDamage(float damage)
		{
			// Each stat loses damage × its own random factor in [0.5, 1.0). Damage 10 removes 5 to
			// 9 from each. Stats are clamped at 0, and BasePopulation is not touched.
			Population -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));
			Farms -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));
			Mines -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));
			Biospheres -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));
			SpaceYards -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));
			TradePorts -= (int)(damage * (float)(0.5 + modInitiate.Random.NextDouble() * 0.5));

			if (Population < 0)
				Population = 0;
			if (Farms < 0)
				Farms = 0;
			if (Mines < 0)
				Mines = 0;
			if (Biospheres < 0)
				Biospheres = 0;
			if (SpaceYards < 0)
				SpaceYards = 0;
			if (TradePorts < 0)
				TradePorts = 0;
		}

		public SystemPriorities Priority
		{
			get { return priority; }
		}

		public SystemPriorities DecreasePriority()
		{
			// Steps down one level; None stays None. The event is raised with null as its
			// argument.
			switch (priority)
			{
				case SystemPriorities.Low:
					priority = SystemPriorities.None;
					break;
				case SystemPriorities.Normal:
					priority = SystemPriorities.Low;
					break;
				case SystemPriorities.High:
					priority = SystemPriorities.Normal;
					break;
			}
			GameEventsManager.Instance.RaiseEvent(GameEvents.planetarySystem_ChangePriority, null);
			return priority;
		}

		#region private methods

		private void ImproveArea(ref int minerals, float leaderBonus, ref int statToImprove, int maxImprovements, ref float totalModifier, int improvementCost, int mineralReserveIndex)
		{
			// Spends this kind's share of the minerals. Example: minerals 1000, totalMod 100,
			// farms 10 of 50, bonus 1.0, cost 10, reserve 5. The share is 1000 × 40/100 = 400,
			// leaving 600 and totalMod 60. Then 400 + 5 = 405 buys 40 farms. The 5 left over goes
			// back to minerals, giving 605, because the cap was reached.
			if (statToImprove < maxImprovements)
			{
				// Integer open slots divided by the float totalModifier gives a fractional share.
				int minToSpend = (int)(minerals * (((maxImprovements - statToImprove) / totalModifier)));
				totalModifier -= (maxImprovements - statToImprove);
				minerals -= minToSpend;
				// The leader bonus scales the purchasing power after the share is taken from the
				// pool.
				minToSpend = (int)(minToSpend * leaderBonus);
				minToSpend += extraImpromentMinerals[mineralReserveIndex];
				extraImpromentMinerals[mineralReserveIndex] = 0;
				int objectsToBuild = minToSpend / improvementCost; //this will allways round down, which is important
				int limit = maxImprovements - statToImprove;
				objectsToBuild = Math.Min(objectsToBuild, limit);
				statToImprove += objectsToBuild;
				minToSpend -= objectsToBuild * improvementCost;

				if (statToImprove < maxImprovements)
					extraImpromentMinerals[mineralReserveIndex] = minToSpend;
				else
					minerals += minToSpend;
			}
			else if (statToImprove > maxImprovements)
			{
				// Above the cap, a quarter of the excess is removed each call. Example: 60 of 50
				// drops to 58; 52 of 50 rounds the quarter to 0 and snaps to 50.
				int diff = (int)((statToImprove - maxImprovements) * 0.25f);
				if (diff > 0)
					statToImprove -= diff;
				else
					statToImprove = maxImprovements;
			}
		}
		#endregion private methods

		#region production methods
		public int TotalFoodProduction
		{
			get
			{
				// Example: production 100, trade 20 and corruption 0.9 give 108 minus food eaten.
				return (int)(FoodIncome * Owner.CorruptionModInSystem(this)) - FoodEaten;
			}
		}

		public int FoodLostToCorruption
		{
			get
			{
				// Corruption lost on farm output plus the trade income lost to corruption.
				return (int)(FoodProduction - FoodProduction * Owner.CorruptionModInSystem(this)) + TradeLostToCorruption;
			}
		}

		public int FoodIncome
		{
			get
			{
				// Trade income is also added to the mineral and credit incomes.
				return FoodProduction + TradeIncome;
			}
		}

		public int FoodProduction
		{
			get
			{
				// Farms above 400 get the developed-world bonus. Example: 500 farms with a
				// modifier of 1.2 give 500 + 100 × 0.2 = 520 before the other multipliers.
				int AgriFood = Farms;
				//developed world modifier
				AgriFood += (int)(Math.Max(0, Farms - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
				return (int)(AgriFood * Owner.Administration.LeaderBonus(LeaderPositions.Farmer) * Owner.Government.GovernmentModifier(GovernmentModifiers.FoodProduction) * Owner.SciSystems[Sci_Systems.SoilEnrichment].Effect.Effectiveness);
			}
		}

		public int FoodEaten
		{
			get
			{
				// Example: total population 100 eats 60; a GarbageConsumers Data1 of 25 lowers
				// that to 45, which is then scaled by FoodDistribution.
				float food = TotalPopulation * 0.6f;
				if (Owner.RaceDescription.RaceBonuses[RaceSpecials.GarbageConsumers] != null)
					food *= 1 - Owner.RaceDescription.RaceBonuses[RaceSpecials.GarbageConsumers].Data1 / 100f;
				return (int)(food * Owner.FoodDistribution);
			}
		}

		public int FoodExpenses
		{
			get
			{
				return FoodEaten + FoodLostToCorruption;
			}
		}

		/// <summary>
		/// Example: production 200, trade 20 and corruption 0.9 give 198 minus upkeep.
		/// </summary>
		public int TotalMineralProduction
		{
			get
			{
				// Upkeep is subtracted after corruption has scaled the income, so the corruption
				// loss, trade loss included, is taken out once by that scaling.
				return (int)((MineralProduction + TradeIncome) * Owner.CorruptionModInSystem(this) - MineralsUsedForUpkeep);
			}
		}

		public int MineralsLostToCorruption
		{
			get
			{
                // Same split as the food loss: the mineral production loss plus the trade loss.
                return (int)(MineralProduction - (  MineralProduction * Owner.CorruptionModInSystem(this))) + TradeLostToCorruption;
            }
        }

        public int MineralIncome
        {
            get
            {
                return MineralProduction + TradeIncome;
            }
        }

        public int MineralExpenses
        {
            get
            {
                return MineralsUsedForUpkeep + MineralsLostToCorruption;
            }
        }

        public int MineralsUsedForUpkeep
        {
            get
            {
                // The sum is divided by 25 as an integer before the multiply, so 24 improvements
                // cost nothing and 120 cost 4 × the modifier.
                return (int)((Farms + Mines + SpaceYards + TradePorts + Biospheres)/25 * Owner.Government.GovernmentModifier(GovernmentModifiers.SystemBaseUpkeep));
            }
        }

        public int MineralProduction
        {
            get
            {
				// Mines above 400 get the same developed-world bonus as farms.
				int MinProd = Mines;
				//developed world modifier
				MinProd += (int)(Math.Max(0, Mines - 400) * (Owner.Government.GovernmentModifier(GovernmentModifiers.DevelopedWorldModifier) - 1));
				return (int)(MinProd * Owner.Administration.LeaderBonus(LeaderPositions.Miner) * Owner.Government.GovernmentModifier(GovernmentModifiers.MineralProduciton) * Owner.SciSystems[Sci_Systems.Prospecting].Effect.Effectiveness);
            }
        }

		public int TotalCreditsProduction
		{
			get
			{
				// Credits have no upkeep; only corruption is taken off.
				return (int)(CreditsIncome*Owner.CorruptionModInSystem(this));
			}
		}

		public int CreditsExpenses
		{
			get
			{
				return CreditsLostToCorruption;
			}
		}

		public int CreditsLostToCorruption
		{
			get
			{
				// Defined as the difference, so it matches the truncated total exactly.
				return CreditsIncome - TotalCreditsProduction;
			}
		}

		public int CreditsIncome
		{
			get
			{
				return CreditsProduction + TradeIncome;
			}
		}

		public int CreditsProduction
		{
			get
			{
				// Both population groups produce credits at the government rate.
				return (int)((Population + BasePopulation) * Owner.Government.GovernmentModifier(GovernmentModifiers.CreditProduction));
			}
		}
		#endregion
	}
}
