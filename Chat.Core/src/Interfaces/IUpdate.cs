/*
 * Declares Update, which takes new data of the same type and returns a T.
 */
namespace Chat.Core.Interfaces
{
    public interface IUpdate<T>
    {
        T Update(T newData);
    }
}
