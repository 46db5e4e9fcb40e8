/*
 * Maps the students table with only its database-generated identity key, which is written back
 * after insert.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblStudents")]
    public class tblStudent
    {
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int StudentID { get; set; }
    }
}
