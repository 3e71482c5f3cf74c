/*
 * Holds a named technology count as a SQLite table row keyed by an auto-incremented Id.
 */
using SQLite;

namespace StrategyGame.GameEngine {
    public class Technology : IBusinessEntity {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        public string Tech_Name { get; set; } = string.Empty;

        public int Tech_Count { get; set; } = 0;
    }
}
