/*
 * Keeps a strategy game's state in a local SQLite database through sqlite-net, and runs the
 * per-tick production and the enemy attack against it. The constructor opens the database file
 * under Root and creates the Resources, Buildings, ConsumeAbleResources and Technology tables.
 * cleanDB empties those tables, and loadDB, loadBuildingDB and loadTechnologyDB seed the starting
 * rows that the later queries look up by name. Game quantities are rows keyed by name: the Get…
 * queries read them and the Save… updates write them back by the same name.
 * AddResourcesBasedonBuildings turns building counts into resource gains, and ExecuteAttackAsync
 * reads troop rows, rolls an enemy force, writes the outcome back and hands battle values to the
 * pages through GlobalSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.IO;
using SQLite;
using Xamarin.Forms;

namespace StrategyGame.GameEngine
{
    /// <summary>
    /// One instance holds one open SQLiteConnection, and every method below runs synchronously on
    /// it. Nothing in this class closes the connection.
    /// </summary>
    public class ToDoDatabase
    {
        /// <summary>
        /// Read once, by the constructor, to build the database path. It must therefore be set
        /// before the first instance is created; changing it later does not move an instance that
        /// already exists.
        /// </summary>
        public static string Root { get; set; } = string.Empty;

        /// <summary>
        /// Set only in the constructor. Every query, insert and update in the class goes through
        /// this one connection.
        /// </summary>
        SQLiteConnection Connection { get; }

        /// <summary>
        /// Opens or creates the database file and makes sure the four tables exist. Each call opens
        /// a new connection to the same file. The tables start with no rows; the load methods fill
        /// them.
        /// </summary>
        public ToDoDatabase()
        {
            string dbName = "strategy_game10.db3";
            // Path.Combine places the file name under the directory held in Root.
            dbName = Path.Combine(Root, dbName);
 
            Connection = new SQLiteConnection(dbName);
            // CreateTable creates a table only when it is missing, so the constructor can run on
            // every start without dropping saved rows.
            Connection.CreateTable<Resources>();
            Connection.CreateTable<Buildings>();
            Connection.CreateTable<ConsumeAbleResources>();
            Connection.CreateTable<Technology>();
        }

        /// <summary>
        /// Creates the table of the GameEngine class with this name when it is missing.
        /// </summary>
        public void CreateTable(string name)
        {
            // Type.GetType with a name that is not assembly-qualified looks only in the calling
            // assembly and the core library. So name must be the bare class name of a type in this
            // namespace and assembly, for example "Resources".
            Connection.CreateTable(Type.GetType("StrategyGame.GameEngine." + name));
        }

        /// <summary>
        /// Deletes every row but keeps the tables, so the load methods can seed them again.
        /// Afterwards any lookup by name returns null until those rows are inserted again.
        /// </summary>
        public void cleanDB()
        {
            Connection.DeleteAll<Resources>();
            Connection.DeleteAll<Buildings>();
            Connection.DeleteAll<ConsumeAbleResources>();
            Connection.DeleteAll<Technology>(); 
        }

        /// <summary>
        /// Seeds one Resources row per game quantity. All start at 0 except Wood and Stone at 5000,
        /// Coins at 500, CastleHealth at 1000 and EnemyTroopArmor at 1. The rows ending in PM and
        /// CM are overwritten, not added to, by AddResourcesBasedonBuildings. The Troop and Enemy
        /// rows are the ones ExecuteAttackAsync reads and writes.
        /// </summary>
        public async void loadDB()
        {
            try
            {
                // One object is reused for every insert: only the name and count are reassigned
                // before each Connection.Insert, so all other fields of the object go into every
                // row unchanged.
                Resources resource = new Resources();
                resource.Resource_Name = "Corn";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Spices";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Coal";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronIngot";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Iron";
                resource.Resource_Count = 0;
                Connection.Insert(resource);


                resource.Resource_Name = "Salt";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Gold";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Citizen";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Wood";
                // The stock of 5000 Wood is one of the few non-zero starting values.
                resource.Resource_Count = 5000;
                Connection.Insert(resource);

                resource.Resource_Name = "Meat";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Troop";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Wine";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Coins";
                // Coins start at 500; CitizenBuilding is the building that adds to this row.
                resource.Resource_Count = 500;
                Connection.Insert(resource);

                resource.Resource_Name = "Wheat";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Bread";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Stone";
                resource.Resource_Count = 5000;
                Connection.Insert(resource);

                resource.Resource_Name = "TroopArmor";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "TroopRange";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "TroopMeele";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "TroopFoot";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "TroopTactic";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Deaths";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "FallenTroops";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "Damage";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CastleHealth";
                // ExecuteAttackAsync lowers this row by ten for each siege troop, and it pushes
                // LostFightPage once the value reaches 0 or less.
                resource.Resource_Count = 1000;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroop";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroopArmor";
                // ExecuteAttackAsync overwrites this row with a new random value on every attack.
                // This starting 1 is only what the first attack compares the player's TroopArmor
                // against.
                resource.Resource_Count = 1;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroopMeele";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroopRange";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroopFoot";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "EnemyTroopTactic";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "NumberOfAttack";
                // ExecuteAttackAsync raises this by one on each attack, and the enemy force grows
                // with it.
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "StonePM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "StoneCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "StoneFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WheatPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WheatCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WheatFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "BreadPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "BreadCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "BreadFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WoodPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WoodCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WoodFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SpicesPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SpicesCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SpicesFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoalPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoalCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoalFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);


                resource.Resource_Name = "IronIngotPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronIngotCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronIngotFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "MeatPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "MeatCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "MeatFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WinePM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WineCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WineFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);


                resource.Resource_Name = "SaltPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SaltCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SaltFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoinPM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoinCM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "CoinFM";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WoodBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "StoneBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "MeatBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WheatBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "BackeryBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);


                resource.Resource_Name = "CoalMineBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronMineBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "IronBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SpiceBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "WineBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SaltBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                resource.Resource_Name = "SettlerBuilding";
                resource.Resource_Count = 0;
                Connection.Insert(resource);

                // Commit is reached only when every insert above succeeded. Any exception is
                // rethrown unchanged by the catch below.
                Connection.Commit();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Seeds the Buildings rows. Resource_Name is the row that AddResourcesBasedonBuildings
        /// adds the production to, for example CitizenBuilding to Coins and IronMineBuilding to
        /// IronIngot.
        /// </summary>
        public async void loadBuildingDB()
        {
            try
            {
                // The same object is reused for every insert. A field not set in a block keeps the
                // value from the block before it. For example, the StoneBuilding row also carries
                // Technology_Name "Woodcutter" and Resource_CM "WheatCM". Reordering these blocks
                // changes those fields.
                Buildings building = new Buildings();
                building.Building_Name = "CitizenBuilding";
                building.Building_Count = 0; 
                building.Resource_Name = "Coins";
                Connection.Insert(building);

                building.Building_Name = "CoalMineBuilding";
                building.Building_Count = 0;
                building.Resource_Name = "Coal";
                Connection.Insert(building);

                building.Building_Name = "IronMineBuilding";
                building.Building_Count = 0;
                building.Resource_Name = "IronIngot";
                Connection.Insert(building);

                building.Building_Name = "Blacksmith";
                building.Building_Count = 0;
                building.Resource_Name = "Iron";
                Connection.Insert(building);

                building.Building_Name = "WineGrower";
                building.Building_Count = 0;
                building.Resource_Name = "Wine";
                Connection.Insert(building);

                building.Building_Name = "HunterBuilding";
                building.Building_Count = 0;
                building.Resource_Name = "Meat";
                Connection.Insert(building);

                building.Building_Name = "Cropfield";
                building.Building_Count = 0;
                building.Resource_Name = "Wheat";
                // Only Cropfield's production row is read back from the building itself
                // (building.Resource_PM); the other branches in AddResourcesBasedonBuildings name
                // their PM rows as literals.
                building.Resource_PM = "WheatPM";
                Connection.Insert(building);

                building.Building_Name = "Backery";
                building.Building_Count = 0;
                building.Resource_Name = "Bread";
                building.Resource_PM = "BreadPM";
                building.Resource_CM = "WheatCM";
                Connection.Insert(building);

                building.Building_Name = "WoodBuilding";
                building.Building_Count = 0;
                building.Resource_Name = "Wood";
                building.Technology_Name = "Woodcutter";
                // AddResourcesBasedonBuildings raises the wood rate per WoodBuilding from 20 to 25
                // when this count is 1. SaveBuildingTechnology is what changes it.
                building.Technology_Count = 0;
                building.Resource_PM = "WoodPM";
                Connection.Insert(building);

                building.Building_Name = "StoneBuilding";
                building.Building_Count = 0;
                building.Resource_Name = "Stone";
                building.Resource_PM = "StonePM";
                Connection.Insert(building);


                // AddResourcesBasedonBuildings has no branch for this name, so this row adds
                // nothing to Wood there.
                building.Building_Name = "WoodbuildingImprovement1";
                building.Building_Count = 0;
                building.Resource_Name = "Wood";
                Connection.Insert(building);


                Connection.Commit();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Seeds one Technology row, AdvancedLumberjack, with count 1. GetTechCountByName and
        /// SaveTechnology look rows up by Tech_Name.
        /// </summary>
        public async void loadTechnologyDB()
        {
            try
            {
                Technology technology = new Technology();
                technology.Tech_Name = "AdvancedLumberjack";
                technology.Tech_Count = 1;
                Connection.Insert(technology);
                Connection.Commit();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// sqlite-net turns the Where lambda into a SQL condition on Id. The result is default(T),
        /// which is null for these classes, when no row has that Id.
        /// </summary>
        public T GetItem<T>(int id) where T : IBusinessEntity, new()
        {
            return Connection.Table<T>().Where(i => i.Id == id).FirstOrDefault();
        }

        public Resources GetResourceByName(string name)
        {
            // Matches resource_name exactly and returns the first match, or null when the name has
            // no row. The list versions of SaveResource use that null to decide between insert and
            // update.
            return Connection.Query<Resources>("select * from Resources where resource_name=?", name).
                FirstOrDefault();
        }

        /// <summary>
        /// Returns the first ConsumeAbleResources row whose resource_created equals name, or null.
        /// </summary>
        public ConsumeAbleResources GetCreatedResources(string name)
        {
            return Connection.Query<ConsumeAbleResources>
                ("select * from ConsumeAbleResources where resource_created=?", name).
                FirstOrDefault();
        }
         
        /// <summary>
        /// Same lookup as GetCreatedResources, but on the resource_consumed column.
        /// </summary>
        public ConsumeAbleResources GetConsumedResources(string name)
        {
            return Connection.Query<ConsumeAbleResources>
                ("select * from ConsumeAbleResources where resource_consumed=?", name).
                FirstOrDefault();
        }

        /// <summary>
        /// Matches on a number rather than a name, so when several rows share that
        /// resource_count_reduced value, only the first one the query yields comes back.
        /// </summary>
        public ConsumeAbleResources GetReducedResources(int amount)
        {
            return Connection.Query<ConsumeAbleResources>
                ("select * from ConsumeAbleResources where resource_count_reduced=?", amount).
                FirstOrDefault();
        }

        /// <summary>
        /// Returns the whole Buildings row for an exact building_name, or null. SaveBuilding(List)
        /// uses that null to choose between insert and update.
        /// </summary>
        public Buildings GetBuildingName(string name)
        {
            return Connection.Query<Buildings>("select * from Buildings where building_name=?", name).
                FirstOrDefault();
        }

        public Resources GetResourceCount(string resource)
        {
            // Only resource_count and resource_name are selected, so every other property of the
            // returned object keeps its default value (Id is 0). Such an object is fit for
            // SaveResource, which updates by name. SaveItem would insert it as a new row, because
            // its Id is 0.
            return Connection.Query<Resources>("select resource_count, resource_name from Resources where resource_name=?", resource).
                FirstOrDefault();
        }

        public Buildings GetBuildingCountByName(string name)
        {
            // Only building_count and building_name are selected; every other field of the
            // returned Buildings keeps its default value.
            return Connection.Query<Buildings>("select building_count, building_name from Buildings where building_name=?", name).
                FirstOrDefault();
        }

        public Technology GetTechCountByName(string name)
        {
            // Only tech_count and tech_name are selected, so the returned Technology carries just
            // these two values, or is null when no row has that name.
            return Connection.Query<Technology>("select tech_count, tech_name from Technology where tech_name=?", name).
                FirstOrDefault();
        }

        public IEnumerable<T> GetItems<T>() where T : IBusinessEntity, new()
        {
            // Returns every row of T's table, mapped to T, with no filter or ordering.
            return Connection.Table<T>().Select(i => i);
        }

        /// <summary>
        /// Id decides the path. A non-zero Id updates the row with that primary key and returns the
        /// Id. An Id of 0 inserts, and the method returns Insert's result, which sqlite-net gives
        /// as the number of rows added, not the new Id.
        /// </summary>
        public int SaveItem<T>(T item) where T : IBusinessEntity
        {
            if (item.Id != 0)
            {
                Connection.Update(item);
                return item.Id;
            }
            else
            {
                return Connection.Insert(item);
            }
        }

        public int SaveResource(Resources resource)
        {
           // An UPDATE sent through Query returns no rows; the call is made for its effect. A name
           // with no row matches nothing and nothing is written.
           Connection.Query<Resources>("update Resources set resource_count=? where resource_name=?",
                resource.Resource_Count, resource.Resource_Name);
            // The result is always 1, whether or not any row matched the name.
            return 1;
        }

        /// <summary>
        /// Writes each count by its name, as SaveResource does, and inserts the names that have
        /// no row yet, so each name stands once.
        /// </summary>
        public void SaveResource(List<Resources> resources)
        {
            foreach (Resources resource in resources)
            {
                // Each name costs one lookup before its write. Names with no row are inserted with
                // the whole object, including its Id.
                if (GetResourceByName(resource.Resource_Name) == null)
                    Connection.Insert(resource);
                else
                    SaveResource(resource);
            }
        }

        /// <summary>
        /// Runs the same name-keyed count update as SaveResource and likewise returns 1 whatever it
        /// matched.
        /// </summary>
        public int SaveTroop(Resources Troop)
        {
            Connection.Query<Resources>("update Resources set resource_count=? where resource_name=?",
                 Troop.Resource_Count, Troop.Resource_Name);
            return 1;
        }

        internal int SaveBuilding(Buildings buildings)
        {
           // Only Building_Count is written; every other column of the matched row keeps its
           // value. A name with no row changes nothing, and 1 is returned anyway.
           Connection.Query<Buildings>("update Buildings set  Building_Count=? where Building_Name=?", 
               buildings.Building_Count, buildings.Building_Name);
            return 1;
        }

        /// <summary>
        /// The Buildings counterpart of SaveResource(List): an existing name has its count updated,
        /// and a missing name is inserted as a full row.
        /// </summary>
        internal void SaveBuilding(List<Buildings> buildings)
        {
            foreach (Buildings building in buildings)
            {
                if (GetBuildingName(building.Building_Name) == null)
                    Connection.Insert(building);
                else
                    SaveBuilding(building);
            }
        }

        internal int SaveBuildingTechnology(Buildings buildings)
        {
            // Writes only Technology_Count, matched by Building_Name. For WoodBuilding, a value of
            // 1 is what switches AddResourcesBasedonBuildings to 25 wood per building.
            Connection.Query<Buildings>("update Buildings set  Technology_Count=? where Building_Name=?",
                 buildings.Technology_Count, buildings.Building_Name);
            return 1;
        }

        internal int SaveTechnology(Technology technology)
        {
            // Updates Tech_Count for the row named in technology.Tech_Name; other columns are left
            // alone. Returns 1 whether or not any row matched.
            Connection.Query<Technology>("update Technology set  Tech_Count=? where Tech_Name=?",
                 technology.Tech_Count, technology.Tech_Name);
            return 1;
        }


        internal Buildings GetBuildingCount()
        {
            // With no ORDER BY this returns whichever Buildings row the query yields first, or
            // null for an empty table. It is a single row, not a total.
            return Connection.Query<Buildings>("select * from Buildings").FirstOrDefault();
        }

        internal Buildings TotalBuildings()
        {
            return Connection.Query<Buildings>("update Buildings set total_buildings =  ").FirstOrDefault();
        }

        public void SaveItems<T>(IEnumerable<T> items) where T : IBusinessEntity
        {
            // All saves run inside one transaction, so they reach the file together at Commit.
            Connection.BeginTransaction();

            foreach (var item in items)
            {
                SaveItem(item);
            }
            Connection.Commit();
        }

        public int DeleteItem<T>(T item) where T : IBusinessEntity, new()
        {
            // sqlite-net deletes by the item's primary key, so Id must be set. The return value is
            // the number of rows removed, which is 0 when no row has that Id.
            return Connection.Delete(item);
        }


        /// <summary>
        /// Applies one round of production. For each building name it knows, and only when that
        /// building count is above 0, it adds rate × count to the building's Resource_Name row. It
        /// overwrites the matching PM row with that same amount. Backery, CitizenBuilding and
        /// Blacksmith also need their inputs in stock first; they subtract those inputs and
        /// overwrite the CM rows. Rows are handled in the order the query returns them (no ORDER
        /// BY). Backery rereads Wheat from the table, so a Cropfield row handled earlier in the
        /// same call has already added its wheat. Always returns true.
        /// </summary>
        public bool AddResourcesBasedonBuildings()
        {
            List<Buildings> buildings = Connection.Query<Buildings>("select * from buildings");
            Resources resources = new Resources();
            // Each branch sets pmValue and pmReduce again before using them, so no building
            // inherits another's rate.
            double pmValue = 0; 
            int pmReduce = 0; 
            int Fuel = 0;
            foreach (Buildings building in buildings) 
            { 

                // Example: 3 StoneBuildings add 20 × 3 = 60 to Stone, and StonePM is set to 60,
                // replacing last round's value rather than adding to it.
                if(building.Building_Name == "StoneBuilding")
                {
                    pmValue = 20;
                    if (building.Building_Count>0) 
                    { 
                                                
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "StonePM");
                    }
                }

                if (building.Building_Name == "Cropfield") 
                {
                    pmValue = 20;
                    if (building.Building_Count > 0)
                    { 
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_PM);
                    } 
                }

                if (building.Building_Name == "WoodBuilding")
                {
                    pmValue = 20;
                    // With Technology_Count 1, 2 WoodBuildings add 25 × 2 = 50 Wood and set WoodPM
                    // to 50; otherwise they add 20 × 2 = 40.
                    if (building.Technology_Count == 1)
                        pmValue = 25;

                    if (building.Building_Count > 0)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "WoodPM");
                    }
                }

                if (building.Building_Name == "HunterBuilding")
                {
                    pmValue = 20;
                    if (building.Building_Count > 0)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "MeatPM");
                    }
                }


                if (building.Building_Name == "WineGrower")
                {
                    pmValue = 20;
                    if (building.Building_Count > 0)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "WinePM");
                    }
                }


                if (building.Building_Name == "IronMineBuilding")
                {
                    pmValue = 20;
                    if (building.Building_Count > 0)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "IronIngotPM");
                    }
                }

                if (building.Building_Name == "CoalMineBuilding")
                {
                    pmValue = 20;
                    if (building.Building_Count > 0)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "CoalPM");
                    }
                }

                // Needs Wheat of at least 20 × count. With 2 bakeries and 50 Wheat: Bread rises by
                // 40, Wheat drops to 10, and WheatCM and BreadPM are both set to 40. With 30
                // Wheat, none of the four updates runs this round.
                if (building.Building_Name == "Backery") 
                {
                    pmValue = 20;
                    pmReduce = 20;

                    if (building.Building_Count > 0)
                    {
                        resources = this.GetResourceByName("Wheat");
                    }
                    // The stock check and the subtraction below use the same product, pmReduce ×
                    // Building_Count, so Wheat cannot go below 0 through this branch.
                    if (resources.Resource_Count >= pmReduce* building.Building_Count)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = resource_count - ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "Wheat");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "WheatCM");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "BreadPM");
                    }
                }

                // Turns Bread into Coins, this building's Resource_Name. With 3 buildings it needs
                // 60 Bread; then Coins rise by 60, Bread falls by 60, and CoinPM and BreadCM are
                // set to 60.
                if (building.Building_Name == "CitizenBuilding") 
                {
                    pmValue = 20;
                    pmReduce = 20;

                    if (building.Building_Count>0)
                    { 
                        resources = GetResourceByName("Bread");
                    }                
                    if (resources.Resource_Count >= pmReduce * building.Building_Count)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = resource_count - ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "Bread");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "CoinPM");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "BreadCM");
                    } 
                }


                // Needs both IronIngot of at least 20 × count and Coal of at least 10 × count.
                // With 2 smithies, 40 IronIngot and 20 Coal are used, Iron rises by 40, and
                // IronPM, CoalCM and IronIngotCM are set to 40, 20 and 40.
                if (building.Building_Name == "Blacksmith") 
                {
                    pmValue = 20;
                    pmReduce = 20;
                    Fuel = 10;
                    if (building.Building_Count>0)
                    {
                        resources = this.GetResourceByName("IronIngot"); 
                    }

                    // A missing Coal row stops the branch through the null check in the condition,
                    // instead of throwing.
                    Resources coal = GetResourceByName("Coal"); 
                    if (resources.Resource_Count >= pmReduce * building.Building_Count && 
                        coal != null && coal.Resource_Count >= Fuel * building.Building_Count)
                    {
                        Connection.Query<Resources>("update Resources set resource_count = resource_count + ?*? where resource_name=?",
                            pmValue, building.Building_Count, building.Resource_Name);

                        Connection.Query<Resources>("update Resources set resource_count = resource_count - ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "IronIngot");

                        Connection.Query<Resources>("update Resources set resource_count = resource_count - ?*? where resource_name=?",
                            Fuel, building.Building_Count, "Coal");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmValue, building.Building_Count, "IronPM");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            Fuel, building.Building_Count, "CoalCM");

                        Connection.Query<Resources>("update Resources set resource_count = ?*? where resource_name=?",
                            pmReduce, building.Building_Count, "IronIngotCM");
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Adds a fixed amount of Wood chosen by GlobalSettings.Character: 100 for character 1 and
        /// 50 more for each step up to 350 for character 6. Any other value adds nothing. The only
        /// effect is this addition to the Wood row, and the method always returns true.
        /// </summary>
        public bool CharacterAdvantage()
        {
            if (GlobalSettings.Character == 1)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 100 where resource_name=?",
                    "Wood");
            }
            if (GlobalSettings.Character == 2)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 150 where resource_name=?",
                    "Wood");
            }
            if (GlobalSettings.Character == 3)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 200 where resource_name=?",
                    "Wood");
            }
            if (GlobalSettings.Character == 4)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 250 where resource_name=?",
                    "Wood");
            }
            if (GlobalSettings.Character == 5)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 300 where resource_name=?",
                    "Wood");
            }
            if (GlobalSettings.Character == 6)
            {
                Connection.Query<Resources>("update Resources set resource_count = resource_count + 350 where resource_name=?",
                    "Wood");
            }

            return true;
        }

        /// <summary>
        /// Runs one enemy attack. At difficulty level 1 it grows the enemy force with the number of
        /// attacks so far and scores the player's five troop categories against the enemy's stored
        /// ones. It cuts the player's troops by a multiple of the enemy force that falls as the
        /// score rises, and turns any shortfall into castle damage. Battle values go to
        /// GlobalSettings and the resource rows, and the pages that show them are pushed as modals.
        /// Always returns true.
        /// </summary>
        public async Task<bool> ExecuteAttackAsync()
        {
            // DateTime.Now is local time and is compared with the LastAttack stored by the
            // previous attack.
            TimeSpan timeSincelastAttacks = DateTime.Now - GlobalSettings.LastAttack;
            Random rd = new Random();
            Resources resource = new Resources();
            Resources EnemyTroops = new Resources();
            Resources Castle = new Resources();
            Resources Damage = new Resources();
            Resources Deaths = new Resources();
            Resources NumberOfAttacks = new Resources();
            Resources TroopArmor = new Resources();
            Resources TroopMeele = new Resources();
            Resources TroopRange = new Resources();
            Resources TroopFoot = new Resources();
            Resources TroopTactic = new Resources();
            Resources ETroopArmor = new Resources();
            Resources ETroopMeele = new Resources();
            Resources ETroopRange = new Resources();
            Resources ETroopFoot = new Resources();
            Resources ETroopTactic = new Resources();
            int ArmorScore = 0;
            int SupSize = 0;
            int NumberOfAttack = 0;
            double Loss = 0;
            int PlayerTroops = 0;
            double attacktotal = 0;
            // Seconds is only the seconds part of the span, 0 to 59, not TotalSeconds.
            double times = timeSincelastAttacks.Seconds;
            // Read before the difficulty check. If the CastleHealth row is missing,
            // GetResourceCount returns null and this line throws, so loadDB must have seeded the
            // table first.
            double CastelHealth = GetResourceCount("CastleHealth").Resource_Count;
            double SiegeRemove = 0;
            if (GlobalSettings.DifficultyLevel == 1)
            {
                // Random.Next excludes the upper bound, so the base enemy army is 1 to 4.
                int EnemyTotalArmy = rd.Next(1, 5);
                GlobalSettings.LastAttack = DateTime.Now;
                GlobalSettings.FirstAttack = DateTime.Now;
                // When GlobalSettings.AngriffWarnung is set, an AttackWarning page is pushed
                // before any row is read or changed.
                if (GlobalSettings.AngriffWarnung)
                {
                    await Application.Current.MainPage.Navigation.PushModalAsync(new AttackWarning());
                }
                // Each of these rows must exist, because the code below reads Resource_Count on
                // every one of them. The objects hold only a name and a count, which is all
                // SaveResource needs to write them back.
                resource = GetResourceCount("Troop");
                EnemyTroops = GetResourceCount("EnemyTroop");
                Castle = GetResourceCount("CastleHealth");
                Damage = GetResourceCount("Damage");
                Deaths = GetResourceCount("FallenTroops");
                NumberOfAttacks = GetResourceCount("NumberOfAttack");
                TroopArmor = GetResourceCount("TroopArmor");
                TroopMeele = GetResourceCount("TroopMeele");
                TroopRange = GetResourceCount("TroopRange");
                TroopFoot = GetResourceCount("TroopFoot");
                TroopTactic = GetResourceCount("TroopTactic");
                ETroopArmor = GetResourceCount("EnemyTroopArmor");
                ETroopMeele = GetResourceCount("EnemyTroopMeele");
                ETroopRange = GetResourceCount("EnemyTroopRange");
                ETroopFoot = GetResourceCount("EnemyTroopFoot");
                ETroopTactic = GetResourceCount("EnemyTroopTactic");
                // Example: with 2 earlier attacks and an army roll of 3, this is attack 3 and
                // SupSize = 3 × 3 = 9. The counter is saved at once, so the next attack sees 3.
                NumberOfAttack = NumberOfAttacks.Resource_Count + 1;
                SupSize = EnemyTotalArmy * NumberOfAttack;
                NumberOfAttacks.Resource_Count = NumberOfAttack;
                SaveResource(NumberOfAttacks);

                // Armor, melee and foot draw 1 to 9, while range and tactic draw 0 to 9, since the
                // upper bound is excluded.
                int eArmor = rd.Next(1, 10);
                int eMeele = rd.Next(1, 10);
                int eRange = rd.Next(0, 10);
                int eFoot = rd.Next(1,10);

                int eTactic = rd.Next(0, 10);

                // These rows are what the next call compares against (see above). Each one gets
                // the value drawn for its own category.
                this.Connection.Query<Resources>("update Resources set Resource_count = ? where resource_name=?",
                            eArmor, "EnemyTroopArmor");

                this.Connection.Query<Resources>("update Resources set Resource_count = ? where resource_name=?",
                eMeele, "EnemyTroopMeele");

                this.Connection.Query<Resources>("update Resources set Resource_count = ? where resource_name=?",
                eRange, "EnemyTroopRange");

                this.Connection.Query<Resources>("update Resources set Resource_count = ? where resource_name=?",
                eFoot, "EnemyTroopFoot");

                this.Connection.Query<Resources>("update Resources set Resource_count = ? where resource_name=?",
                eTactic, "EnemyTroopTactic");

                // A positive difference means the player has more of that category than the enemy
                // values read above.
                int armor = TroopArmor.Resource_Count - ETroopArmor.Resource_Count;
                int meele = TroopMeele.Resource_Count - ETroopMeele.Resource_Count;
                int range = TroopRange.Resource_Count - ETroopRange.Resource_Count;
                int foot = TroopFoot.Resource_Count - ETroopFoot.Resource_Count;
                int Tactic = TroopTactic.Resource_Count - ETroopTactic.Resource_Count;
                PlayerTroops = resource.Resource_Count;
                Loss = resource.Resource_Count;

                // ArmorScore is the number of categories, 0 to 5, in which the player is strictly
                // ahead; a tie scores nothing. Exactly one of the six blocks below runs for it.
                if (armor > 0) { ArmorScore += 1; }
                if (range > 0) { ArmorScore += 1; }
                if (meele > 0) { ArmorScore += 1; }
                if (Tactic > 0) { ArmorScore += 1; }
                if (foot > 0) { ArmorScore += 1; }

                // Enemy attack strength is SupSize times 5, 4, 3, 0.8, 0.6 or 0.4 for scores 0 to
                // 5, and the block sets WinPonts to the score. Convert.ToInt32 rounds the strength
                // to the nearest whole number before it is taken from PlayerTroops.
                if (ArmorScore == 0) 
                {
                    attacktotal = SupSize * 5;
                    // PlayerTroops can go negative here. The stored Troop count is then clamped to
                    // 0, but the negative value stays in PlayerTroops for the checks that follow.
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else 
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    // Uses the troops left after the loss. Example: strength 9 against 5 left
                    // gives 4, so e_ReducePerTick = 5 / 5 = 1 (integer division). Against 20 left
                    // it gives -11, so EnemyHasLessThan0 is set. This method only ever sets that
                    // flag to true.
                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    // ReducePerTick keeps the fractional part: strength 7.2 gives 1.44.
                    GlobalSettings.ReducePerTick = attacktotal / 5;
                    GlobalSettings.WinPonts = 0;

                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);

                    // Under score 0 the enemy count is saved before the overview page is pushed
                    // and the troop count after it. In the other blocks both are written after the
                    // push.
                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                }
                if (ArmorScore == 1)
                {
                    attacktotal = SupSize * 4;
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    GlobalSettings.ReducePerTick = attacktotal / 5;
                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                    GlobalSettings.WinPonts = 1;

                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);
                }
                if (ArmorScore == 2)
                {
                    attacktotal = SupSize * 3;
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    GlobalSettings.ReducePerTick = attacktotal / 5;
                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                    GlobalSettings.WinPonts = 2;
                    
                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);
                }

                if (ArmorScore == 3)
                {
                    // Example: SupSize 9 gives strength 7.2, which rounds to 7. With 20 troops, 13
                    // remain and are saved, and 7.2 - 13 < 1 sets EnemyHasLessThan0.
                    attacktotal = SupSize * 0.8;
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    GlobalSettings.ReducePerTick = attacktotal / 5;

                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                    GlobalSettings.WinPonts = 3;

                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);
                }
                if (ArmorScore == 4)
                {
                    attacktotal = SupSize * 0.6;
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    GlobalSettings.ReducePerTick = attacktotal / 5;
                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                    GlobalSettings.WinPonts = 4;
                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);
                }
                if (ArmorScore == 5)
                {
                    attacktotal = SupSize * 0.4;
                    PlayerTroops -= Convert.ToInt32(attacktotal);
                    if (PlayerTroops < 1)
                    {
                        GlobalSettings.PlayerHasLessThan0Troops = true;
                        resource.Resource_Count = 0;
                    }
                    else
                    {
                        resource.Resource_Count = PlayerTroops;
                        GlobalSettings.PlayerHasLessThan0Troops = false;
                    }

                    if (attacktotal - PlayerTroops < 1)
                    {
                        GlobalSettings.EnemyHasLessThan0 = true;
                        GlobalSettings.e_ReducePerTick = 0;
                    }
                    else GlobalSettings.e_ReducePerTick = PlayerTroops / 5;

                    GlobalSettings.ReducePerTick = attacktotal / 5;
                    await Application.Current.MainPage.Navigation.PushModalAsync(new BattleOverviewPage()); 
                    SaveResource(resource);
                    GlobalSettings.WinPonts = 5;
                    GlobalSettings.EnemyTroops = SupSize;
                    EnemyTroops.Resource_Count = SupSize;
                    SaveResource(EnemyTroops);
                }

                // Compared with the troops left after the battle, which may be negative. Example:
                // SupSize 9 with 4 left gives 5 siege troops and removes 50 health; with -3 left
                // it gives 12 and removes 120.
                if (SupSize > PlayerTroops)
                {
                    // The assignment stores the siege troop count in
                    // GlobalSettings.SiegeTroupCount, and that same value times 10 becomes
                    // SiegeRemove.
                    SiegeRemove = (GlobalSettings.SiegeTroupCount = SupSize - PlayerTroops) * 10;
                    GlobalSettings.SiegePower = SiegeRemove;

                    // CastelHealth is the value read at the start of the method. It is not
                    // clamped, so a negative health is saved as it is.
                    CastelHealth -= SiegeRemove;
                    Castle.Resource_Count = Convert.ToInt32(CastelHealth);
                    SaveResource(Castle);
                    // CastleFightOverview is always pushed when there was a siege, and
                    // LostFightPage follows only when health is 0 or less.
                    await Application.Current.MainPage.Navigation.PushModalAsync(new CastleFightOverview());
                    if (CastelHealth <= 0)
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new LostFightPage());
                    }
                }

                // The troops this attack cost and the health the siege took are added to the
                // FallenTroops and Damage rows.
                Loss -= resource.Resource_Count;
                // Example: 20 troops before and 13 saved gives a Loss of 7 added to FallenTroops.
                // A clamped count of 0 adds the whole starting count. SiegeRemove stays 0 when no
                // siege happened, so Damage is then unchanged.
                Deaths.Resource_Count += Convert.ToInt32(Loss);
                Damage.Resource_Count += Convert.ToInt32(SiegeRemove);
                SaveResource(Deaths);
                SaveResource(Damage);

                resource = null;
                EnemyTroops = null;
                Castle = null;
            }
            if (GlobalSettings.DifficultyLevel == 2)
            {
                double t = times;
            }
            if (GlobalSettings.DifficultyLevel == 3)
            {
                double t = times;
            }

            return true;
        }
    }
}
