/*
 * Declares GroupDictHashTable, which implementers answer with a Hashtable.
 */
using System.Collections;

namespace Callemex.Utils
{
    public interface ISessionUtils
    {
        Hashtable GroupDictHashTable();
    }
}
