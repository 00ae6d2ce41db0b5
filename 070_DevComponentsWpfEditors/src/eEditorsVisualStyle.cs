namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the editors color scheme.
    /// </summary>
    public enum eEditorsVisualStyle
    {
        /// <summary>
        /// Office 2007 Blue Visual Style.
        /// </summary>
        Office2007Blue = 0,
        /// <summary>
        /// Office 2007 Black Visual Style.
        /// </summary>
        Office2007Black = 1,
        /// <summary>
        /// Office 2007 Silver Visual Style
        /// </summary>
        Office2007Silver = 2,
        /// <summary>
        /// Office 2010 Silver Visual Style
        /// </summary>
        Office2010Silver = 3,
        /// <summary>
        /// Office 2010 Blue Visual Style
        /// </summary>
        Office2010Blue = 4,
        /// <summary>
        /// Office 2010 Black Visual Style
        /// </summary>
        Office2010Black = 5,
        /// <summary>
        /// Office 2007 Police Visual Style
        /// </summary>
        Office2007Police = 6,
        /// <summary>
        /// Office 2007 Military Visual Style
        /// </summary>
        Office2007Military = 7,
        /// <summary>
        /// Office 2007 Firemen Visual Style
        /// </summary>
        Office2007Fireman = 8,
        /// <summary>
        /// Office 2007 Full Color Visual Style
        /// </summary>
        Office2007FullColor = 9,
    }
}
