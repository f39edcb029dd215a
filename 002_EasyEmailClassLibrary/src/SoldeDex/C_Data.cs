/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace SoldeDex
{
    public class C_Data
    {
        public C_Data()
        {

        }
    }
}
