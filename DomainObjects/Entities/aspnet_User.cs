/*
 * Maps the UserId key of the membership users table and links each user to its room sessions
 * through their UserId column.
 */
namespace DomainObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.aspnet_Users")]
    public class aspnet_User
    {
        /// <summary>
        /// Initialized here, so the association is never null even for a user built in code.
        /// </summary>
        private EntitySet<tblRoomSession> _tblRoomSessions = new EntitySet<tblRoomSession>();

        [Column(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public Guid UserId { get; set; }

        [Association(Name="aspnet_User_tblRoomSession", Storage="_tblRoomSessions", OtherKey="UserId")]
        public EntitySet<tblRoomSession> tblRoomSessions
        {
            get { return this._tblRoomSessions; }
            // Assign replaces the set's contents and keeps the tracked EntitySet instance.
            set { this._tblRoomSessions.Assign(value); }
        }
    }
}
