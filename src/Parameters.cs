namespace LANNOLOR.Amelia.Tools.ToolCommon
{
    /// <summary>
    /// parameter setting
    /// </summary>
    public abstract class Parameters
    {
        /// <summary>
        /// isLoadUserConfig
        /// </summary>
        public bool isLoadUserConfig
        {
            // Subclasses are serialized whole by ParameterUtil, so this flag round-trips through
            // the settings XML like any other public property.
            get;
            set;
        }
    }
}
