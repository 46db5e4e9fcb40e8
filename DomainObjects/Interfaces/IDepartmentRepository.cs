/*
 * Repository contract limited to department types that adds nothing to IBaseRepository.
 */
namespace DomainObjects.Interfaces
{
    public interface IDepartmentRepository<T> : IBaseRepository where T : tblDepartment
    {
    }
}
