/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace TalsaNix
{
    class C_ToDo
    {
        public C_ToDo() { }
    }
}
