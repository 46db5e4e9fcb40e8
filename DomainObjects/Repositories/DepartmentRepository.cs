/*
 * Declares no members, so BaseRepository alone must satisfy IDepartmentRepository<tblDepartment>.
 */
using DomainObjects.Interfaces;

namespace DomainObjects.Repositories
{
    public class DepartmentRepository : BaseRepository, IDepartmentRepository<tblDepartment>
    {
    }
}
