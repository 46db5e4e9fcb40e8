/*
 * Maps the departments table: a database-generated id and a required name column.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblDepartments")]
    public class tblDepartment
    {
        /// <summary>
        /// The identity value is copied back after insert, so the id can be used right after
        /// persisting.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int DepartmentID { get; set; }

        [Column(DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string Name { get; set; }
    }
}
