/*
 * Holds a named resource amount as a SQLite table row keyed by an auto-incremented Id.
 */
using SQLite;

namespace StrategyGame.GameEngine {
    public class Resources : IBusinessEntity{
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        public string Resource_Name { get; set; } = string.Empty;

        public int Resource_Count { get; set; } = 0;

        /// <summary>
        /// sqlite-net needs a parameterless constructor to build instances when it reads rows.
        /// </summary>
        public Resources()
        {
        }

        public Resources(int count, string name)
        {
            Resource_Count = count;
            Resource_Name = name;
        }
    }
}
