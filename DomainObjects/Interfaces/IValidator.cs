/*
 * Validation contract. RoomValidator implements it by throwing on invalid input rather than
 * returning false.
 */
namespace DomainObjects.Interfaces
{
    public interface IValidator
    {
        bool Validate<T>(T item);
    }
}
