/*
 * Describes one SQLite row for a building: its name and count, linked resource and technology
 * names, a technology count, two resource strings and an integer build time, keyed by an
 * auto-incremented Id.
 */
using SQLite;

namespace StrategyGame.GameEngine
{
    public class Buildings:IBusinessEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Building_Name { get; set; } = string.Empty;
        public double Building_Count { get; set; }
        public string Resource_Name { get; set; } = string.Empty;
        public string Technology_Name { get; set; } = string.Empty;

        public double Technology_Count { get; set; }
        public string Resource_PM { get; set; } = string.Empty;
        public string Resource_CM { get; set; } = string.Empty;

        public int Building_Time { get; set; }

        public Buildings()
        {

        }

        /// <summary>
        /// Sets only count and name; every other field keeps its default.
        /// </summary>
        public Buildings(double count, string name)
        {
            Building_Count = count;
            Building_Name = name;
        }
    }
}
