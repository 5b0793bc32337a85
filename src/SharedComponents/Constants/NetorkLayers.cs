using System.ComponentModel;

namespace LANNOLOR.Amelia.SharedComponents.Constants
{
    /// <summary>
    /// Network types, each with its Chinese table name
    /// </summary>
    public enum NetorkLayers
    {
        /// <summary>
        /// Water supply network
        /// </summary>
        [Description("给水")]
        WaterSupply,

        /// <summary>
        /// Drainage network
        /// </summary>
        [Description("排水")]
        Drainage
    }
}
