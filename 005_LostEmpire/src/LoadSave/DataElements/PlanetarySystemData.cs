/*
 * Serializable record for one star system, made only of public fields with no logic. It holds the
 * system's name and owner, its environment and resources, its improvements and population,
 * per-index contact and scan arrays, story links, a build queue, its position, its planets, its
 * planetary defence and its scanner and protection ranges. Arrays and nested objects are held by
 * reference and stay null until something assigns them.
 */
using System;
using Microsoft.DirectX;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class PlanetarySystemData
    {
        public int Index;

        //--------------------
        public string Name;
        public bool IsColonized;
        public int Owner;
        public int Special;
        public int SpecialDestination;
        public int SunType;
        public int MainPlanet;

        //--------------------
        public int Brightness;
        public float AverageTemperature;
        public bool Terraforming;

        public int Agriculture_Areas;
        public int Mineral_Density;
        public int ConstructionMaterials;
        public int TradeGoods;

        public int AreasForBioShperes;

        //----------------
        public int Inhabitants;
        public int Farms;
        public int Mines;
        public int SpaceYards;
        public int TradePorts;
        public int Biospheres;
        public int[] ExtraMineralsForImprovements;
        public int Population;
        public int BasePopulation;

        //---------------
        public int SystemType;
        /// <summary>
        /// Contact and Scanned get no length here, so whatever code fills them decides their size
        /// and what each index means.
        /// </summary>
        public int[] Contact;
        public bool[] Scanned;

        //-------------
        public int StoryID;
        public int StoryType;

        //------------
        public BuildQueueData BuildQueue;

        /// <summary>
        /// Vector3 is a struct, so the position is stored by value inside the record.
        /// </summary>
        public Vector3 Position;

        public PlanetData[] Planets;

        public PlanetaryDefenseData planetaryDefense;

        //-----------------
        public int CSScannerRange;
        public int DSScannerRange;

        public float protectionRange;
    }
}
