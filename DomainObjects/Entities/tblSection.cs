/*
 * Maps the sections table: a generated id, a required section number, and the id of the course it
 * belongs to.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblSections")]
    public class tblSection
    {
        /// <summary>
        /// The identity value is written back onto the object after insert.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int SectionID { get; set; }

        [Column(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string SectionNo { get; set; }

        [Column(DbType="Int NOT NULL")]
        public int CourseID { get; set; }
    }
}
