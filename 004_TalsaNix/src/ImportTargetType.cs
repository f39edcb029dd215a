/*
 * Lists the two kinds of list an import can write into.
 */
namespace TalsaNix
{

    internal enum importTargetType
    {
        AddressList = 0,
        BlockList = 1
    }
}
