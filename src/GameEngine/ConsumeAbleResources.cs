/*
 * SQLite row holding a created-resource name, a consumed-resource name and an integer reduction,
 * keyed by an auto-incremented Id.
 */
using SQLite;

namespace StrategyGame.GameEngine
{
    public class ConsumeAbleResources:IBusinessEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Resource_Created { get; set; } = string.Empty;
        public string Resource_Consumed { get; set; } = string.Empty;
        public int Resource_Count_Reduced { get; set; }

        public ConsumeAbleResources()
        {
        }
    }
}
