/*
 * Holds per-race, per-hull-class data for the battle view: ship sizes and mesh scales read from a
 * text file, vertex and normal lists and shield meshes derived from each ship mesh, editable
 * HullClassProperties, fixed movement tables, and properties for remote ship types. The
 * constructor reads the text file, then builds mesh data, properties, movement tables and remote
 * properties in that order, and InitProperties needs meshScales already filled. Per-race lookups
 * first fold races outside the eight major ones into the MinorRaces bucket, so every race-keyed
 * table carries exactly nine race keys. Load builds a fresh instance from the text file and then
 * overlays values read from an XML file of the layout Save writes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Globalization;

using LostEmpire.GameLogic;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

#endregion

namespace LostEmpire.Battleview
{

	class ShipProperties
	{
		/// <summary>
		/// Maps an index to a race in a fixed order: the eight major races, then Race.MinorStart at
		/// index 8. An index outside 0 to 8 throws ArgumentOutOfRangeException from the list
		/// indexer, and the list is rebuilt on each call.
		/// </summary>
		public static Race GetRaceFromIndex(int index)
		{
			List<Race> playerRaces = new List<Race>();
			playerRaces.Add(Race.Human);
			playerRaces.Add(Race.Triton);
			playerRaces.Add(Race.Horde);
			playerRaces.Add(Race.Megalanian);
			playerRaces.Add(Race.CrystalSpirit);
			playerRaces.Add(Race.Alkith);
			playerRaces.Add(Race.Enais);
            playerRaces.Add(Race.Bythos);
            playerRaces.Add(Race.MinorStart);

			return playerRaces[index];
		}

		/// <summary>
		/// Numbers the eight major races as GetRaceFromIndex does; any other race yields 8. For
		/// example, Race.MinorRaces gives 8, and GetRaceFromIndex(8) then returns Race.MinorStart.
		/// </summary>
		public static int GetIndexFromRace(Race race)
		{
			switch(race)
			{
				case Race.Human:
					return 0;
				case Race.Triton:
					return 1;
				case Race.Horde:
					return 2;
				case Race.Megalanian:
					return 3;
				case Race.CrystalSpirit:
					return 4;
				case Race.Alkith:
					return 5;
				case Race.Enais:
					return 6;
                case Race.Bythos:
                    return 7;
				default:
                    return 8;
			}
		}


        /// <summary>
        /// Reads a plain-text table of 80 numbers, one per line, in the invariant culture: 8
        /// hull-class sizes, then 8 mesh scales for each of the nine race buckets. A missing or
        /// malformed line makes float.Parse throw, so a short file fails construction.
        /// </summary>
        public ShipProperties(string filename)
        {
            sizes = new Dictionary<HullClasses, float>();
            meshScales = new Dictionary<Race, Dictionary<HullClasses, float>>();
            shieldMeshes = new Dictionary<Race, Dictionary<HullClasses, Mesh>>();

            StreamReader sr = File.OpenText(filename);

            // Hull classes are taken as the enum values 0 to 7; every later table is filled over
            // the same range.
            for (int c = 0; c < 8; ++c)
            {
                sizes.Add((HullClasses)c, float.Parse(sr.ReadLine(), CultureInfo.InvariantCulture));
            }

            meshScales.Add(Race.Human, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Triton, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Horde, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Megalanian, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.CrystalSpirit, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Alkith, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Enais, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.Bythos, new Dictionary<HullClasses, float>());
            meshScales.Add(Race.MinorRaces, new Dictionary<HullClasses, float>());

            // Scale blocks are consumed in the key order of meshScales, which for this add-only
            // dictionary follows the insertion order above. The file must therefore list Human
            // first and the minor races last.
            foreach (Race _race in meshScales.Keys)
            {
                for (int c = 0; c < 8; ++c)
                {
                    meshScales[_race].Add((HullClasses)c, float.Parse(sr.ReadLine(), CultureInfo.InvariantCulture));
                }
            }

            sr.Close();

            // Order matters: CalculateMeshData fills vertices, normals and shieldMeshes from the
            // meshes. InitProperties reads meshScales, which must already hold all 9 by 8 entries,
            // or the lookup throws KeyNotFoundException.
            CalculateMeshData();
            InitProperties();
            InitSpeedAndRotationSpeed();
            InitRemoteShipProperties();
        }

		/// <summary>
		/// Each remote ship type gets its own HullClassProperties with one boost slot and one slot
		/// named Explosion, both at zero vectors. Only Fighter, Bomber and Drone are keyed.
		/// </summary>
		private void InitRemoteShipProperties()
		{
			remoteShipProperties = new Dictionary<BattleShip.ShipType, HullClassProperties>();
			HullClassProperties _fighter = new HullClassProperties(2.0f);
			_fighter.Boosts.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 2.0f, ""));
			_fighter.Explosions.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 5.0f, "Explosion"));
			HullClassProperties _bomber = new HullClassProperties(2.0f);
			_bomber.Boosts.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 2.0f, ""));
			_bomber.Explosions.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 5.0f, "Explosion"));
			HullClassProperties _drone = new HullClassProperties(2.0f);
			_drone.Boosts.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 2.0f, ""));
			_drone.Explosions.Add(new EmitterSlot(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 5.0f, "Explosion"));
			remoteShipProperties.Add(BattleShip.ShipType.Fighter, _fighter);
			remoteShipProperties.Add(BattleShip.ShipType.Bomber, _bomber);
			remoteShipProperties.Add(BattleShip.ShipType.Drone, _drone);
		}

		/// <summary>
		/// Returns the stored instance, so changes made by the caller are seen by every later
		/// lookup of that type. Any other ShipType throws KeyNotFoundException.
		/// </summary>
		public HullClassProperties RemoteShipProperties(BattleShip.ShipType remoteShipType)
		{
			return remoteShipProperties[remoteShipType];
		}
		
		/// <summary>
		/// Returns the live list filled by CalculateMeshData, which is empty when no mesh was found
		/// for that race bucket and hull class. Index i here belongs to the same vertex as index i
		/// of GetNormals.
		/// </summary>
		public List<Vector3> GetVertices(Race race, HullClasses hullClass)
		{
			return vertices[GetPropertiesRaceFromRaceEnum(race)][hullClass];
		}

		public List<Vector3> GetNormals(Race race, HullClasses hullClass)
		{
			return normals[GetPropertiesRaceFromRaceEnum(race)][hullClass];
		}

		/// <summary>
		/// Builds a resource path from a per-race folder and the hull-class name; for example,
		/// Horde and Cruiser give Horde\Cruiser.x. Races outside the eight major ones, MinorRaces
		/// included, use the Minor_Races folder. Unlike the other lookups, this one does not fold
		/// the race first.
		/// </summary>
		public Mesh GetMesh(Race race, HullClasses hullClass)
		{
			Mesh _mesh = null;
			switch(race)
			{
				case Race.Human:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Human\\" + hullClass.ToString() + ".x");
					break;
				case Race.Triton:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "triton\\" + hullClass.ToString() + ".x");
					break;
				case Race.Horde:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Horde\\" + hullClass.ToString() + ".x");
					break;
				case Race.Megalanian:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Megalanians\\" + hullClass.ToString() + ".x");
					break;
				case Race.CrystalSpirit:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Crystal\\" + hullClass.ToString() + ".x");
					break;
				case Race.Alkith:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Alkith\\" + hullClass.ToString() + ".x");
					break;
				case Race.Enais:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Enais\\" + hullClass.ToString() + ".x");
					break;
                case Race.Bythos:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Bythos\\" + hullClass.ToString() + ".x");
                    break;
                default:
                    _mesh = modBattleVars.dxResources.GetMesh(ResourceGroup.Ships, "Minor_Races\\" + hullClass.ToString() + ".x");
                    break;
			}
			return _mesh;
		}

		/// <summary>
		/// Folds every race other than the eight major ones into Race.MinorRaces, the single key
		/// under which the race-keyed tables store minor-race data.
		/// </summary>
		private Race GetPropertiesRaceFromRaceEnum(Race race)
		{
			switch(race)
			{
				case Race.Human:
				case Race.Triton:
				case Race.Horde:
				case Race.Megalanian:
				case Race.CrystalSpirit:
				case Race.Alkith:
				case Race.Enais:
				case Race.Bythos:
					return race;
				default:
					return Race.MinorRaces;
			}
		}

		/// <summary>
		/// A race outside the eight major ones reads the MinorRaces row of the table read by the
		/// constructor.
		/// </summary>
		public float GetScale(Race race, HullClasses hullClass)
		{
			return meshScales[GetPropertiesRaceFromRaceEnum(race)][hullClass];
		}

		/// <summary>
		/// Returns null both when the mesh was missing at build time, since a null entry is stored
		/// then, and when the hull class lies outside 0 to 7. For Triton the returned object is the
		/// ship mesh itself, not a copy.
		/// </summary>
		public Mesh GetShieldMesh(Race race, HullClasses hullClass)
		{
			Race _race = GetPropertiesRaceFromRaceEnum(race);
			
			if (shieldMeshes[_race].ContainsKey(hullClass))
			{	
				return shieldMeshes[_race][hullClass];
			}
			return null;
		}

		/// <summary>
		/// Sizes are shared by all races, and only hull classes 0 to 7 have entries.
		/// </summary>
		public float GetSize(HullClasses hullClass)
		{
			return sizes[hullClass];
		}

		/// <summary>
		/// For each race bucket and hull class 0 to 7, this adds vertex and normal lists, loads the
		/// ship mesh, reads its vertex buffer into those lists and stores a shield mesh. Because it
		/// adds to vertices and normals, it can run only once per instance; a second call throws on
		/// duplicate keys.
		/// </summary>
		private void CalculateMeshData()
		{
			shieldMeshes = new Dictionary<Race, Dictionary<HullClasses, Mesh>>();
			shieldMeshes.Add(Race.Human, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.Triton, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.Horde, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.Megalanian, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.CrystalSpirit, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.Alkith, new Dictionary<HullClasses, Mesh>());
			shieldMeshes.Add(Race.Enais, new Dictionary<HullClasses, Mesh>());
            shieldMeshes.Add(Race.Bythos, new Dictionary<HullClasses, Mesh>());
            shieldMeshes.Add(Race.MinorRaces, new Dictionary<HullClasses, Mesh>());
			


			foreach (Race _race in shieldMeshes.Keys)
			{
				vertices.Add(_race ,new Dictionary<HullClasses, List<Vector3>>());
				normals.Add(_race, new Dictionary<HullClasses, List<Vector3>>());
				for (int c = 0; c < 8; ++c)
				{
					HullClasses _hullClass = (HullClasses)c;

					List<Vector3> _v = new List<Vector3>();
					List<Vector3> _n = new List<Vector3>();
					vertices[_race].Add(_hullClass, _v);
					normals[_race].Add(_hullClass, _n);

					Mesh _mesh = GetMesh(_race, _hullClass);

					if (_mesh != null)
					{
						//			
						// Load mesh vertices and normals
						//
						
						GraphicsStream _gs = _mesh.LockVertexBuffer(LockFlags.Discard);
						// _u and _w collect the two texture coordinates of each vertex, so the
						// shield buffer can copy them unchanged.
						List<float> _u = new List<float>();
						List<float> _w = new List<float>();
						byte[] _floatBytes = new byte[4];
						// The buffer is read as 32-byte vertices of eight floats: position,
						// normal, then two texture coordinates. The mesh vertex format must have
						// exactly that layout; any other stride would misalign every value after
						// the first vertex.
						while(true)
						{
							
							int _b = _gs.ReadByte();
							// End of stream is tested only at the start of a vertex.
							if (_b == -1) //EOS
							{
								break;
							}
	
							_floatBytes[0] = (byte) _b;
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							// BitConverter.ToSingle uses the machine byte order, which matches the
							// buffer on little-endian hardware.
							float x = BitConverter.ToSingle(_floatBytes,0);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float y = BitConverter.ToSingle(_floatBytes,0);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float z = BitConverter.ToSingle(_floatBytes,0);

							_v.Add(new Vector3(x, y, z));

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float nx = BitConverter.ToSingle(_floatBytes,0);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float ny = BitConverter.ToSingle(_floatBytes,0);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float nz = BitConverter.ToSingle(_floatBytes,0);
							Vector3 _normal = new Vector3(nx, ny, nz);
							_n.Add(_normal);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float u = BitConverter.ToSingle(_floatBytes,0);
							_u.Add(u);

							_floatBytes[0] = (byte) _gs.ReadByte();
							_floatBytes[1] = (byte) _gs.ReadByte();
							_floatBytes[2] = (byte) _gs.ReadByte();
							_floatBytes[3] = (byte) _gs.ReadByte();
							float w = BitConverter.ToSingle(_floatBytes,0);
							_w.Add(w);
						}
						// Index i of _v, _n, _u and _w now belongs to the same vertex.
						_mesh.UnlockVertexBuffer();

						//
						// EXTRUDE MESH TO CREATE A SHIELD
						//
						if (_race != Race.Triton)
						{
							// The clone keeps the source vertex format and device, so the
							// eight-float buffer written below matches the layout read above.
							Mesh _shield = _mesh.Clone(MeshFlags.Managed, _mesh.VertexFormat, _mesh.Device);
							// The dictionary holds the reference, so the buffer writes that follow
							// still reach the stored shield.
							shieldMeshes[_race].Add(_hullClass, _shield);

							_shield.ComputeNormals();
						
							//change vertex buffer
							float[] _newBuffer = new float[8 * _v.Count];
							// _newBuffer holds 8 floats per vertex in the same order they were
							// read.
							int _c = 0;
							// Each vertex moves one unit along its normal: vertex (2, 0, 0) with
							// normal (1, 0, 0) becomes (3, 0, 0). Normals and texture coordinates
							// are copied unchanged, so with unit-length normals the shield lies
							// one unit outside the hull.
							float _extrude = 1.0f;
							for (int i = 0; i < _v.Count; ++i)
							{
								_newBuffer[_c++] = _v[i].X + _n[i].X * _extrude;
								_newBuffer[_c++] = _v[i].Y + _n[i].Y * _extrude;
								_newBuffer[_c++] = _v[i].Z + _n[i].Z * _extrude;
								_newBuffer[_c++] = _n[i].X;
								_newBuffer[_c++] = _n[i].Y;
								_newBuffer[_c++] = _n[i].Z;
								_newBuffer[_c++] = _u[i];
								_newBuffer[_c++] = _w[i];
							}
							_shield.SetVertexBufferData(_newBuffer, LockFlags.None);
							_shield.UpdateSemantics(_shield.Declaration);
						}
						else
						{
							shieldMeshes[_race].Add(_hullClass, _mesh);
						}
					}
					else
					{
						// A null entry keeps all eight hull classes present for the race, so
						// GetShieldMesh reports a missing mesh as null.
						shieldMeshes[_race].Add(_hullClass, null);
					}
				}
			}
		}

		/// <summary>
		/// For example, a Scout's multiplier is 0.02 * 5 = 0.1, so combatSpeed 10 gives 1.0. A
		/// Starbase always gives 0.
		/// </summary>
		public float GetSpeed(HullClasses hullClass, float combatSpeed)
		{
			return combatSpeed * speedMultiplier[hullClass];
		}

		/// <summary>
		/// This is a base turn rate plus a part that grows with combatSpeed. For a Scout the base
		/// is 0.02 * 5 = 0.1 and the growth is 0.00025 * 5 = 0.00125 per unit, so combatSpeed 10
		/// gives 0.1125.
		/// </summary>
		public float GetRotationSpeed(HullClasses hullClass, float combatSpeed)
		{
			return rotationSpeed[hullClass] + rotationSpeedMultiplier[hullClass] * combatSpeed;
		}

		public float GetMaxPitch(HullClasses hullClass)
		{
			return maxPitch[hullClass];
		}
		/// <summary>
		/// This returns a cosine, not an angle: cos(PI/4), about 0.707, for Scout and Patrol, and
		/// cos(PI) = -1 for most heavier hulls.
		/// </summary>
		public float GetAngleOfAttack(HullClasses hullClass)
		{
			return angleOfAttack[hullClass];
		}

		/// <summary>
		/// Fills fixed movement tables for all eight hull classes. Speed, multiplier and rotation
		/// values are scaled by multiply (5); maxPitch and angleOfAttack are not.
		/// </summary>
		private void InitSpeedAndRotationSpeed()
		{
			speed = new Dictionary<HullClasses, float>();
			speedMultiplier = new Dictionary<HullClasses,float>();
			rotationSpeed = new Dictionary<HullClasses, float>();
			rotationSpeedMultiplier = new Dictionary<HullClasses,float>();
			maxPitch = new Dictionary<HullClasses, float>();
			angleOfAttack = new Dictionary<HullClasses, float>();

			speed.Add(HullClasses.Scout, 1.5f*multiply);
			speedMultiplier.Add(HullClasses.Scout, 0.02f*multiply);
			rotationSpeed.Add(HullClasses.Scout, 0.02f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Scout, 0.00025f*multiply);
			maxPitch.Add(HullClasses.Scout, 1.27f);
			angleOfAttack.Add(HullClasses.Scout, (float)Math.Cos(Math.PI/4));

			speed.Add(HullClasses.Patrol, 1.25f*multiply);
			speedMultiplier.Add(HullClasses.Patrol, 0.02f*multiply);
			rotationSpeed.Add(HullClasses.Patrol, 0.02f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Patrol, 0.0002f*multiply);
			maxPitch.Add(HullClasses.Patrol, 1.27f);
			angleOfAttack.Add(HullClasses.Patrol, (float)Math.Cos(Math.PI/4));

			speed.Add(HullClasses.Destroyer, 0.5f*multiply);
			speedMultiplier.Add(HullClasses.Destroyer, 0.005f*multiply);
			rotationSpeed.Add(HullClasses.Destroyer, 0.01f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Destroyer, 0.00002f*multiply);
			maxPitch.Add(HullClasses.Destroyer, 0.8f);
			angleOfAttack.Add(HullClasses.Destroyer, (float)Math.Cos(Math.PI));

			speed.Add(HullClasses.Cruiser, 0.75f*multiply);
			speedMultiplier.Add(HullClasses.Cruiser, 0.01f*multiply);
            rotationSpeed.Add(HullClasses.Cruiser, 0.0055f * multiply);
            rotationSpeedMultiplier.Add(HullClasses.Cruiser, 0.000008f * multiply);
			maxPitch.Add(HullClasses.Cruiser, 0.6f);
			angleOfAttack.Add(HullClasses.Cruiser, (float)Math.Cos(Math.PI));

			speed.Add(HullClasses.Frigate, 0.5f*multiply);
			speedMultiplier.Add(HullClasses.Frigate, 0.0025f*multiply);
			rotationSpeed.Add(HullClasses.Frigate, 0.004f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Frigate, 0.0001f*multiply);
			maxPitch.Add(HullClasses.Frigate, 1.1f);
			// cos(PI/2 - PI/360) is the cosine of 89.5 degrees, about 0.0087, just above zero.
			angleOfAttack.Add(HullClasses.Frigate, (float)Math.Cos(Math.PI/2 - Math.PI/360));

			speed.Add(HullClasses.Colonyship, 0.35f*multiply);
			speedMultiplier.Add(HullClasses.Colonyship, 0.005f*multiply);
			rotationSpeed.Add(HullClasses.Colonyship, 0.005f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Colonyship, 0.00005f*multiply);
			maxPitch.Add(HullClasses.Colonyship, 1.2f);
			angleOfAttack.Add(HullClasses.Colonyship, (float)Math.Cos(Math.PI));

			speed.Add(HullClasses.Battleship, 0.25f*multiply);
			speedMultiplier.Add(HullClasses.Battleship, 0.002f*multiply);
			rotationSpeed.Add(HullClasses.Battleship, 0.00025f*multiply);
			rotationSpeedMultiplier.Add(HullClasses.Battleship, 0.000001f*multiply);
			maxPitch.Add(HullClasses.Battleship, 0.2f);
			angleOfAttack.Add(HullClasses.Battleship, (float)Math.Cos(Math.PI));

			// Every Starbase multiplier and rotation value is zero, so GetSpeed and
			// GetRotationSpeed return 0 at any combat speed.
			speed.Add(HullClasses.Starbase, 0.20f*multiply);
			speedMultiplier.Add(HullClasses.Starbase, 0.0f);
			rotationSpeed.Add(HullClasses.Starbase, 0.0f);
			rotationSpeedMultiplier.Add(HullClasses.Starbase, 0.0f);
			maxPitch.Add(HullClasses.Starbase, 0.2f);
			angleOfAttack.Add(HullClasses.Starbase, (float)Math.Cos(Math.PI));
		}

		/// <summary>
		/// Numbers are written with the invariant culture, as the text file is.
		/// </summary>
		public bool Save(string fileName)
		{
			XmlTextWriter xmlWriter = new XmlTextWriter(fileName, Encoding.Default);

			//set options of xml file
			xmlWriter.Formatting = Formatting.Indented;
			xmlWriter.Indentation = 3;

			//write xml file
			xmlWriter.WriteStartDocument();

			// Layout: a Sizes element with one attribute per hull class, then a MeshScales element
			// with one child per race bucket carrying one attribute per hull class. Last comes a
			// HullClassProperties element with one ShipPropertyHullClassProperty per race bucket
			// and hull class, whose content HullClassProperties.Save writes.
			xmlWriter.WriteStartElement("LostEmpireShipProperties");

			xmlWriter.WriteStartElement("Sizes");
			foreach (HullClasses _hullClass in sizes.Keys)
			{
				xmlWriter.WriteStartAttribute(_hullClass.ToString());
				xmlWriter.WriteString(sizes[_hullClass].ToString(CultureInfo.InvariantCulture));
				xmlWriter.WriteEndAttribute();
			}
			xmlWriter.WriteEndElement();

			xmlWriter.WriteStartElement("MeshScales");
			foreach (Race _race in meshScales.Keys)
			{
				xmlWriter.WriteStartElement(_race.ToString());
				// The loop runs over the enum's name count and casts the index, so HullClasses
				// must be exactly the values 0 to 7 that the tables were filled with; more names
				// would throw KeyNotFoundException.
				for (int c = 0; c < Enum.GetNames(typeof(HullClasses)).Length; ++c)
				{
					HullClasses t = (HullClasses)c;

					xmlWriter.WriteStartAttribute(t.ToString());
					xmlWriter.WriteString(meshScales[_race][t].ToString(CultureInfo.InvariantCulture));
					xmlWriter.WriteEndAttribute();
				}
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();
			
			xmlWriter.WriteStartElement("HullClassProperties");
			foreach (Race _race in properties.Keys)
			{
				for (int i = 0; i < Enum.GetNames(typeof(HullClasses)).Length; ++i)
				{
					HullClasses _hullClass = (HullClasses)i;

					xmlWriter.WriteStartElement("ShipPropertyHullClassProperty");

					xmlWriter.WriteStartAttribute("race");
					xmlWriter.WriteString(_race.ToString());
					xmlWriter.WriteEndAttribute();

					xmlWriter.WriteStartAttribute("hullClass");
					xmlWriter.WriteString(_hullClass.ToString());
					xmlWriter.WriteEndAttribute();

					// Load reads race and hullClass from this element and keeps them for the
					// hullclassproperty element that follows.
					properties[_race][_hullClass].Save(xmlWriter);

					xmlWriter.WriteEndElement();
				}
			}
			xmlWriter.WriteEndElement();
			
			xmlWriter.WriteEndElement();

			xmlWriter.WriteEndDocument();

			xmlWriter.Close();
			// xmlWriter was assigned above and is not null, so this returns true whenever writing
			// finishes; write failures surface as exceptions instead.
			return !(xmlWriter == null);

		}

		/// <summary>
		/// Builds a complete instance from meshScalesFile first, meshes and defaults included, and
		/// then overwrites entries from the XML file. Anything the XML lacks keeps its text-file or
		/// default value.
		/// </summary>
		public static ShipProperties Load(string fileName, string meshScalesFile)
		{
			XmlTextReader xmlReader = new XmlTextReader(fileName);
			// A null resolver stops the reader from fetching external resources, such as DTDs
			// referenced by the file.
			xmlReader.XmlResolver = null;
			ShipProperties properties = new ShipProperties(meshScalesFile);
			
			// readType, race and hullClass are running state: sections and attributes seen earlier
			// decide how later nodes are applied.
			ReadType readType = ReadType.Sizes;
			Race race = Race.Human;
			HullClasses hullClass = HullClasses.Scout;

			bool _eos = true;

			while (xmlReader.Read() && _eos != false)
			{
				switch (xmlReader.NodeType)
				{
					case XmlNodeType.Element:
						// Element names are compared in lower case, so matching is
						// case-insensitive.
						switch (xmlReader.Name.ToLower())
						{
							//
							//Sizes
							//
							case "sizes":
								readType = ReadType.Sizes;
								break;

							//
							//Mesh Scales
							//
							case "meshscales":
								readType = ReadType.MeshScales;
								break;

							//
							//Properties
							//
							case "hullclassproperties":
								readType = ReadType.Properties;
								break;
							case "shippropertyhullclassproperty":
								// Enum.Parse is case-sensitive here and throws on an unknown name.
								// A missing attribute leaves the previous race or hull class in
								// effect.
								if (xmlReader.MoveToAttribute("race"))
								{
									race = (Race)Enum.Parse(typeof(Race), xmlReader.ReadContentAsString());
								}
								if (xmlReader.MoveToAttribute("hullClass"))
								{
									hullClass = (HullClasses)Enum.Parse(typeof(HullClasses), xmlReader.ReadContentAsString());
								}
								break;
							case "hullclassproperty":
								// This uses race and hullClass from the last
								// ShipPropertyHullClassProperty element, and race must be one of
								// the nine bucket keys or the lookup throws KeyNotFoundException.
								// Scale is then set from this instance's meshScales, so it never
								// comes from the loaded object.
								properties.properties[race][hullClass] = HullClassProperties.Load(xmlReader);
								properties.properties[race][hullClass].Scale = properties.meshScales[race][hullClass];
								break;
							default:
								// Other elements are considered only inside the MeshScales
								// section; elsewhere they are skipped.
								if (readType == ReadType.MeshScales)
								{
									for (int c = 0; c < Enum.GetNames(typeof(Race)).Length; ++c)
									{
										Race r = (Race)c;
										if (r.ToString().ToLower() == xmlReader.Name.ToLower())
										{
											for (int i = 0; i < Enum.GetNames(typeof(HullClasses)).Length; ++i)
											{
												HullClasses _hullClass = (HullClasses)i;
												if (xmlReader.Name.ToLower() == _hullClass.ToString().ToLower())
												{
													// Parsed with the invariant culture, and with the current culture for values
													// that do not parse that way.
													properties.meshScales[r][_hullClass] = HullClassProperties.ParseNumber(xmlReader.ReadContentAsString());
												}
											}
										}
									}

								}
								break;
						}
						break;
					// Attribute nodes in the Sizes section are matched to hull classes by
					// lower-case name; the other sections ignore them.
					case XmlNodeType.Attribute:
						switch (readType)
						{
							case ReadType.Sizes:
								for (int i = 0; i < Enum.GetNames(typeof(HullClasses)).Length; ++i)
								{
									HullClasses _hullClass = (HullClasses)i;
									if (xmlReader.Name.ToLower() == _hullClass.ToString().ToLower())
									{
										properties.sizes[_hullClass] = HullClassProperties.ParseNumber(xmlReader.ReadContentAsString());
									}
								}
								break;
						}
						break;
				}
			}


			xmlReader.Close();

			return properties;
		}

		#region properties
		/// <summary>
		/// Exposes the table itself, not a copy: edits through it change what GetProperties returns
		/// and what Save writes, and the setter replaces it wholesale.
		/// </summary>
		public Dictionary<Race, Dictionary<HullClasses, HullClassProperties>> Properties
		{
			get { return this.properties; }
			set { this.properties = value; }
		}
		#endregion

		/// <summary>
		/// Creates one HullClassProperties per race bucket and hull class 0 to 7, each seeded with
		/// the matching mesh scale, so Save and GetProperties find all 72 entries.
		/// </summary>
		private void InitProperties()
		{
			properties = new Dictionary<Race, Dictionary<HullClasses, HullClassProperties>>();
			properties.Add(Race.Human, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.Triton, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.Horde, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.Megalanian, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.CrystalSpirit, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.Alkith, new Dictionary<HullClasses, HullClassProperties>());
			properties.Add(Race.Enais, new Dictionary<HullClasses, HullClassProperties>());
            properties.Add(Race.Bythos, new Dictionary<HullClasses, HullClassProperties>());
            properties.Add(Race.MinorRaces, new Dictionary<HullClasses, HullClassProperties>());
			

			foreach (Race _race in properties.Keys)
			{
				for (int j = 0; j < 8; ++j)
				{
					HullClasses _hullClass = (HullClasses)j;
					properties[_race].Add(_hullClass, new HullClassProperties(meshScales[_race][_hullClass]));
				}
			}
		}

		/// <summary>
		/// The race is folded first, so all minor races share one instance per hull class, and the
		/// caller receives that shared object.
		/// </summary>
		public HullClassProperties GetProperties(Race race, HullClasses hullClass, BattleShip.ShipType type)
		{
			return properties[GetPropertiesRaceFromRaceEnum(race)][hullClass];
		}

		private bool IsAValidRace(Race race)
		{
			return true; 
		}

		#region member variables
		/// <summary>
		/// Tracks which top-level XML section Load is inside.
		/// </summary>
		enum ReadType { Sizes, MeshScales, Properties };

		//ship sizes
		Dictionary<HullClasses, float> sizes;

		/// <summary>
		/// Race-bucket by hull-class tables have rows for the nine bucket keys only, so callers
		/// must fold races first.
		/// </summary>
		Dictionary<Race, Dictionary<HullClasses, float>> meshScales;
		Dictionary<Race, Dictionary<HullClasses, Mesh>> shieldMeshes;

		//ship properties
		Dictionary<Race, Dictionary<HullClasses, HullClassProperties>> properties;
		
		Dictionary<HullClasses, float> speed;
		Dictionary<HullClasses, float> speedMultiplier;
		Dictionary<HullClasses, float> rotationSpeed;
		Dictionary<HullClasses, float> rotationSpeedMultiplier;
		Dictionary<HullClasses, float> maxPitch;
		Dictionary<HullClasses, float> angleOfAttack;

		Dictionary<BattleShip.ShipType, HullClassProperties> remoteShipProperties;
	
		/// <summary>
		/// These are created at field initialization because CalculateMeshData adds to them and
		/// never creates them.
		/// </summary>
		Dictionary<Race, Dictionary<HullClasses, List<Vector3>>> vertices = 
			new Dictionary<Race, Dictionary<HullClasses,List<Vector3>>>();
		Dictionary<Race, Dictionary<HullClasses, List<Vector3>>> normals = 
			new Dictionary<Race, Dictionary<HullClasses,List<Vector3>>>();
		#endregion

        /// <summary>
        /// This scale factor applies to the speed and rotation tables; changing it rescales all
        /// movement except pitch and angle of attack.
        /// </summary>
        const float multiply = 5.0f;
	}
}
