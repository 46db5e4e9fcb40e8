using System;
using System.Web.UI;
using DomainObjects.Validators;

namespace DomainObjects.CustomAttributes
{
    /// <summary>
    /// Custom attributes for caching specific method of School Corner custom data access layer (DataAccess)
    /// This custom attribute is applied only for Methods level
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class CacheAttribute : Attribute
    {
        /// <summary>
        /// Stored as given with no range check, so zero or negative values reach whatever reads
        /// TimeInSeconds. AllowMultiple is false, so a method carries at most one duration.
        /// </summary>
        private int _timeInSeconds;
        /// <summary>
        /// Parameterized constructor for the custom attribute,you can pass value for specific number of seconds
        /// the method call to be cached
        /// </summary>
        /// <param name="timeInSeconds">Number of seconds the method call to be cached</param>
        public CacheAttribute(int timeInSeconds)
        {
            this._timeInSeconds = timeInSeconds;
        }

        /// <summary>
        /// Get or sets the time duration for specific method to be cached
        /// </summary>
        public int TimeInSeconds
        {
            // Readers see the latest value set, since the property can be changed after
            // construction.
            get { return _timeInSeconds; }
            set { _timeInSeconds = value; }
        }
    }
}
