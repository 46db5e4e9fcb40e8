using System;
using System.Text;
using System.Web;
using DomainObjects.CustomAttributes;
using System.Linq;

namespace DomainObjects.Helpers
{
    /// <summary>
    /// Calls a method by name on a new instance of T, or of T's only implementing class. The result
    /// is kept in HttpRuntime.Cache when the method has CacheAttribute.
    /// </summary>
    public class MethodInvoker
    {
        public static object Invoke<T>(string methodName)
        {
            return Invoke<T>(null, methodName, null);
        }

        public static object Invoke<T>(string methodName, object[] parameters)
        {
            return Invoke<T>(null, methodName, parameters);
        }

        public static object Invoke<T>(Type classType, string methodName)
        {
            return Invoke<T>(classType, methodName, null);
        }

        /// <summary>
        /// This method is used to call a generic method with queries. Entire method and its result is cached, if a CacheAttribute is specified.
        /// </summary>
        /// <typeparam name="T">Type containing the method</typeparam>
        /// <param name="classType">Entity to fire query against</param>
        /// <param name="methodName">Name of the method being called. Must be generic</param>
        /// <param name="parameters">Parameters to be passed, if any</param>
        /// Sample call ->
        /// IUserProfileRepository<tblUserProfile> upr = new UserProfileRepository();
        /// x = ((IEnumerable<tblUserProfile>) MethodInvoker.Invoke<IUserProfileRepository<tblUserProfile>>
        ///     (typeof (tblUserProfile), "GetUserProfileById", new object[] {(Guid) HttpContext.Current.User.Identity.
        ///         GetUserKey(), 1})).SingleOrDefault();
        /// Sample class ->
        /// [Cache(10)]
        /// public IEnumerable<T> GetUserProfileById<T>(Guid id, short localeId) where T : tblUserProfile
        /// {
        ///     IEnumerable<T> en = GetAll<T>().Where(r => r.UserId.Equals(id) && r.LocaleID.Equals(localeId));
        ///     return en;
        /// }
        public static object Invoke<T>(Type classType, string methodName, object[] parameters)
        {
            StringBuilder sb = new StringBuilder();
            // The key joins T's full name and the method name, then classType and each parameter's
            // text, with '|' before each. GetSection("C1", 424242) gives
            // "DomainObjects.SQLDataAccessGetSection|C1|424242". Parameters with the same text
            // share an entry.
            sb.Append(typeof(T).FullName).Append(methodName);
            if (classType != null)
                sb.Append('|').Append(classType.FullName);
            if (parameters != null)
                foreach (object p in parameters)
                    sb.Append('|').Append(p);
            string cacheKey = sb.ToString();
            // A hit returns without creating an instance, so the method's side effects do not run.
            if (HttpRuntime.Cache[cacheKey] != null)
            {
                return HttpRuntime.Cache[cacheKey];
            }

            // Single throws unless exactly one non-abstract type in the interface's assembly
            // implements T.
            Type type = typeof(T).IsInterface
                ? typeof(T).Assembly.GetTypes().Single(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t))
                : typeof(T);
            // The name must match exactly one public method, so overloads cannot be called this
            // way.
            var mi = type.GetMethod(methodName);
            var attribs = mi.GetCustomAttributes(false);
            var attrib = (from a in attribs
                        where a is CacheAttribute
                        select a as CacheAttribute).SingleOrDefault();
            // Without classType, a generic method stays open and cannot be invoked.
            if (classType != null)
            {
                mi = mi.MakeGenericMethod(classType);
            }
            
            // The resolved type needs a public parameterless constructor.
            object instance = Activator.CreateInstance(type);
            object results = mi.Invoke(instance, parameters);

            // A null result is never cached, so such calls run every time. Entries expire
            // TimeInSeconds after insertion, with no sliding renewal.
            if (attrib != null && results != null && HttpRuntime.Cache[cacheKey] == null)
            {
                HttpRuntime.Cache.Insert(cacheKey, results, null, DateTime.Now.AddSeconds(attrib.TimeInSeconds),
                                     TimeSpan.Zero);
            }
            return results;
        }
    }
}
