using System;
using System.Collections.Generic;
using System.Globalization;
using ExcelLoader;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Description of one government value as read from the game data: its texts, the largest
    /// change the government makes to it (0.2 = +20%) and whether a higher value helps the player.
    /// </summary>
    class GovernmentStatInfo
    {
        public readonly GovernmentModifiers Modifier;
        public readonly string Name;
        public readonly string Description;
        public readonly float MaxValue;
        public readonly bool IsGreen;

        public GovernmentStatInfo(GovernmentModifiers modifier, string name, string description, float maxValue, bool isGreen)
        {
            Modifier = modifier;
            Name = name;
            Description = description;
            MaxValue = maxValue;
            IsGreen = isGreen;
        }

        /// <summary>
        /// True when the government's change is good for the player. Good changes grow in over
        /// some turns after a change of government, bad ones apply at once.
        /// </summary>
        public bool IsBenefit
        {
            get { return (IsGreen && MaxValue >= 0) || (!IsGreen && MaxValue < 0); }
        }

        /// <summary>
        /// The value right after the government was taken: 0 for a benefit, the full change for a
        /// drawback (the same figures EmpireScreen previews for another government).
        /// </summary>
        public float StartValue
        {
            get { return IsBenefit ? 0f : MaxValue; }
        }
    }

    /// <summary>
    /// One of the four governments: its texts, the values it changes and how it regards the
    /// other governments in diplomacy.
    /// </summary>
    class GovernmentType
    {
        public readonly Governments Government;
        public readonly string Name;
        public readonly string Description;
        public readonly Dictionary<GovernmentModifiers, GovernmentStatInfo> Modifiers = new Dictionary<GovernmentModifiers, GovernmentStatInfo>();
        /// <summary>
        /// Standing bonus toward a player of each government, indexed by Governments.
        /// </summary>
        public readonly int[] Relations;

        public GovernmentType(Governments government, string name, string description, int[] relations)
        {
            Government = government;
            Name = name;
            Description = description;
            Relations = relations;
        }
    }

    /// <summary>
    /// The live value of one government modifier of a player.
    /// </summary>
    class GovernmentStat
    {
        public readonly GovernmentStatInfo Info;
        private float currentValue;

        public GovernmentStat(GovernmentStatInfo info, float currentValue)
        {
            Info = info;
            this.currentValue = currentValue;
        }

        /// <summary>
        /// The change made now, as a fraction (0.1 = +10%).
        /// </summary>
        public float FlatModifier
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        /// <summary>
        /// Moves the value one step of MaxValue / turnsToGrow toward MaxValue.
        /// </summary>
        public void Grow(int turnsToGrow)
        {
            float step = Info.MaxValue / turnsToGrow;
            // The last step lands on MaxValue exactly, whatever the float sums left over.
            if (Math.Abs(Info.MaxValue - currentValue) <= Math.Abs(step) * 1.001f)
                currentValue = Info.MaxValue;
            else
                currentValue += step;
        }
    }

    /// <summary>
    /// A player's government: which one rules and the values it changes.
    /// </summary>
    class Government
    {
        /// <summary>
        /// Turns a benefit of a new government takes to reach its full value.
        /// </summary>
        public const int TurnsToSettle = 10;

        /// <summary>
        /// The four governments, indexed by Governments; filled by InitializeGovernments.
        /// </summary>
        public static GovernmentType[] GovernmentTypes;

        public Governments currentGovernment;
        public Governments wantedGovernment;
        private Dictionary<GovernmentModifiers, GovernmentStat> governmentStats = new Dictionary<GovernmentModifiers, GovernmentStat>();
        private Player owner;

        /// <summary>
        /// Reads the governments from the DATA_ADMIN sheet: section "Governments" (a row per
        /// Governments name; columns name, description and one relation column per government)
        /// and section "GovernmentModifiers" (a row per GovernmentModifiers name; columns name,
        /// description, green, and per government the largest change, empty where it changes
        /// nothing).
        /// </summary>
        public static void InitializeGovernments(Sheet sheet)
        {
            SheetSection governments = sheet.Sections["Governments"];
            SheetSection modifiers = sheet.Sections["GovernmentModifiers"];
            int count = Enum.GetValues(typeof(Governments)).Length;
            GovernmentTypes = new GovernmentType[count];
            for (int g = 0; g < count; g++)
            {
                string govName = ((Governments)g).ToString();
                int[] relations = new int[count];
                for (int other = 0; other < count; other++)
                {
                    relations[other] = int.Parse(governments[((Governments)other).ToString(), govName], CultureInfo.InvariantCulture);
                }
                GovernmentType type = new GovernmentType((Governments)g, governments["name", govName], governments["description", govName], relations);
                foreach (GovernmentModifiers modifier in Enum.GetValues(typeof(GovernmentModifiers)))
                {
                    string row = modifier.ToString();
                    if (!modifiers.RowNames.Contains(row))
                        continue;
                    string value = modifiers[govName, row];
                    if (string.IsNullOrEmpty(value))
                        continue;
                    type.Modifiers.Add(modifier, new GovernmentStatInfo(modifier, modifiers["name", row], modifiers["description", row],
                        float.Parse(value, CultureInfo.InvariantCulture), modifiers["green", row] == "1"));
                }
                GovernmentTypes[g] = type;
            }
        }

        public Government(Player owner, Governments government)
        {
            this.owner = owner;
            SetGovernment(government);
        }

        public Government(Player owner, GovernmentData data)
        {
            this.owner = owner;
            Restore(data);
        }

        public Player Owner
        {
            get { return owner; }
        }

        public GovernmentType Info
        {
            get { return GovernmentTypes[(int)currentGovernment]; }
        }

        public Dictionary<GovernmentModifiers, GovernmentStat> GovernmentStats
        {
            get { return governmentStats; }
        }

        /// <summary>
        /// The factor the government applies to a value: 1 plus its current change, 1 where the
        /// government does not touch the value.
        /// </summary>
        public float GovernmentModifier(GovernmentModifiers modifier)
        {
            GovernmentStat stat;
            if (governmentStats.TryGetValue(modifier, out stat))
                return 1f + stat.FlatModifier;
            return 1f;
        }

        /// <summary>
        /// Takes a new government: its drawbacks apply at once, its benefits start at zero and
        /// grow over TurnsToSettle turns.
        /// </summary>
        public void ChangeGovernment(Governments government)
        {
            if (government == currentGovernment)
                return;
            SetGovernment(government);
            GameEventsManager.Instance.RaiseEvent(GameEvents.government_Changed, this);
        }

        private void SetGovernment(Governments government)
        {
            currentGovernment = government;
            wantedGovernment = government;
            governmentStats = new Dictionary<GovernmentModifiers, GovernmentStat>();
            if (GovernmentTypes == null)
                return;
            foreach (GovernmentStatInfo info in GovernmentTypes[(int)government].Modifiers.Values)
            {
                governmentStats.Add(info.Modifier, new GovernmentStat(info, info.StartValue));
            }
        }

        /// <summary>
        /// Called once a turn by the owner: the benefits grow toward their full value.
        /// </summary>
        public void TurnUpdate()
        {
            foreach (GovernmentStat stat in governmentStats.Values)
            {
                if (stat.Info.IsBenefit)
                    stat.Grow(TurnsToSettle);
            }
        }

        public GovernmentData Store()
        {
            GovernmentData data = new GovernmentData();
            data.currentGovernment = (int)currentGovernment;
            data.wantedGovernment = (int)wantedGovernment;
            data.stats = new GovernmentStatData[governmentStats.Count];
            int i = 0;
            foreach (GovernmentStat stat in governmentStats.Values)
            {
                data.stats[i] = new GovernmentStatData();
                data.stats[i].statType = (int)stat.Info.Modifier;
                data.stats[i].currentValue = stat.FlatModifier;
                i++;
            }
            return data;
        }

        public void Restore(GovernmentData data)
        {
            SetGovernment((Governments)data.currentGovernment);
            wantedGovernment = (Governments)data.wantedGovernment;
            if (data.stats == null)
                return;
            foreach (GovernmentStatData statData in data.stats)
            {
                GovernmentStat stat;
                if (governmentStats.TryGetValue((GovernmentModifiers)statData.statType, out stat))
                    stat.FlatModifier = statData.currentValue;
            }
        }
    }
}
