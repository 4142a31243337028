/*
 * Parameterless CRUD methods, so each one acts on the state of the implementing object.
 */
namespace Library.Infrastructure.Interface
{
    public interface IDbEntity: ISearchDataBase
    {
        void Select();

        void Insert();

        void Update();

        void Delete();

    }
}
