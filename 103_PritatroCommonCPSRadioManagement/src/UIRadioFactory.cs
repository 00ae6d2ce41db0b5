namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Creates an empty UI radio of the program's product line (the PCR line, whose radio is
    /// PCRRadio, as the add radio command creates it).
    /// </summary>
    public static class UIRadioFactory
    {
        public static RadioBase CreateNewRadio()
        {
            return new PCRRadio();
        }
    }
}
