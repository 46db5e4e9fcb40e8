/*
 * Maps the rooms table: a generated id, required name, course id, owner's user name, and an Active
 * flag that separates current rooms from others.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblRooms")]
    public class tblRoom
    {
        /// <summary>
        /// The identity value is written back onto the object after insert.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int RoomID { get; set; }

        [Column(DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }

        [Column(DbType="Int NOT NULL")]
        public int CourseID { get; set; }

        [Column(DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Defaults to false in code, so a room added without setting it is inactive.
        /// </summary>
        [Column(DbType="Bit NOT NULL")]
        public bool Active { get; set; }
    }
}
