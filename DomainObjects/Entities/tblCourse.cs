/*
 * Maps the courses table: a database-generated id, a required name, and the owning department's
 * id.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblCourses")]
    public class tblCourse
    {
        /// <summary>
        /// The identity value is copied back onto the object after insert.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int CourseID { get; set; }

        [Column(DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }

        [Column(DbType="Int NOT NULL")]
        public int DepartmentID { get; set; }
    }
}
