/*
 * Extension that returns true when o.Equals any item of c. Every item is cast to string, and an
 * empty c gives false.
 */
using System.Collections;

namespace DomainObjects.Helpers
{
    public static class ExtensionMethods
    {
        public static bool In(this object o, IEnumerable c)
        {
            foreach (string t in c)
            {
                if (o.Equals(t)) return true;
            }
            return false;
        }
    }
}
