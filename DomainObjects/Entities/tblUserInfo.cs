/*
 * Maps per-user profile data: a generated id, the required user name that rows are looked up by,
 * and optional first and last names.
 */
namespace DomainObjects
{
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblUserInfos")]
    public class tblUserInfo
    {
        [Column(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int UserInfoID { get; set; }

        [Column(DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable column, so a profile may omit either name.
        /// </summary>
        [Column(DbType="NVarChar(100)")]
        public string FirstName { get; set; }

        [Column(DbType="NVarChar(100)")]
        public string LastName { get; set; }
    }
}
