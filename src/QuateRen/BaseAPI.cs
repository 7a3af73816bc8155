/*
 * Declares an empty public class whose parameterless constructor does no work.
 */
namespace QuateRen
{
    public class BaseAPI
    {
        public BaseAPI()
        {
        }
    }
}
