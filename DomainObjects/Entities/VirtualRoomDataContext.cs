/*
 * LINQ to SQL context over the room database that builds its own connection from configuration and
 * exposes typed tables for rooms, waiting lists, user info, room sessions and sections.
 */
namespace DomainObjects
{
    using System.Configuration;
    using System.Data.Common;
    using System.Data.Linq;

    /// <summary>
    /// LINQ to SQL DataContext of VirtualRoomsDB; its connection comes from the provider that the
    /// configured connection string entry names
    /// </summary>
    public class VirtualRoomDataContext : DataContext
    {
        /// <summary>
        /// The connection has to exist before the base constructor runs, so it comes from a static
        /// helper.
        /// </summary>
        public VirtualRoomDataContext() : base(CreateConnection())
        {
        }

        private static DbConnection CreateConnection()
        {
            // If this connection string entry is missing, entry is null and the next line throws.
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings["DomainObjects.Properties.Settings.VirtualRoomsDBConnectionString"];
            // The entry's ProviderName must name a registered ADO.NET provider factory; the
            // factory creates a connection of that provider's type.
            DbConnection connection = DbProviderFactories.GetFactory(entry.ProviderName).CreateConnection();
            connection.ConnectionString = entry.ConnectionString;
            return connection;
        }

        /// <summary>
        /// Each table property returns GetTable for its entity, a view over the mapped table.
        /// </summary>
        public Table<tblRoom> tblRooms
        {
            get { return this.GetTable<tblRoom>(); }
        }

        public Table<tblWaitingList> tblWaitingLists
        {
            get { return this.GetTable<tblWaitingList>(); }
        }

        public Table<tblUserInfo> tblUserInfos
        {
            get { return this.GetTable<tblUserInfo>(); }
        }

        public Table<tblRoomSession> tblRoomSessions
        {
            get { return this.GetTable<tblRoomSession>(); }
        }

        public Table<tblSection> tblSections
        {
            get { return this.GetTable<tblSection>(); }
        }
    }
}
