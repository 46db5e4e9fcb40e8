using System.Linq;
using System.Web.Security;
using DomainObjects.Users;
using System.Collections.Specialized;

namespace DomainObjects.Providers
{
    public class VirtualRoomRoleProvider : SqlRoleProvider
    {

        private NameValueCollection _roleConfig = new NameValueCollection();


        /// <summary>
        /// Constructor that initializes the NameValueCollection,
        /// makes it eligible to be used in specific Role provider "The QC Role Provider"
        /// </summary>
        public VirtualRoomRoleProvider()
        {
            // These keys take the place of a web.config provider entry.
            _roleConfig.Add("applicationName", "VirtualRoom");
            // A connection string with this name must exist in configuration, or Initialize throws
            // ProviderException.
            _roleConfig.Add("connectionStringName", "VirtualRoomConnectionString");
            //asp.net 2.0 membership framework actually calls VirtualRoomRoleProvider parameterized constructor,
            //it is internal to provider model,we can directly call whe initialize method from default parameterless constructor
            Initialize("VirtualRoomRoleProvider", _roleConfig);
        }
    }
}
