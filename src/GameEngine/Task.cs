/*
 * SQLite row with a task name, a function string and an Execute_Bool flag that defaults to true.
 */
using SQLite;
using System.Threading.Tasks;

namespace StrategyGame.GameEngine
{
    /// <summary>
    /// Inside this namespace, Task means this class rather than the threading type.
    /// </summary>
    class Task:IBusinessEntity
    {
        
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }
        public string Task_Name { get; set; } = string.Empty;
        public bool Execute_Bool { get; set; } = true;
        public string Task_Function { get; set; } = string.Empty;
    }
}
