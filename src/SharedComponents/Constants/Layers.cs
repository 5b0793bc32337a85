using System.ComponentModel;

namespace LANNOLOR.Amelia.SharedComponents.Constants
{
    /// <summary>
    /// Layers of the drawing, each with its Chinese table name
    /// </summary>
    public enum Layers
    {
        /// <summary>
        /// Pipe layer
        /// </summary>
        [Description("管线")]
        Pipe,

        /// <summary>
        /// Node layer
        /// </summary>
        [Description("节点")]
        Node
    }
}
