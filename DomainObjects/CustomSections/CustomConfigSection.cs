using System.Configuration;

namespace DomainObjects.CustomSections
{
    /// <summary>
    ///Custom configuration section for "VirtualRoomValidator"
    /// </summary>
    public class VirtualRoomValidatorSection : ConfigurationSection
    {
        
    }
}
