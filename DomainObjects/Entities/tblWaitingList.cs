/*
 * Maps the waiting-list table: each row is one user waiting for one room. A selected flag, an
 * active flag, and a modification time drive the queue order and decide who is still waiting.
 */
namespace DomainObjects
{
    using System;
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblWaitingLists")]
    public class tblWaitingList
    {
        /// <summary>
        /// The identity value is written back onto the object after insert.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int WaitingRoomID { get; set; }

        [Column(DbType="Int NOT NULL")]
        public int RoomID { get; set; }

        [Column(DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Defaults to false, so a new entry is unselected and still counts as waiting.
        /// </summary>
        [Column(DbType="Bit NOT NULL")]
        public bool IsSelected { get; set; }

        [Column(DbType="Bit NOT NULL")]
        public bool Active { get; set; }

        /// <summary>
        /// DateTime NOT NULL, so an entry needs a real date.
        /// </summary>
        [Column(DbType="DateTime NOT NULL")]
        public DateTime DateModified { get; set; }
    }
}
